/*
 * Provides a bar with Retour, Annuler and Suivant buttons that the host reaches through the three
 * properties and wires up itself. Colours for the bar and the buttons come from
 * AdonisConfiguration. Each button changes to the highlight colour while the mouse is pressed and
 * returns to its configured colour on release.
 */
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.Configuration;
using System.Drawing;
using System;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// handles actions related to the previous, cancel and next buttons of the page
    /// </summary>
    public partial class SaisieBarreBouton : UserControl
    {
        /// <summary>
        /// Constructor by default
        /// </summary>
        public SaisieBarreBouton()
        {
            this.InitializeComponent();
            this.BackColor = AdonisConfiguration.Instance.SaisieBarreBoutonCouleurFond;
            // The loop covers the three buttons added by the designer; each one gets the
            // configured button colour and the press handlers.
            foreach (Control control in this.Controls)
            {
                // The local copy gives each pair of delegates its own reference to the button it
                // recolours.
                Control bouton = control;
                bouton.BackColor = AdonisConfiguration.Instance.SaisieBarreBoutonCouleurBoutons;
                bouton.MouseDown += delegate(object sender, MouseEventArgs args) { bouton.BackColor = System.Drawing.SystemColors.Highlight; };
                // On release the colour is read again from configuration, so the button shows the
                // current configured colour.
                bouton.MouseUp += delegate(object sender, MouseEventArgs args) { bouton.BackColor = AdonisConfiguration.Instance.SaisieBarreBoutonCouleurBoutons; };

            }
        }

        /// <summary>
        /// Gets the previous button 
        /// </summary>
        public Button BoutonPrecedent
        {
            // The buttons themselves are exposed so the host can attach its own Click handlers and
            // change Enabled or Text.
            get { return this.mBtnPrecedent; }
        }

        /// <summary>
        /// Gets the cancel button
        /// </summary>
        public Button BoutonAnnuler
        {
            get { return this.mBtnAnnuler; }
        }

        /// <summary>
        /// Gets the next button
        /// </summary>
        public Button BoutonSuivant
        {
            get { return this.mBtnSuivant; }
        }

        /// <summary>
        /// Adjusts the buttons when the screen is resized
        /// </summary>
        /// <param name="e">the event of screen resizing</param>
        protected override void OnResize(EventArgs e)
        {
            // Only the base behaviour runs; the designer's anchors keep Retour on the left,
            // Suivant on the right and Annuler in the middle.
            base.OnResize(e);
        }
    }
}
