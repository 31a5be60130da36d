/*
 * Wraps a single Autorisation reference, which its role allows to be absent. It is null until
 * assigned, since nothing here sets it.
 */
using Softeam.CSharp;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.GestionDroits {
    [objingid("96b9abd6-3cdd-11df-b266-001fe183ca0a")]
    public class SectionAutorisation {
        [objingid("59dfe67a-3cde-11df-b266-001fe183ca0a")]
        // role Autorisation
        // multiplicité [0..1]
        // navigation directe
        // agrégation non
        public Autorisation Autorisation;
    }
}
