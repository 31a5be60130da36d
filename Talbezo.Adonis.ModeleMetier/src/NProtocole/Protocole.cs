using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProtocole
{
    /// <summary>
    /// Protocole d'un dispositif: ses facteurs et ses traitements
    /// </summary>
    public class Protocole
    {
        public string Nom;

        /// <summary>
        /// Algorithme de tirage des traitements ("Sans Tirage" quand les PU sont placées sur le terrain)
        /// </summary>
        public string AlgorithmeTirage;

        public Dispositif Dispositif;

        public List<Facteur> Facteurs = new List<Facteur>();

        public List<Traitement> Traitements = new List<Traitement>();
    }
}

#pragma warning restore 1591
