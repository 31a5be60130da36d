/*
 * Binds a Fonctionnalite to two shortcut strings, RaccourciCFU1 and RaccourciWAP, both null until
 * set.
 */
using System;
using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain {
    [objingid("0a1f8ae0-e2c6-11e0-b4d9-06242b3e76de")]
    public class Raccourci {
        /// <summary>
        /// The role comment asks for exactly one, yet the field starts null and stays so until
        /// assigned.
        /// </summary>
        [objingid("10e8ea12-e2c6-11e0-b4d9-06242b3e76de")]
        // role ParamAdonis
        // multiplicité [1]
        // navigation directe
        // agrégation non
        public Fonctionnalite Fonctionnalite;
        [objingid("3abf099d-e2c6-11e0-b4d9-06242b3e76de")]
        // attribute        
        public String RaccourciCFU1;
        [objingid("4fffec0a-e2c6-11e0-b4d9-06242b3e76de")]
        // attribute        
        public String RaccourciWAP;
    }
}
