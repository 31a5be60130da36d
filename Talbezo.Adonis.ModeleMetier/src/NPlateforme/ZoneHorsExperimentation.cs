/*
 * Base of the zones outside the experiment, adding only a link to the nature that gives their name
 * and colour.
 */
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Zone hors expérimentation (ZHE)
    /// </summary>
    public abstract class ZoneHorsExperimentation : ObjetMetier
    {
        public NatureZHE NatureZHE;
    }
}

#pragma warning restore 1591
