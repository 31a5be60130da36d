/*
 * Eight movement patterns numbered 0 to 7. Libre comes first and is therefore the value of unset
 * fields.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement {
    [objingid("81eb4660-03a2-11e0-a307-001b772d4220")]
    public enum SensDeplacement {
        Libre,
        AllerSimple,
        AllerRetour,
        Serpentin,
        DemiSerpentin,
        Graphique,
        Ordonnanceur,
        FichierPredefini
    }
}
