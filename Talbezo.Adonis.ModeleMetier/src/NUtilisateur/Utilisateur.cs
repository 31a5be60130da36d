/*
 * Describes a user by name, first name, email, login, password and a single TypeRole, plus a list
 * of Action objects that grant access.
 */
using System;
using Softeam.CSharp;
using System.Collections.Generic;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NUtilisateur {
    [objingid("22bbb213-1583-11df-9de2-001b772d4220")]
    public class Utilisateur {
        [objingid("32cd157a-328f-11df-96e1-001b772d4220")]
        // attribute        
        public String Nom;
        [objingid("36f7fa7a-328f-11df-96e1-001b772d4220")]
        // attribute        
        public String Prenom;
        [objingid("b1e9d9b3-3b4e-11e0-8c06-001b772d4220")]
        // attribute        
        public String Email;
        [objingid("4233cd6a-328f-11df-96e1-001b772d4220")]
        // attribute        
        public String Login;
        [objingid("46798d6a-328f-11df-96e1-001b772d4220")]
        // attribute        
        public String MotDePasse;
        /// <summary>
        /// One role per user; an unset field reads as DA_Creation, the value 0.
        /// </summary>
        [objingid("a7a08970-f26c-11df-8b67-001b772d4220")]
        // attribute        
        public TypeRole Role;
        /// <summary>
        /// Typed as the base Action, so ActionPlateforme and ActionDispositif entries can be held
        /// together; it starts empty.
        /// </summary>
        [objingid("1f56e678-87aa-11e0-aabb-00238b5ad06e")]
        // relationship        
        // role utilisePar
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<Action> DroitsAcces = new List<Action>();
    }
}
