namespace Talbezo.Adonis.Services
{
    /// <summary>
    /// Type de saisie saisie.
    /// </summary>
    public enum TypeSaisie
    {
        /// <summary>
        /// Nouvelle saisie.
        /// </summary>
        NouvelleSaisie,
        /// <summary>
        /// Reprise de saisie.
        /// </summary>
        RepriseSaisie,
        /// <summary>
        /// Saisie d'identité.
        /// </summary>
        SaisieIdentite,
        /// <summary>
        /// Saisie en controle.
        /// </summary>
        Controle,
        /// <summary>
        /// Saisie en transfert.
        /// </summary>
        Transfert,
        /// <summary>
        /// Pas de mode défini.
        /// </summary>
        NonDefini
    }
}
