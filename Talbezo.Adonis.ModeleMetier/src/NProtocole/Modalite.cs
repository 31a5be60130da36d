/*
 * Holds a single modality value of a treatment or protocol term, with an identifier and a short
 * name. All three are plain strings with no defaults.
 */
using System.Xml.Serialization;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProtocole
{
    /// <summary>
    /// Modalité d'un terme de traitement ou de protocole
    /// </summary>
    [objingid("cf316183-157d-11df-9de2-001b772d4220")]
    public class Modalite
    {
        [objingid("d40ad603-157d-11df-9de2-001b772d4220")]
        public string Valeur;

        [objingid("f47dcc20-b4e1-11e7-b142-001fe183ca0a")]
        public string Identifiant;

        [objingid("24dd4223-b4e2-11e7-b142-001fe183ca0a")]
        public string NomCourt;
    }
}
