/*
 * Defines a parent variable that generates other variables by duplication. It extends Variable
 * with the traversal used for generation, the name given to generated variables, the extension
 * type used to tell them apart, and a flag for counting by increment. Generated variables are
 * listed in VariablesGenerees, which starts empty.
 */
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using System.Collections.Generic;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Variable "mère" générant une autre variable
    /// C'est un système de duplication
    /// </summary>
    [objingid("61e29b38-4708-11df-bfad-001b772d4220")]
    public class VariableGeneratrice:Variable
    {
        [objingid("3398ba1e-50a1-11e0-b6ae-00238b5ad06e")]
        public ParcoursGeneration Parcours;
        [objingid("d60fe988-deaf-11e0-84de-001fe183ca0a")]
        public string NomGenere;
        [objingid("aef2d4b8-deb0-11e0-84de-001fe183ca0a")]
        public TypeExtensionVariableGeneree Extension;
        /// <summary>
        /// Flag for counting generated items by increment. Its effect depends on the code that
        /// generates the variables.
        /// </summary>
        [objingid("2c6600fa-24a8-11e5-8437-002186429d96")]
        public bool DenombrementParIncrement;
        [objingid("ee443c5e-a907-11df-aa08-00238b5ace19")]
        public List<Variable> VariablesGenerees = new List<Variable>();

    }
}
