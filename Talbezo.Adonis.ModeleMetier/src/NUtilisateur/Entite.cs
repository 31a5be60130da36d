namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    /// <summary>
    /// Entite cible pour une action
    /// </summary>
    [Softeam.CSharp.objingidAttribute("cacc9f19-f63f-11df-99c4-001b772d4220")]
    public enum Entite
    {

        /// <summary>
        /// Protocole 
        /// </summary>
        Protocole,

        /// <summary>
        /// Dispositif 
        /// </summary>
        Dispositif,

        /// <summary>
        /// Plateforme 
        /// </summary>
        Plateforme,

        /// <summary>
        /// Projet de saisie 
        /// </summary>
        ProjetDeSaisie,

        /// <summary>
        /// Saisie 
        /// </summary>
        Saisie,

        /// <summary>
        /// Parametrage d'une saisie
        /// </summary>
        ParametrageSaisie,

        /// <summary>
        /// Reparametrage d'une saisie 
        /// </summary>
        Reparametrage
    }
}
