using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    /// <summary>
    /// Saisie de terrain d'un projet de saisie: ses sessions de mesures
    /// </summary>
    public class Saisie
    {
        public ProjetDeSaisie ProjetDeSaisie;

        public Plateforme Plateforme;

        public StatutSaisie StatusSaisie;

        /// <summary>
        /// Saisie faite le long d'un cheminement calculé
        /// </summary>
        public bool CheminementImpose;

        public List<Variable> Variables = new List<Variable>();

        public List<Variable> VariablesConnectees = new List<Variable>();

        public List<TestEchoue> TestsEchoues = new List<TestEchoue>();

        public List<Session> Sessions = new List<Session>();
    }
}

#pragma warning restore 1591
