/*
 * Declares Parametrage with no members, so an instance carries nothing beyond its type and
 * identity.
 */
using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProtocole;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie {
    [objingid("570ac6c0-3d7b-11df-abf6-001fe183ca0a")]
    public class Parametrage {
    }
}
