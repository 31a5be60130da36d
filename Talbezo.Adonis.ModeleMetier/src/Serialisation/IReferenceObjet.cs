namespace Talbezo.Adonis.ModeleMetier.Serialisation
{
    /// <summary>
    /// Objet référencé par un identifiant
    /// </summary>
    public interface IReferenceObjet
    {
        /// <summary>
        /// Update references
        /// </summary>
        /// <param name="gestionnaire">Reference manager</param>
        void MettreAjourReference(GestionnaireDeReference gestionnaire);
    }
}
