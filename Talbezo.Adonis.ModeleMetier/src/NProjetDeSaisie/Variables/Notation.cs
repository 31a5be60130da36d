/*
 * One entry of a rating scale: a display text, an image string and the Int32 Valeur it stands for,
 * which is 0 until set.
 */
using System;
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables {
    [objingid("6d96049a-52e4-11df-ad4d-001b772d4220")]
    public class Notation {
        [objingid("82dddd0a-52e4-11df-ad4d-001b772d4220")]
        // attribute        
        public String Texte;
        [objingid("86f030fa-52e4-11df-ad4d-001b772d4220")]
        // attribute        
        public String Image;
        [objingid("1787f942-5142-11e0-b08f-001b772d4220")]
        // attribute        
        public Int32 Valeur;
    }
}
