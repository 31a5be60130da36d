/*
 * An Action that names the Dispositif objects it applies to. The list is created empty with each
 * instance, so it is never null at first.
 */
using Softeam.CSharp;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NUtilisateur {
    [objingid("abde3a69-fbd5-11df-af37-001b772d4220")]
    public class ActionDispositif : Action {
        [objingid("3d911e09-fbd6-11df-af37-001b772d4220")]
        // role dispositifs
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<Dispositif> Dispositifs = new List<Dispositif>();
    }
}
