/*
 * Three identifier choices; SansIdentifiant is 0 and is therefore the value of unset fields.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme {
    [objingid("de479778-902b-11df-92a3-001b772d4220")]
    public enum TypeIdentifiantRFIDCodeBarre {
        SansIdentifiant,
        IdentifiantAdonis,
        IdentifiantExterne
    }
}
