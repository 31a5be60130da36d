#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NGraphique
{
    /// <summary>
    /// Flèche nord affichée sur le plan de la plateforme
    /// </summary>
    public class FlecheNord
    {
        public bool Afficher;

        public int X;

        public int Y;
    }
}

#pragma warning restore 1591
