namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    /// <summary>
    /// Role de l'utilisateur
    /// </summary>
    [Softeam.CSharp.objingidAttribute("750345c0-f1a9-11df-b2ed-001b772d4220")]
    public enum TypeRole
    {
        /// <summary>
        /// Administrateur de site
        /// </summary>
        AdministrateurSite,

        /// <summary>
        /// Gestionnaire de plateforme
        /// </summary>
        GestionnairePlateforme,

        /// <summary>
        /// Gestionnaire d'experimentation
        /// </summary>
        GestionnaireExperimentation,

        /// <summary>
        /// Experimentateur
        /// </summary>
        Experimentateur
    }
}
