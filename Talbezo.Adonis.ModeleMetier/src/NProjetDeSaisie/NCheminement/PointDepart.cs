/*
 * Starting corners with explicit values: Aucun is 0 and the default, and the corners take 1 to 4.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement {
    [objingid("33e7f620-03a2-11e0-a307-001b772d4220")]
    public enum PointDepart {
        Aucun = 0,
        BasGauche = 1,
        BasDroite = 2,
        HautGauche = 3,
        HautDroite = 4,
    }
}
