/*
 * Two ways of spatialising: Bureau is 0 and the default, and Terrain is 1.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    [objingid("287b8ddc-dde2-11df-ae82-00238b5ad06e")]
    public enum TypeSpatialisation {
        Bureau,
        Terrain
    }
}
