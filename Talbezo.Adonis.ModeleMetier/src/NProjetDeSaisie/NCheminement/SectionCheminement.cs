/*
 * Groups route definitions under a name and a UniteDeParcours level. Declared Cheminement entries
 * and computed CheminementCalcule results are kept in two separate lists that start empty.
 */
using System;
using Softeam.CSharp;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement {
    [objingid("61e2e6e3-1572-11df-9de2-001b772d4220")]
    public class SectionCheminement {
        [objingid("53066c69-06a5-11e0-8b96-001b772d4220")]
        // attribute        
        public String Name;
        [objingid("7230c77e-0904-11e0-9718-001b772d4220")]
        // attribute        
        public UniteDeParcours Niveau;
        [objingid("2e6bec29-0698-11e0-8b96-001b772d4220")]
        // relationship        
        // role Cheminements
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<Cheminement> Cheminements = new List<Cheminement>();
        /// <summary>
        /// Kept apart from Cheminements; filling one list leaves the other unchanged.
        /// </summary>
        [objingid("e610aea5-498e-11e0-8324-001b772d4220")]
        // role CheminementCalcules
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<CheminementCalcule> CheminementCalcules = new List<CheminementCalcule>();
    }
}
