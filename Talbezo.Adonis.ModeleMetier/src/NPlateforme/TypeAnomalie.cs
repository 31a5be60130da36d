/*
 * Lists six kinds of anomaly, from IndividuManquant at 0 through IndividuDejaUtilise at 5, in
 * declaration order.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    [objingid("d7c55270-e26d-11df-91b6-00238b5ad06e")]
    public enum TypeAnomalie
    {
        IndividuManquant,
        TraitementNonSpatialise,
        IndividuNonControle,
        PUNonControle,
        IndividuMauvaisTraitement,
        IndividuDejaUtilise
    }
}
