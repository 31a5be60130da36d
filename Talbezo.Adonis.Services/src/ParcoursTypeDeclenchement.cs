namespace Talbezo.Adonis.Services
{
    /// <summary>
    /// Déclenchement de l'action de cheminement
    /// </summary>
    public enum ParcoursTypeDeclenchement
    {
        /// <summary>
        /// Une fois au début.
        /// </summary>
        Debut,
        /// <summary>
        /// A la fin
        /// </summary>
        Fin,
        /// <summary>
        /// Une fois au début et une fois à la fin.
        /// </summary>
        DebutFin
    }
}
