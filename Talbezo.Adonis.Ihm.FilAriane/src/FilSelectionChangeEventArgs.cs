/*
 * Carries to FilSelectionChange handlers the FilElement whose label Selectionne just highlighted,
 * so they can read its texts or DonneeUtilisateur.
 */
using System;

namespace Talbezo.Adonis.Ihm.FilAriane
{
    /// <summary>
    /// Arguments évenement sur changement de sélection.
    /// </summary>
    public class FilSelectionChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:FilSelectionChangeEventArgs"/> class.
        /// </summary>
        /// <param name="element">Element sélectionné.</param>
        public FilSelectionChangeEventArgs(FilElement element)
        {
            // Set only here; the private setter keeps the value fixed for every handler.
            this.ElementSelectionne = element;
        }

        /// <summary>
        /// Gets the element sélectionné.
        /// </summary>
        /// <value>
        /// The element sélectionné.
        /// </value>
        public FilElement ElementSelectionne { get; private set; }
    }
}
