/*
 * Describes a metadata item to be entered during field sessions. It gives the categories,
 * keywords, nature, comment and prefix for that item. It also holds the unit-of-travel level it
 * applies to, flags for whether it is active and whether it is entered before the main entry, and
 * the business objects it targets.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using Softeam.CSharp;

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie
{
    /// <summary>
    /// Métadonnée à saisir dans les sessions de terrains.
    /// </summary>
    [objingid("cd005830-0c25-11e0-b705-001b772d4220")]
    public class MetadonneeASaisir
    {
        /// <summary>
        /// Category labels, copied as-is; the array can be null.
        /// </summary>
        [objingid("f240a140-0c25-11e0-b705-001b772d4220")]
        public string[] Categories;
        [objingid("f9ed8110-0c25-11e0-b705-001b772d4220")]
        public string[] Motscles;
        /// <summary>
        /// The unit-of-travel level this metadata is asked for.
        /// </summary>
        [objingid("2d1e83e0-0c26-11e0-b705-001b772d4220")]
        public TypeUniteParcours TypeUniteParcours;
        [objingid("3c7c3b20-0c26-11e0-b705-001b772d4220")]
        public NatureMetadonnee Nature;
        [objingid("44965bb0-0c26-11e0-b705-001b772d4220")]
        public string Commentaire;
        [objingid("8fba4488-1e61-11e0-b6a2-00238b5ad06e")]
        public bool Active;
        /// <summary>
        /// When true, the item is entered before the main entry rather than after it.
        /// </summary>
        [objingid("2106d5ae-d4af-11e0-ace7-842b2ba2fb74")]
        public Boolean AvantSaisie;

        [objingid("08647b22-61fc-11e1-ac5a-0e74c2a58c91")]
        public String Prefix;
        /// <summary>
        /// The targeted business objects. The list starts empty, so callers can add to it without a
        /// null check.
        /// </summary>
        [objingid("a0db7cd0-61fb-11e1-ac5a-0e74c2a58c91")]
        public List<ObjetMetier> ObjetMetier = new List<ObjetMetier>();

    }
}
