namespace Talbezo.Adonis.Accueil
{

    /// <summary>
    /// This interface handles the actions on the home page related to get the title of the project to launch
    /// </summary>
    internal interface IAccueilContenu
    {
        /// <summary>
        /// Gets the title of the project
        /// </summary>
        string Titre { get; }
    }
}
