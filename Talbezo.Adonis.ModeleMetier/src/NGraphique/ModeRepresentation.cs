/*
 * Two display modes: Schematique is 0 and the default, and Reel is 1.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NGraphique
{
    [objingid("38a143b3-2770-11df-a354-001b772d4220")]
    public enum ModeRepresentation
    {
        Schematique,
        Reel
    }
}
