/*
 * Nine optional field kinds numbered 0 to 8, running from X and Y through Traitement and
 * Modalites.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    [objingid("85bde0fa-5c3e-11e0-9528-00238b5ad06e")]
    public enum TypeChampOptionnel
    {
        X,
        Y,
        Individu,
        Parcelle,
        SousBloc,
        Bloc,
        Dispositif,
        Traitement,
        Modalites
    }
}
