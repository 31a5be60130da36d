/*
 * Represents an attachment only by its file name, a single String field that stays null until it
 * is set.
 */
using System;
using Softeam.CSharp;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase
{
    [objingid("6a3f2643-1582-11df-9de2-001b772d4220")]
    public class PiecesJointes
    {
        [objingid("04a1d550-8879-11e0-a391-00238b5ad039")]
        // attribute        
        public String NomFichier;
    }
}
