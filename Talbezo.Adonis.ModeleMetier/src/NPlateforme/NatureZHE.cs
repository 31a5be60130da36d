#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Nature d'une zone hors expérimentation
    /// </summary>
    public class NatureZHE
    {
        /// <summary>
        /// Nom de la nature des ZHE créées à la place d'une PU de traitement inconnu
        /// (une propriété: le sérialiseur écrit et relit tous les champs publics)
        /// </summary>
        public static string TRT_INCONNU { get { return "Traitement inconnu"; } }

        public string Nom;

        /// <summary>
        /// Couleur de la zone ("RGB {r, g, b}")
        /// </summary>
        public string Couleur;

        public bool IsTraitementInconnu()
        {
            return TRT_INCONNU.Equals(Nom);
        }
    }
}

#pragma warning restore 1591
