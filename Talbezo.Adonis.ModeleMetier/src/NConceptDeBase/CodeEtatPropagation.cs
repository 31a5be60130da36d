/*
 * Lists propagation levels. Aucun is 0 and is the value of an unset field; the others run from
 * Parcelle at 1 to Individu at 6.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase {
    [objingid("cdfc09cd-1829-11e0-a630-001fe183ca0a")]
    public enum CodeEtatPropagation {
        Aucun,
        Parcelle,
        Bloc,
        SousBloc,
        Dispositif,
        Plateforme,
        Individu,
    }
}
