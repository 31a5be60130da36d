using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProtocole;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Anomalie constatée sur un objet d'un dispositif
    /// </summary>
    public class Anomalie
    {
        public TypeAnomalie TypeAnomalie;

        public string Description;

        public ObjetMetier ObjetMetier;

        public Dispositif Dispositif;

        /// <summary>
        /// Traitement constaté sur le terrain
        /// </summary>
        public Traitement TraitementConstate;
    }
}

#pragma warning restore 1591
