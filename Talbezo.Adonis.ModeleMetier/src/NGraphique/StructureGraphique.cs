#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NGraphique
{
    /// <summary>
    /// Forme graphique associée à un objet métier: pour la plateforme, la maille du plan
    /// </summary>
    public class StructureGraphique
    {
        public int LargeurMaille;

        public int HauteurMaille;

        public Origine Origine;
    }
}

#pragma warning restore 1591
