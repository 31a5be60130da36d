/*
 * Three kinds of entry: Saisie is 0 and the default, Controle is 1, Spatialisation is 2.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie {
    [objingid("52c9b3d6-3d7c-11df-abf6-001fe183ca0a")]
    public enum TypeDeSaisie {
        Saisie,
        Controle,
        Spatialisation
    }
}
