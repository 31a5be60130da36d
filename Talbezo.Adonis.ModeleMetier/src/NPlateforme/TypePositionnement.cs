/*
 * Vertical 0 and Horizontal 1 match TypeOrientation; AutomatiqueComplet adds the value 2.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme {
    [objingid("68b37b81-2b6f-11df-b796-001b772d4220")]
    public enum TypePositionnement {
        Vertical = 0,
        Horizontal,
        AutomatiqueComplet
    }
}
