/*
 * An Action that lists the Plateforme objects it covers. It is created with an empty list, and as
 * an Action it can sit in Utilisateur.DroitsAcces.
 */
using Softeam.CSharp;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    [objingid("a29a8df9-fbd5-11df-af37-001b772d4220")]
    public class ActionPlateforme : Action
    {
        [objingid("2b873289-fbd6-11df-af37-001b772d4220")]
        // relationship        
        // role possede
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<Plateforme> Plateformes = new List<Plateforme>();
    }
}
