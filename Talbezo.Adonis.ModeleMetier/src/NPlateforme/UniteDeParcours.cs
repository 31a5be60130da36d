/*
 * Abstract level of the unit-of-travel hierarchy. It adds to ObjetMetier a list of
 * ZHEAvecEpaisseur items, which starts empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <summary>
    /// Classe abstraite décrivant les niveaux d'unité de parcours.
    /// </summary>
    [objingid("1a47a773-2774-11df-a354-001b772d4220")]
    public abstract class UniteDeParcours : ObjetMetier 
    {

        [objingid("43df1317-7f6c-11df-9b75-001b772d4220")]
        public List<ZHEAvecEpaisseur> ZHEAvecEpaisseurs = new List<ZHEAvecEpaisseur>();


    }
}
