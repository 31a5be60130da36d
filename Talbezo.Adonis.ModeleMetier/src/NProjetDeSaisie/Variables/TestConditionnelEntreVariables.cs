using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Test de précalcul: quand la mesure de VariableAComparer vérifie la condition face à ValeurAComparer,
    /// ValeurAAffecter est proposée pour VariableDeComparaison
    /// </summary>
    public class TestConditionnelEntreVariables : Test
    {
        public Variable VariableAComparer;

        public Variable VariableDeComparaison;

        public MesureVariable ValeurAComparer;

        public MesureVariable ValeurAAffecter;

        /// <summary>
        /// Condition: "&lt;", "&lt;=", "=", "&gt;=" ou "&gt;"
        /// </summary>
        public string Condition;
    }
}

#pragma warning restore 1591
