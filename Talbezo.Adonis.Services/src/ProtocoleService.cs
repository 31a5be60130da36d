/*
 * Recognises and builds the placeholder treatment with the reserved name "Traitement Inconnu",
 * detects dispositifs whose draw algorithm is "Sans Tirage", and looks up a dispositif's treatment
 * by name.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using System.Linq;

namespace Talbezo.Adonis.Services
{
    public class ProtocoleService
    {
        public static string TRAITEMENT_FAUX = "Traitement Inconnu";
        public static string SANS_TIRAGE = "Sans Tirage";

        public static bool IsTraitementFaux(Traitement traitement)
        {
            if (traitement == null)
            {
                return false;
            }

            return ProtocoleService.IsTraitementFaux(traitement.Nom);
        }

        public static bool IsTraitementFaux(string nomTraitement)
        {
            if (nomTraitement == null)
            {
                return false;
            }

            // Exact, case-sensitive match, so a null name or treatment is never the placeholder.
            return TRAITEMENT_FAUX.Equals(nomTraitement);
        }

        public static bool IsSansTirage(Dispositif dispo)
        {
            if (dispo == null)
            {
                // A missing dispositif counts as having no draw.
                return true;
            }

            return String.Equals(SANS_TIRAGE, dispo.Protocoles.AlgorithmeTirage);
        }

        public static Traitement CreateTraitementFaux()
        {
            // Each call returns a new instance with zero repetitions and an empty combination
            // list, so no two placeholders are the same object.
            Traitement trait = new Traitement();
            trait.Nom = TRAITEMENT_FAUX;
            trait.NomCourt = "T";
            trait.NbRepetitions = 0;
            trait.Combinaisons = new System.Collections.Generic.List<Modalite>();

            return trait;
        }

        /// <summary>
        /// Cherche un traitement avec son nom dans un dispo
        /// </summary>
        public static Traitement FindTraitement(string traitementRecherche, Dispositif dispoParent)
        {
            Traitement trouver = null;
            if (!string.IsNullOrEmpty(traitementRecherche) && dispoParent != null && dispoParent.Protocoles != null)
            {
                var traitementsDispo = dispoParent.Protocoles.Traitements;
                // Lookup ignores case under the current culture and keeps the first match. Null
                // comes back for an empty name, a missing dispositif or protocol, or no match.
                trouver = traitementsDispo.FirstOrDefault(t => t.Nom.Equals(traitementRecherche, StringComparison.CurrentCultureIgnoreCase));

                //Traitement inconnu: le nom réservé du traitement faux
                if (trouver == null && IsTraitementFaux(traitementRecherche))
                {
                    // Reached only when no real treatment matched and the name is exactly the
                    // reserved one.
                    trouver = CreateTraitementFaux();
                }
            }

            return trouver;
        }
    }
}
