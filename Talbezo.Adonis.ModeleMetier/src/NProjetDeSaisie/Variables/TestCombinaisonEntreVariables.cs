using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables {
    [objingid("484fddd2-2c5a-11df-b528-001b772d4220")]
    public class TestCombinaisonEntreVariables : Test {
        [objingid("2e1eff2e-3d8a-11df-abf6-001fe183ca0a")]
        // role ope
        // multiplicité [1]
        // navigation directe
        // agrégation non
        public OperateurDeTest Operateur;
        [objingid("6c686e6e-3d8a-11df-abf6-001fe183ca0a")]
        // role VariableOp1
        // multiplicité [1]
        // navigation directe
        // agrégation non
        public Variable Operande1;
        [objingid("7f46cab2-3d8a-11df-abf6-001fe183ca0a")]
        // role VariableOp2
        // multiplicité [1]
        // navigation directe
        // agrégation non
        public Variable Operande2;
        [objingid("d02a89c8-f7b1-11df-9d5b-00238b5acf00")]
        // role max
        // multiplicité [1]
        // navigation directe
        // agrégation non
        public MinMax Limite;
    }
}
