/*
 * Uses the same names as CodeEtatPropagation but without Aucun, so Parcelle is 0 here and 1 there.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    [objingid("fe2baec6-8832-11df-99f6-00238b5ace19")]
    public enum TypeUniteParcours
    {
        Parcelle,
        Bloc,
        SousBloc,
        Dispositif,
        Plateforme,
        Individu
    }
}
