#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NGraphique
{
    /// <summary>
    /// Forme graphique associée à un objet métier
    /// </summary>
    public class StructureGraphique
    {
    }
}

#pragma warning restore 1591
