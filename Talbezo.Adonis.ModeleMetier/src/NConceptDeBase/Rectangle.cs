/*
 * Stores four Double edges with no constructor and no checks. All four start at 0, and nothing
 * here keeps Gauche below Droite or orders Haut against Bas.
 */
using System;
using Softeam.CSharp;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase {
    [objingid("5072a91a-3cca-11df-b266-001fe183ca0a")]
    public class Rectangle {
        [objingid("5af1a350-3cca-11df-b266-001fe183ca0a")]
        // minAtt
        public Double Gauche;
        [objingid("6e0b9a5e-3cca-11df-b266-001fe183ca0a")]
        // minAtt
        public Double Droite;
        [objingid("6e6633ba-3cca-11df-b266-001fe183ca0a")]
        // minAtt
        public Double Haut;
        [objingid("6ebc0862-3cca-11df-b266-001fe183ca0a")]
        // minAtt
        public Double Bas;
    }
}
