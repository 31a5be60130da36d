/*
 * Collects the settings for automatically placing one Dispositif. For each level (individual, PU,
 * sub-block and block) it holds a count per rang and a TypePositionnement.
 */
using System;
using Softeam.CSharp;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NPlateforme {
    /// <summary>
    /// Plain fields with no checks: the counts start at 0, and each TypePositionnement starts at
    /// Vertical, the value 0.
    /// </summary>
    [objingid("c8b457ab-7310-11df-9f2f-001b772d4220")]
    public class PlacementAutomatique {
        [objingid("2b5117eb-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public Dispositif Dispositif;
        [objingid("6d30310c-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public Int32 NbIndividusParRang;
        [objingid("739e9d6b-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public TypePositionnement TypePositionnementIndividu;
        /// <summary>
        /// The counts are Int32 with no bound enforced here, so zero or negative values are stored
        /// as given.
        /// </summary>
        [objingid("824c177b-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public Int32 NbPUsParRang;
        [objingid("824c177c-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public TypePositionnement TypePositionnementPU;
        [objingid("99a6f16b-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public Int32 NbSousBlocParRang;
        [objingid("99a6f16c-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public TypePositionnement TypePositionnementSousBloc;
        [objingid("afdcfa6b-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public Int32 NbBlocsParRang;
        [objingid("afdcfa6c-7311-11df-9f2f-001b772d4220")]
        // attribute        
        public TypePositionnement TypePositionnementBloc;
    }
}
