/*
 * Lists five statuses of an object, numbered 0 to 4 in order, with Represente first.
 */
using Softeam.CSharp;


namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase {
    [objingid("b3b80b9c-eb24-11df-8fb2-00238b5ad06e")]
    public enum StatutObjetMetier {
        Represente,
        NonRepresente,
        Nouveau,
        Decrit,
        NonDecrit
    }
}
