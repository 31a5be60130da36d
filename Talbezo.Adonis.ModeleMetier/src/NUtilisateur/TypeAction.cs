using System;

namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    /// <summary>
    /// Action sur lesquels les utilisateurs peuvent avoir des droits
    /// </summary>
    [Softeam.CSharp.objingidAttribute("63a39b30-f231-11df-b2ed-001b772d4220")]
    public enum TypeAction
    {
        /// <summary>
        /// Visualiser
        /// </summary>
        Visualiser,

        /// <summary>
        /// Editer
        /// </summary>
        Editer,

        /// <summary>
        /// Modifier les droits utilisateurs
        /// </summary>
        ModifierDroitsUtilisateurs,

        /// <summary>
        /// Rechercher
        /// </summary>
        Rechercher,

        /// <summary>
        /// Sauvegarder
        /// </summary>
        Sauvegarder,

        /// <summary>
        /// Exporter
        /// </summary>
        Exporter,

        /// <summary>
        /// Imprimer
        /// </summary>
        Imprimer,

        /// <summary>
        /// Remonter donnees saisies
        /// </summary>
        RemonterDonneesSaisies,

        /// <summary>
        /// Tracabilite
        /// </summary>
        Tracabilite,

        /// <summary>
        /// Archivage
        /// </summary>
        Archivage,

        /// <summary>
        /// Effectuer une saisie
        /// </summary>
        EffectuerSaisie
    }
}
