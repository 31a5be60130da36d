/*
 * Holds a version string in a public instance field that is set to "3.2" for every new
 * AdonisVersion.
 */
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase
{

    [objingid("970573dd-ae49-11e1-8b23-842b2ba2fb74")]
    public class AdonisVersion
    {
        [objingid("a09dfff8-ae49-11e1-8b23-842b2ba2fb74")]
        public string version = "3.2";

    }
}
