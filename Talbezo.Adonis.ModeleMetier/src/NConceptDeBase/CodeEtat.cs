/*
 * Describes a status code by its number, texts, colour and a CodeEtatPropagation level. Every
 * instance built with new is handed to the shared GestionnaireDeReference, and copies are made
 * through Clone.
 */
using System;
using Softeam.CSharp;

using Talbezo.Adonis.ModeleMetier.Serialisation;
#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase {
    [objingid("b03df061-4bb6-11df-b62a-001b772d4220")]
    public class CodeEtat : ICloneable {
        [objingid("2fe031c1-4bb7-11df-b62a-001b772d4220")]
        // attribute        
        public Int32 Code;
        [objingid("39fab631-4bb7-11df-b62a-001b772d4220")]
        // attribute        
        public String Intitule;
        [objingid("442b33a1-4bb7-11df-b62a-001b772d4220")]
        // attribute        
        public String Signification;
        [objingid("6502c570-1822-11e0-8114-001fe183ca0a")]
        // attribute        
        public CodeEtatPropagation Propagation;
        [objingid("1670725f-85e1-11e0-b250-00238b5ad06e")]
        // attribute        
        public String Couleur;

        public CodeEtat()
        {
            // Runs for each new instance, so a CodeEtat is passed to EnregistreCodeEtat before any
            // of its fields has been set.
            GestionnaireDeReference.Instance.EnregistreCodeEtat(this);
        }

        public object Clone()
        {
            // MemberwiseClone copies the five fields shallowly and does not run the constructor,
            // so a clone is not passed to EnregistreCodeEtat.
            return this.MemberwiseClone();
        }
    }
}
