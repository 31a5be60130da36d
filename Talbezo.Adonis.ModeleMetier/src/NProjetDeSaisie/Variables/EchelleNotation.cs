/*
 * Defines a named rating scale with integer bounds, an Exclusif flag and its list of Notation
 * entries.
 */
using System;
using Softeam.CSharp;
using System.Collections.Generic;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables {
    [objingid("65d1a52a-52e4-11df-ad4d-001b772d4220")]
    public class EchelleNotation {
        [objingid("76af7330-77b4-11df-906a-001b772d4220")]
        // attribute        
        public String Nom;
        /// <summary>
        /// ValeurMin and ValeurMax are never compared here, so min may exceed max, and Notation
        /// values are not checked against either bound.
        /// </summary>
        [objingid("74295e1a-52e4-11df-ad4d-001b772d4220")]
        // attribute        
        public Int32 ValeurMin;
        [objingid("79f2149a-52e4-11df-ad4d-001b772d4220")]
        // attribute        
        public Int32 ValeurMax;
        [objingid("f539c712-5141-11e0-b08f-001b772d4220")]
        // attribute        
        public Boolean Exclusif;
        /// <summary>
        /// Starts empty; this class does not enforce the one-or-more count given in the role
        /// comment.
        /// </summary>
        [objingid("29e67bca-52e5-11df-ad4d-001b772d4220")]
        // relationship        
        // role notations
        // multiplicité [1..*]
        // navigation directe
        // agrégation non
        public List<Notation> Notations = new List<Notation>();
    }
}
