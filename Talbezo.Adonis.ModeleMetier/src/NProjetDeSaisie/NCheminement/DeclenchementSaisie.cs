/*
 * Two trigger points for entry: Entree is 0, and Sortie is 1.
 */
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement
{
    [objingid("27fce6b9-7d6e-11e0-a9a0-00238b5ad06e")]
    public enum DeclenchementSaisie
    {
        Entree,
        Sortie
    }
}
