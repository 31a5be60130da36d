/*
 * Four metadata kinds: Son 0, Photo 1, Texte 2, TexteLibre 3.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie
{
    [objingid("ad1530ba-f323-11df-af17-00238b5ad06e")]
    public enum NatureMetadonnee
    {
        Son,
        Photo,
        Texte,
        TexteLibre
    }
}
