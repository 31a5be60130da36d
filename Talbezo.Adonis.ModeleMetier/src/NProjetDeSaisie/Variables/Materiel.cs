/*
 * Describes a measuring device by name, device, maker and type texts, together with a Driver
 * reference and the VariableSemiAuto entries linked to it.
 */
using System;
using Softeam.CSharp;
using System.Collections.Generic;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables {
    [objingid("46851c41-4e25-11e0-9cd8-00238b5ad06e")]
    public class Materiel {
        [objingid("55185c72-4e25-11e0-9cd8-00238b5ad06e")]
        // attribute        
        public String Nom;
        [objingid("6066c33e-4e25-11e0-9cd8-00238b5ad06e")]
        // attribute        
        public String Appareil;
        [objingid("95d4d628-4e25-11e0-9cd8-00238b5ad06e")]
        // attribute        
        public String Fabriquant;
        [objingid("c2dc5ff6-4e25-11e0-9cd8-00238b5ad06e")]
        // attribute        
        public String Type;
        /// <summary>
        /// Null until assigned, since no constructor supplies a Driver.
        /// </summary>
        [objingid("522f9ba8-4e28-11e0-9cd8-00238b5ad06e")]
        // attribute        
        public Driver Driver;
        /// <summary>
        /// Starts empty and holds references only; adding an entry here changes nothing on the
        /// VariableSemiAuto itself.
        /// </summary>
        [objingid("6f72aa1c-4e3b-11e0-9cd8-00238b5ad06e")]
        // role Variables
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<VariableSemiAuto> Variables = new List<VariableSemiAuto>();
    }
}
