using System.Collections.Generic;

#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProtocole
{
    /// <summary>
    /// Traitement d'un protocole: une combinaison de modalités des facteurs
    /// </summary>
    public class Traitement
    {
        public string Nom;

        public string NomCourt;

        public int NbRepetitions;

        public List<Modalite> Combinaisons = new List<Modalite>();
    }
}

#pragma warning restore 1591
