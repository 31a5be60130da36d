/*
 * Lists eleven states of a dispositif. Cree is 0 and the default, and Desactive is last at 10.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme {
    [objingid("a51a1078-6d96-11df-aebe-001fe183ca0a")]
    public enum EtatDispositif {
        Cree,
        Spatialise,
        ControleEnCours,
        ControleAValider,
        SaisieCoordonneeEnCours,
        SaisieCoordonneeAValider,
        Valide,
        Devalide,
        Verrouille,
        NonDeverrouillable,
        Desactive,
    }
}
