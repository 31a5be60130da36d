/*
 * Starting directions with explicit values 0 to 4; Aucun is 0 and is the default.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement {
    [objingid("a3e33b09-02f1-11e0-a307-001b772d4220")]
    public enum SensDepart {
        Aucun = 0,
        GaucheDroite = 1,
        DroiteGauche = 2,
        BasHaut = 3,
        HautBas = 4,
    }
}
