namespace Talbezo.Adonis.Services.Parameters
{
    /// <summary>
    /// Couleurs du plan des dispositifs ("RGB {r, g, b}", "r;g;b" ou un nom de couleur),
    /// lues dans le fichier ConfigurationGraph.xml du projet; une couleur absente prend sa valeur par défaut
    /// </summary>
    public class ConfigurationGraph
    {
        public string CouleurBloc;
        public string CouleurSousBloc;
        public string CouleurPuIndividuel;
        public string CouleurPuSurfacique;
        public string CouleurIndividu;
        public string CouleurIndAnomalie;
        public string CouleurPuAnomalie;
    }
}
