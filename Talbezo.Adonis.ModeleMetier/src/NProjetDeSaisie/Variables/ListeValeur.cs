/*
 * Holds a named list of allowed string values that a Variable can reference. Valeurs starts as an
 * empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.Utils;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    [objingid("df3f395e-ea7d-11e4-b9d7-002481ed97e4")]
    public class ListeValeur
    {
        [objingid("f17b23d7-ea7d-11e4-b9d7-002481ed97e4")]
        public string Nom;
        [objingid("12895fc5-ea7e-11e4-b9d7-002481ed97e4")]
        public List<string> Valeurs = new List<string>();
    }
}
