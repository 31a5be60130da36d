using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables {
    [objingid("2e835ad3-2c5a-11df-b528-001b772d4220")]
    public class TestsDeComparaison : Test {
        [objingid("34eaf412-3d89-11df-abf6-001fe183ca0a")]
        // role VariableAControler
        // multiplicité [1]
        // navigation directe
        // agrégation non
        public Variable VariableDeComparaison;
        [objingid("4e1d44d0-f7b0-11df-9d5b-00238b5acf00")]
        // role ecart
        // multiplicité [1]
        // navigation directe
        // agrégation non
        public MinMax Ecart;
    }
}
