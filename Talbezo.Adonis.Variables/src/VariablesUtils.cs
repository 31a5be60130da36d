/*
 * Central dispatch between measures, variables and their type-specific adapters. Two static tables
 * drive it: one maps each concrete measure class to its TypeVariable, the other maps each
 * TypeVariable to one shared adapter instance. Measure-based methods look up the measure's exact
 * runtime type in the first table, then call the matching adapter from the second. Variable-based
 * methods, used for min/max, go straight through Variable.TypeVariable. A measure carrying a
 * CodeEtat is handled here rather than by an adapter: it is never comparable by value, is not
 * overwritten from the screen, and displays as its code, while comparisons convert mixed numeric,
 * date and time values to doubles.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using System.Globalization;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Variables
{
    public sealed class VariablesUtils
    {
        /// <summary>
        /// Each adapter is created once and shared by every caller and every measure of its type;
        /// the adapters shown keep no fields, so sharing carries no per-measure state.
        /// </summary>
        private static Dictionary<TypeVariable, IVariableAdapteur> mAdapteurs = new Dictionary<TypeVariable, IVariableAdapteur>()
                                                                        {
                                                                            {TypeVariable.Booleen, new VariableBooleanAdapter()},
                                                                            {TypeVariable.Entiere, new VariableEntiereAdapter()},
                                                                            {TypeVariable.Reel, new VariableReelAdapter()},
                                                                            {TypeVariable.Alphanumerique, new VariableChaineAdapter()},
                                                                            {TypeVariable.Heure, new VariableHeureAdapter()},
                                                                            {TypeVariable.Date, new VariableDateAdapter()}
                                                                        };

        /// <summary>
        /// Keys are exact classes looked up with GetType(), so a measure class missing here,
        /// including a subclass of a listed one, makes the indexer throw KeyNotFoundException in
        /// every method that reads this table.
        /// </summary>
        private static Dictionary<Type, TypeVariable> mMesureVariableType = new Dictionary<Type, TypeVariable>()
                                                                        {
                                                                            {typeof(MesureVariableBooleen), TypeVariable.Booleen},
                                                                            {typeof(MesureVariableEntiere), TypeVariable.Entiere},
                                                                            {typeof(MesureVariableReel), TypeVariable.Reel},
                                                                            {typeof(MesureVariableAlphanumerique), TypeVariable.Alphanumerique},
                                                                            {typeof(MesureVariableHeure), TypeVariable.Heure},
                                                                            {typeof(MesureVariableDate), TypeVariable.Date}
                                                                        };

        /// <summary>
        /// Retourne un VariableAdapteur en fonction du Variable passé en paramètre.
        /// </summary>
        /// <param name="typeVariable">TypeVariable.</param>
        /// <returns>IVariableAdapteur.</returns>
        public static IVariableAdapteur GetAdapteur(TypeVariable typeVariable)
        {
            // Returns null for a TypeVariable with no registered adapter, so callers must test the
            // result.
            if (mAdapteurs.ContainsKey(typeVariable))
            {
                return mAdapteurs[typeVariable];
            }
            return null;
        }

        /// <summary>
        /// Retourne la double valeur d'un objet Unité inconnue.
        /// </summary>
        /// <param name="valeur">Valeur.</param>
        /// <returns>Double valeur.</returns>
        public static double ConvertValeurToDouble(object valeur, TypeVariable typeVariable)
        {
            // Dates and times become doubles so they can be compared numerically. For Heure only
            // the time of day counts, in seconds: 14:30:00 gives 52200. For other DateTime values
            // the result is fractional days since DateTime.MinValue, so a value 36 hours after it
            // gives 1.5.
            if (valeur is DateTime)
            {
                try
                {
                    DateTime date = (DateTime)valeur;
                    if (typeVariable == TypeVariable.Heure)
                    {
                        return date.TimeOfDay.TotalSeconds;
                    }
                    else
                    {
                        TimeSpan ts = date - DateTime.MinValue;
                        return ts.TotalDays;
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    // An out-of-range error while converting falls back to 0.
                    return 0;
                }
            }
            else
            {
                try
                {
                    // Text is tried in the current culture first and then in the invariant
                    // culture, so "3.5" still gives 3.5 under a culture whose decimal separator is
                    // a comma. A null valeur gives 0, and a failure in the second attempt
                    // propagates.
                    return Convert.ToDouble(valeur, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    return Convert.ToDouble(valeur, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Retourne <c>true</c>> sim1 et m2 sont de types comparables.
        /// </summary>
        /// <param name="m1">Mesure.</param>
        /// <param name="m2">Mesure.</param>
        /// <returns>Résultat du test.</returns>
        public static bool EstComparable(MesureVariable m1, MesureVariable m2)
        {
            // A measure with a state code has no comparable value, so one coded measure is enough
            // to make the pair incomparable.
            if(m1.CodeEtat != null || m2.CodeEtat != null)
            {
                return false;
            }
            return EstComparable(mMesureVariableType[m1.GetType()], mMesureVariableType[m2.GetType()]);
        }

        /// <summary>
        /// Retourne <c>true</c>> si v1 et v2 sont de types comparables.
        /// </summary>
        /// <param name="v1">Variable.</param>
        /// <param name="v2">Variable.</param>
        /// <returns>Résultat du test.</returns>
        public static bool EstComparable(Variable v1, Variable v2)
        {
            return EstComparable(v1.TypeVariable, v2.TypeVariable);
        }

        /// <summary>
        /// Retourne <c>true</c>> si v1 et v2 sont de types comparables.
        /// </summary>
        /// <param name="typev1">TypeVariable.</param>
        /// <param name="typev2">TypeVariable.</param>
        /// <returns>Résultat du test.</returns>
        public static bool EstComparable(TypeVariable typev1, TypeVariable typev2)
        {
            // Types match when identical, and Entiere and Reel count as one numeric family:
            // Entiere with Reel gives true, Date with Heure gives false.
            return typev1==typev2 ||
                   (typev1 == TypeVariable.Entiere || typev1 == TypeVariable.Reel) && (typev2 == TypeVariable.Entiere || typev2 == TypeVariable.Reel);
        }

        /// <summary>
        /// Private constructor: the class only holds static members.
        /// </summary>
        private VariablesUtils()
        {
        }

        /// <summary>
        /// Orders two measures, returning int.MinValue as a "cannot compare" result instead of a
        /// sign, so callers must test for it before reading the sign. With checkCodeEtat set and
        /// both measures coded, their codes decide the order. If only one is coded, EstComparable
        /// is false and int.MinValue results. Every exception, such as one from a null value
        /// returned by ValeurReelle, is swallowed and also gives int.MinValue.
        /// </summary>
        public static int Compare(MesureVariable m1, MesureVariable m2, bool checkCodeEtat)
        {
            try
            {
                if (checkCodeEtat)
                {
                    if (m1.CodeEtat != null && m2.CodeEtat != null)
                    {
                        return m1.CodeEtat.Code.CompareTo(m2.CodeEtat.Code);
                    }
                }
                if (EstComparable(m1, m2))
                {
                    TypeVariable typev1 = mMesureVariableType[m1.GetType()];
                    TypeVariable typev2 = mMesureVariableType[m2.GetType()];
                    // Both adapters must be registered; otherwise the method falls through to
                    // int.MinValue.
                    if (mAdapteurs.ContainsKey(typev1) && mAdapteurs.ContainsKey(typev2))
                    {
                        object v1 = mAdapteurs[typev1].ValeurReelle(m1);
                        object v2 = mAdapteurs[typev2].ValeurReelle(m2);
                        // Values of the same runtime type that implement IComparable, such as two
                        // ints or two DateTime values, compare directly.
                        if (v1.GetType() == v2.GetType())
                        {
                            IComparable cv1 = v1 as IComparable;
                            IComparable cv2 = v2 as IComparable;

                            if (cv1 != null && cv2 != null)
                            {
                                return cv1.CompareTo(cv2);
                            }
                        }
                        if (v1 is string || v2 is string)
                        {
                            return string.Compare(v1.ToString(), v2.ToString(), StringComparison.Ordinal);
                        }
                        // Mixed numeric types are compared as doubles: an int 5 against a double
                        // 5.5 becomes 5.0 against 5.5 and gives -1.
                        double dv1 = ConvertValeurToDouble(v1, typev1);
                        double dv2 = ConvertValeurToDouble(v2, typev1);
                        return dv1.CompareTo(dv2);
                    }
                }
            }
            catch
            {
            }
            return int.MinValue;
        }

        #region METHODES PUBLIQUE

        /// <summary>
        /// Vérifie si la Mesure est initialisée ou non.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <returns><c>true</c> si la mesure est vide.</returns>
        public static bool MesureVide(MesureVariable mesure)
        {
            // A type without an adapter counts as empty.
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];
            return !mAdapteurs.ContainsKey(typeVariable) || mAdapteurs[typeVariable].MesureVide(mesure);
        }

        /// <summary>
        /// Initialise la mesure.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        public static void ViderMesure(MesureVariable mesure)
        {
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];
            if (mAdapteurs.ContainsKey(typeVariable))
            {
                mAdapteurs[typeVariable].ViderMesure(mesure);
            }
        }

        /// <summary>
        /// Créer une instance valide de mesureVariable.
        /// </summary>
        /// <param name="variable">Variable.</param>
        /// <returns>Mesure.</returns>
        public static MesureVariable CreerMesureVariable(Variable variable)
        {
            // Returns null when the Variable's type has no adapter; otherwise the Variable is
            // assigned again after the adapter builds the measure.
            MesureVariable mesureVariable=null;

            if (mAdapteurs.ContainsKey(variable.TypeVariable))
            {
                mesureVariable = mAdapteurs[variable.TypeVariable].CreerMesureVariable(variable);
                mesureVariable.Variable = variable;
            }

            return mesureVariable;
        }

        /// <summary>
        /// Met à jour un contrôle IHM pour qu'il reflete une mesure.
        /// </summary>
        /// <param name="controleIhm">IHM.</param>
        /// <param name="mesure">Mesure.</param>
        public static void MettreAjourControle(Control controleIhm, MesureVariable mesure)
        {
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];

            // A null control is ignored rather than passed to the adapter.
            if (controleIhm != null && mAdapteurs.ContainsKey(typeVariable))
            {
                mAdapteurs[typeVariable].MettreAjourControle(controleIhm, mesure);
            }
        }

        /// <summary>
        /// Met à jour une mesure depuis une IHM.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <param name="controleIhm">IHM.</param>
        public static void MettreAjourMesureVariable(MesureVariable mesure, Control controleIhm)
        {
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];

            if (controleIhm != null && mAdapteurs.ContainsKey(typeVariable))
            {
                try
                {
                    // Coded measures are not overwritten from the screen. Any adapter exception,
                    // such as a parse failure on non-numeric input, is shown in a warning box
                    // instead of propagating.
                    if (mesure.CodeEtat == null)
                    {
                        mAdapteurs[typeVariable].MettreAjourMesureVariable(mesure, controleIhm);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erreur lors de la mise à jour:\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                }
                // Horodatage gets the current time whenever a control was given and the type has
                // an adapter, even when the measure is coded or the update failed.
                mesure.Horodatage = DateTime.Now;
            }
        }

        /// <summary>
        /// Créer un contrôle IHM pour une mesure.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <returns>IHM.</returns>
        public static Control CreerIhm(MesureVariable mesure)
        {
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];
            if (mAdapteurs.ContainsKey(typeVariable))
            {
                return mAdapteurs[typeVariable].CreerIhm(mesure);
            }
            return null;
        }

        /// <summary>
        /// Retourne la valeur saisie dans un contrôle IHM.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <param name="controlSaisie">Contrôle.</param>
        /// <returns>Valeur.</returns>
        public static object ValeurSaisie(MesureVariable mesure, Control controlSaisie)
        {
            // The measure only selects the adapter; the value is read from the control alone.
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];

            if (controlSaisie != null && mAdapteurs.ContainsKey(typeVariable))
            {
                return mAdapteurs[typeVariable].ValeurSaisie(controlSaisie);
            }
            return null;
        }

        /// <summary>
        /// Met à jour un contrôle IHM.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <param name="controlSaisie">Contrôle.</param>
        /// <param name="value">Valeur.</param>
        public static void MettreAjourControle(MesureVariable mesure, Control controlSaisie, object value)
        {
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];

            if (controlSaisie != null && mAdapteurs.ContainsKey(typeVariable))
            {
                mAdapteurs[typeVariable].MettreAjourControle(controlSaisie, value);
            }
        }

        /// <summary>Retourne ValeurReelle(mesure) en chaine de caractères.</summary>
        public static string ValeurMesure(MesureVariable mesure)
        {
            // A coded measure displays as its code in invariant-culture text, ahead of the
            // adapter's value.
            if (mesure.CodeEtat != null)
            {
                return mesure.CodeEtat.Code.ToString(CultureInfo.InvariantCulture);
            }
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];
            if (mAdapteurs.ContainsKey(typeVariable))
            {
                return mAdapteurs[typeVariable].ValeurMesure(mesure);
            }
            return null;
        }

        /// <summary>
        /// Vérifie si la valeur a changé entre la mesure et le contrôleIhm.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <param name="controlSaisie">Contrôle IHM.</param>
        /// <returns><c>true</c> si la valeur a changé, <c>false</c> sinon.</returns>
        public static bool ValeurChange(MesureVariable mesure, Control controlSaisie)
        {
            // The real value is read before the CodeEtat test. For a coded measure the result is
            // true only when that value is non-null and its text differs from the code's text:
            // code 3 with value 3 gives "3" against "3" and so false. The control is not read in
            // that case.
            object value = VariablesUtils.ValeurReelle(mesure);
            if (mesure.CodeEtat != null)
            {
                string valueEtat = mesure.CodeEtat.Code.ToString(CultureInfo.InvariantCulture);
                return value != null && !valueEtat.Equals(value.ToString());
            }
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];
            return mAdapteurs.ContainsKey(typeVariable) && mAdapteurs[typeVariable].ValeurChange(mesure, controlSaisie);
        }

        /// <summary>
        /// Reads the table directly, with no fallback value.
        /// </summary>
        public static TypeVariable TypeMesure(MesureVariable mesure)
        {
            return mMesureVariableType[mesure.GetType()];
        }

        /// <summary>
        /// Retourne la valeur de la mesure.
        /// </summary>
        /// <param name="mesure">Mesure.</param>
        /// <returns>Valeur.</returns>
        public static object ValeurReelle(MesureVariable mesure)
        {
            TypeVariable typeVariable = mMesureVariableType[mesure.GetType()];
            if (mAdapteurs.ContainsKey(typeVariable))
            {
                return mAdapteurs[typeVariable].ValeurReelle(mesure);
            }
            return null;
        }

        /// <summary>
        /// Builds a display label: the name followed by "(G)" when the variable is itself a
        /// VariableGeneratrice, "(g)" when it has one, "(Gg)" when both hold, and nothing
        /// otherwise. A Variable named Temp that has a generator gives "Temp(g)", and a null
        /// variable gives "".
        /// </summary>
        public static string Symbol(Variable variable)
        {
            if (variable == null)
            {
                return "";
            }

            string mark = "";
            if (variable is VariableGeneratrice)
            {
                mark = "G";
            }
            if (variable.VariableGeneratrice != null)
            {
                mark += "g";
            }
            if (!string.IsNullOrEmpty(mark))
            {
                mark = "(" + mark + ")";
            }
            return variable.Nom + mark;
        }

        /// <summary>
        /// Créer un contrôle IHM pour un minmax.
        /// </summary>
        /// <param name="variable">Variable.</param>
        /// <param name="minmax">MinMax.</param>
        /// <returns>IHM.</returns>
        public static Control CreerIhm(Variable variable, MinMax minmax)
        {
            // Min/max methods pick the adapter from Variable.TypeVariable; for a type without an
            // adapter they return null or do nothing.
            if (mAdapteurs.ContainsKey(variable.TypeVariable))
            {
                return mAdapteurs[variable.TypeVariable].CreerIhm(minmax);
            }
            return null;
        }

        /// <summary>
        /// Créer un contrôle IHM pour le code état des figures ou des passages.
        /// </summary>
        /// <returns></returns>
        public static Control CreerIhmCodeEtat()
        {
            // The combo lists the state codes from ModelMetierDao.Instance, showing Intitule and
            // yielding Code as its selected value.
            ComboBox comboCodesEtat = new ComboBox();
            comboCodesEtat.Name = "codesCombo";
            comboCodesEtat.DataSource = ModelMetierDao.Instance.CodeEtats;
            comboCodesEtat.DisplayMember = "Intitule";
            comboCodesEtat.ValueMember = "Code";

            return comboCodesEtat;
        }

        /// <summary>
        /// Créer un minmax.
        /// </summary>
        /// <param name="variable">Variable.</param>
        /// <returns>MinMax.</returns>
        public static MinMax CreerMinMax(Variable variable)
        {
            MinMax minmax=null;

            // Returns null when the type has no adapter or when the adapter creates no min/max.
            if (mAdapteurs.ContainsKey(variable.TypeVariable))
            {
                minmax = mAdapteurs[variable.TypeVariable].CreerMinMax();
            }
            return minmax;
        }

        /// <summary>
        /// Met à jour un contrôle IHM pour qu'il reflete un minmax.
        /// </summary>
        /// <param name="controleMin">IHM min.</param>
        /// <param name="controlMax">IHM max.</param>
        /// <param name="variable">Variable.</param>
        /// <param name="minmax">MinMax.</param>
        public static void MettreAjourControle(Control controleMin, Control controlMax, Variable variable, MinMax minmax)
        {
            if (mAdapteurs.ContainsKey(variable.TypeVariable))
            {
                mAdapteurs[variable.TypeVariable].MettreAjourControle(controleMin, controlMax, minmax);
            }
        }

        /// <summary>
        /// Met à jour un minmax.
        /// </summary>
        /// <param name="minmax">MinMax.</param>
        /// <param name="variable">Variable.</param>
        /// <param name="controleMin">IHM min.</param>
        /// <param name="controlMax">IHM max.</param>
        public static void MettreAjourMinMax(MinMax minmax, Variable variable, Control controleMin, Control controlMax)
        {
            if (mAdapteurs.ContainsKey(variable.TypeVariable))
            {
                mAdapteurs[variable.TypeVariable].MettreAjourMinMax(minmax, controleMin, controlMax);
            }
        }

        /// <summary>
        /// Retourne la valeur saisie dans un contrôle Ihm.
        /// </summary>
        /// <param name="variable">Variable.</param>
        /// <param name="control">Contrôle.</param>
        /// <returns>Valeur.</returns>
        public static object ValeurMinMax(Variable variable, Control control)
        {
            if (mAdapteurs.ContainsKey(variable.TypeVariable))
            {
                return mAdapteurs[variable.TypeVariable].ValeurMinMax(control);
            }
            return null;
        }
        #endregion
    }
}
