#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Champ optionnel d'un individu ou d'un dispositif
    /// </summary>
    public abstract class AbstractChampOptionnel
    {
    }

    public class ChampOptionnel : AbstractChampOptionnel
    {
    }
}

#pragma warning restore 1591
