using Talbezo.Adonis.ModeleMetier.Utils;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Zone hors expérimentation de la plateforme, sans épaisseur
    /// </summary>
    public class ZHESansEpaisseur : ZoneHorsExperimentation
    {
        /// <summary>
        /// Aucun visiteur ne traite les ZHE sans épaisseur
        /// </summary>
        public override void Accept(IObjetMetierVisiteur visiteur)
        {
        }
    }
}

#pragma warning restore 1591
