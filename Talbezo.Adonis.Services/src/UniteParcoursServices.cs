/*
 * Static helpers for the traversal-unit hierarchy: the unit types on offer, a search up a business
 * object's parent chain for a unit of a given type, and short or long labels for unit types and
 * objects. The private constructor keeps the class from being instantiated.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Services
{
    public sealed class UniteParcoursServices
    {
        /// <summary>
        /// The property returns this same array instance, so a caller that writes into it changes
        /// it for every later caller.
        /// </summary>
        private static TypeUniteParcours[] uniteParcoursDisponibles = new TypeUniteParcours[] {
            TypeUniteParcours.Individu,
            TypeUniteParcours.Parcelle,
            TypeUniteParcours.SousBloc,
            TypeUniteParcours.Bloc,
            TypeUniteParcours.Dispositif
        };

        private UniteParcoursServices()
        {
        }

        public static TypeUniteParcours[] UniteParcoursDisponibles
        {
            get { return uniteParcoursDisponibles; }
        }

        /// Cherche une unite parcours en remontant la branche
        /// du contexte jusqu'à trouver une unité du type "typeUnité"
        /// <returns>
        /// <see cref="Individu">individu</see> : cas ou le noeud depart est un individu
        /// <see cref="ObjetMetier">fille</see> : le premier noeud parent du type <see cref="TypeUnité"/>
        /// null si non trouve
        /// </returns>
        public static ObjetMetier ChercheUniteParcours(TypeUniteParcours typeUniteParcours, ObjetMetier individuCourant)
        {
            // The search starts at the given node itself, so a node already of the requested type
            // is returned unchanged.
            ObjetMetier resultat = individuCourant;
            while (resultat != null)
            {
                // TypeUnite is read through Value, so a node whose unit type is unset throws
                // InvalidOperationException. Example: searching for Bloc from an individu whose
                // parents are a Parcelle, a SousBloc and a Bloc returns that Bloc on the fourth
                // check.
                if (resultat.TypeUnite.Value == typeUniteParcours)
                    return resultat;
                resultat = resultat.Parent;
            }

            // Reached when the chain runs out above the root, or at once for a null start.
            return null;
        }

        /// <summary>
        /// Any unit type outside the five handled ones falls back to its enum name;
        /// GetIdentifiantLong below does the same.
        /// </summary>
        public static string GetIdentifiant(TypeUniteParcours uniteParcours)
        {
            if (uniteParcours == TypeUniteParcours.Individu)
                return "Ind";
            else if (uniteParcours == TypeUniteParcours.Parcelle)
                return "Pu";
            else if (uniteParcours == TypeUniteParcours.SousBloc)
                return "sB";
            else if (uniteParcours == TypeUniteParcours.Bloc)
                return "B";
            else if (uniteParcours == TypeUniteParcours.Dispositif)
                return "Dis";
            else
                return uniteParcours.ToString();
        }

        public static string GetIdentifiantLong(TypeUniteParcours uniteParcours)
        {
            if (uniteParcours == TypeUniteParcours.Individu)
                return "Individu";
            else if (uniteParcours == TypeUniteParcours.Parcelle)
                return "Parcelle Unitaire";
            else if (uniteParcours == TypeUniteParcours.SousBloc)
                return "Sous Bloc";
            else if (uniteParcours == TypeUniteParcours.Bloc)
                return "Bloc";
            else if (uniteParcours == TypeUniteParcours.Dispositif)
                return "Dispositif";
            else
                return uniteParcours.ToString();
        }

        /// <summary>
        /// A null object gives an empty string and a Dispositif always gives its name, whatever
        /// withLabel says. Otherwise a Bloc numbered 3 gives "B 3" with the label and "3" without.
        /// </summary>
        public static string GetSymbole(ObjetMetier obj, bool withLabel)
        {
            if (obj == null)
                return "";

            Dispositif dispo = obj as Dispositif;
            if (dispo != null)
                return dispo.Nom;

            if (withLabel)
                return String.Format("{0} {1}", GetIdentifiant(obj.TypeUnite.Value), obj.Numero);
            else
                return obj.Numero.ToString();
        }
    }
}
