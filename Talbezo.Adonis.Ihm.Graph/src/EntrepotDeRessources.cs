using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Ressources graphiques partagées par l'affichage du graphe.
    /// </summary>
    internal sealed class EntrepotDeRessources
    {
        private static EntrepotDeRessources mInstance = new EntrepotDeRessources();

        private EntrepotDeRessources()
        {
            FontNormale = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
        }

        internal static EntrepotDeRessources Instance
        {
            get { return mInstance; }
        }

        /// <summary>
        /// Police des numéros de la grille.
        /// </summary>
        internal Font FontNormale { get; private set; }
    }
}
