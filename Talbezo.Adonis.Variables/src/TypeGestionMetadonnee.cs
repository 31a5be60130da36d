namespace Talbezo.Adonis.Variables
{
    /// <summary>
    /// Types de la gestion d'une metadonnees
    /// </summary>
    public enum TypeGestionMetadonnee
    {
        /// <summary>
        ///Ajouter/modifier : Activer la métadonnees
        ///Supprimer : Suspendre la métadonnees
        /// </summary>
        ActiverSuspendre
    }

    /// <summary>
    /// Type de la gestion d'une variable de test
    /// </summary>
    public enum TypeGestionVariableTest
    {
        Ajout,
        Modification,
        ActiverSuspendre,
        Reset
    }
}
