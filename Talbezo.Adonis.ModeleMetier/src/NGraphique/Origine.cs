/*
 * Four corners, with BasDroite as 0; PointDepart numbers its corners in a different order.
 */
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NGraphique
{
    [objingid("328101e3-2771-11df-a354-001b772d4220")]
    public enum Origine
    {
        BasDroite,
        BasGauche,
        HautDroite,
        HautGauche
    }
}
