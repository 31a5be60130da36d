using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    /// <summary>
    /// Test sur une mesure qui a échoué lors de la saisie
    /// </summary>
    public class TestEchoue
    {
        public MesureVariable MesureVariable;

        public Test Test;
    }
}

#pragma warning restore 1591
