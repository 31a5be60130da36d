/*
 * A named factor with its list of Modalite values. The list is created with each Facteur, so it
 * starts empty but never null.
 */
using System;
using Softeam.CSharp;
using System.Collections.Generic;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NProtocole {
    [objingid("b7e80933-157c-11df-9de2-001b772d4220")]
    public class Facteur {
        [objingid("ca480e83-157d-11df-9de2-001b772d4220")]
        // attribute        
        public String Nom;
        [objingid("dd3c5a03-157d-11df-9de2-001b772d4220")]
        // attribute        
        public List<Modalite> Modalites = new List<Modalite>();
    }
}
