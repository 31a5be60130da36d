/*
 * Builds identifiers, generated names and index labels for measures created by a generator
 * variable, by following each measure's MesureGeneratrice link upward. CalculeIdGeneratrice and
 * EstGenereePar recurse along that chain, while CalculeNomGenere joins the generator's generated
 * name with a label from CalculeIndiceGeneratrice.
 */
using System;
using System.Globalization;
using Talbezo.Adonis.ModeleMetier;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Variables
{
    public sealed class VariableGeneratriceUtils
    {
        /// <summary>
        /// The private constructor blocks instantiation, so every member is used statically.
        /// </summary>
        private VariableGeneratriceUtils()
        {
        }

        public static String CalculeIdGeneratrice(MesureVariable mesure)
        {
            if (mesure == null || mesure.MesureGeneratrice == null) return "";
            MesureVariable mesureGeneratrice = mesure.MesureGeneratrice;
            // The prefix comes from the ancestors first, then this level is appended. Example:
            // measure M with index 2, whose generator G has name "P" and no generator of its own,
            // gives "" + ":" + "P" + "2" = ":P2".
            return CalculeIdGeneratrice(mesureGeneratrice) + ":" + mesureGeneratrice.Variable.Nom + mesure.IndiceGeneratrice;
        }
        public static bool EstGenereePar(MesureVariable mesureGeneratrice, MesureVariable mesureGeneree)
        {
            if (mesureGeneratrice == null || mesureGeneree == null || mesureGeneree.MesureGeneratrice == null) return false;
            if (mesureGeneree.MesureGeneratrice == mesureGeneratrice) return true;
            // Climbs past the direct generator, so indirect ancestors also count as generators.
            return EstGenereePar(mesureGeneratrice, mesureGeneree.MesureGeneratrice);
        }

        public static String CalculeNomGenere(MesureVariable mesure, bool avecIndice)
        {
            if (mesure == null || mesure.MesureGeneratrice == null) return "";
            VariableGeneratrice variableGeneratrice = mesure.MesureGeneratrice.Variable as VariableGeneratrice;
            String nom = CalculeNomGenere(variableGeneratrice);
            if (!avecIndice) return nom;
            return nom + CalculeIndiceGeneratrice(mesure.MesureGeneratrice, mesure.IndiceGeneratrice);
        }

        public static String CalculeIndiceGeneratrice(MesureVariable mesure, int indice)
        {
            return CalculeIndiceGeneratrice(mesure.Variable as VariableGeneratrice, indice);
        }
        public static string CalculeIndiceGeneratrice(VariableGeneratrice currentGeneratrice, int indice)
        {
            // For alphabetical extension, index 1 gives "A" and 3 gives "C". An index of 0 or
            // less, or a null generator, falls through to the number.
            if (currentGeneratrice != null && indice > 0 && ((currentGeneratrice.Extension == TypeExtensionVariableGeneree.Alphabetique))) return Convert.ToChar(Convert.ToInt32('A') + (indice-1)).ToString();
            return indice.ToString(CultureInfo.CurrentCulture);
        }

        public static String CalculeNomGenere(VariableGeneratrice vargen)
        {
            String nom = vargen.NomGenere;
            // An empty generated name, or one equal to the short name, becomes the short name plus
            // "g", so "Arb" gives "Arbg".
            if (string.IsNullOrEmpty(nom) || nom.Equals(vargen.NomCourt, System.StringComparison.Ordinal))
            {
                nom = vargen.NomCourt + "g";
            }
            return nom;
        }
    }
}
