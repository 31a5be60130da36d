/*
 * Abstract base for checks attached to a Variable. Each check carries a back-reference to its
 * variable, a test type, a name and an active flag.
 */
using System;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables
{
    /// <summary>
    /// Test associé à une variable.
    /// </summary>
    [objingid("dca8802f-2c59-11df-b528-001b772d4220")]
    public abstract class Test
    {
        /// <summary>
        /// Back-reference to the owning variable. Variable.Tests holds the forward list.
        /// </summary>
        [objingid("36152791-2c60-11df-b528-001b772d4220")]
        public Variable Variable;

        [objingid("99ec9ef0-e816-11df-9b68-00238b5acf00")]
        public TypeVariableTest Type;

        [objingid("e56bf4fc-f0ae-11df-9766-00238b5ad06e")]
        public string Nom;
        [objingid("54f7c6a0-037b-11e0-a4aa-00238b5ad06e")]
        public bool Active;
    }
}
