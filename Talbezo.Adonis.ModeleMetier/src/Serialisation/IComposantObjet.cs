namespace Talbezo.Adonis.ModeleMetier.Serialisation
{
    /// <summary>
    /// Composant d'objet
    /// </summary>
    public interface IComposantObjet
    {
        /// <summary>
        /// Identifiant du composant. 
        /// Garantit que la sérialisation et désérialisation se passe correctement
        /// </summary>
        string Id { get; }
    }
}
