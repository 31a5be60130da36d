/*
 * Two orientations: Vertical is set to 0, and Horizontal follows as 1.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase {
    [objingid("d8eb2a06-73d0-11df-bb1d-001b772d4220")]
    public enum TypeOrientation {
        Vertical = 0,
        Horizontal}
}
