/*
 * A MesureVariable whose measured value is kept as free text in Valeur, which is null until set.
 */
using System;
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain {
    [objingid("22901f50-7793-11df-906a-001b772d4220")]
    public class MesureVariableAlphanumerique : MesureVariable {
        [objingid("8e562630-7793-11df-906a-001b772d4220")]
        // attribute        
        public String Valeur;
    }
}
