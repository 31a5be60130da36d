using System;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Type d'extension d'une variable générée
    /// </summary>
    [Softeam.CSharp.objingidAttribute("c232f166-deb0-11e0-84de-001fe183ca0a")]
    public enum TypeExtensionVariableGeneree
    {
        /// <summary>
        /// Numerique
        /// </summary>
        Numerique,

        /// <summary>
        /// Alphabetique
        /// </summary>
        Alphabetique
    }
}
