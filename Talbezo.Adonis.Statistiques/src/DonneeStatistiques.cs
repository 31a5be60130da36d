/*
 * Accumulates the measures of one group and derives its count, minimum, maximum, mean and sample
 * standard deviation when one of them is first read. AjouterMesure files each measure. Every
 * reading property calls remplirValeur. On its first call, remplirValeur turns each measure
 * without a state code into a double (booleans to 0 or 1, scale texts to their notation value,
 * dates and times to ticks) and keeps the state codes of the others. Later calls reuse those
 * values and only recompute the mean, so measures added after the first read are left out of the
 * values. FormatValue turns tick values back into short dates or times.
 */
using System;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Variables;
namespace Talbezo.Adonis.Statistiques
{
    /// <summary>
    /// Résultat statistique pour un traitement.
    /// </summary>
    public abstract class DonneeStatistiques
    {
        /// <summary>
        /// Stays null until the first remplirValeur call, and that null is what marks the values as
        /// not yet gathered.
        /// </summary>
        private IList<double> mValeurs;
        private IList<int> mCodeEtats;
        /// <summary>
        /// Summed once, during the single fill; the mean is derived from it.
        /// </summary>
        private double mSomme = 0.0;
        private Variable mVariable;

        public abstract string Trait { get; }

        protected IList<MesureVariable> mMesures = new List<MesureVariable>();
        /// <summary>
        /// Also holds measures whose value converts to null, which are counted by Effectif but
        /// absent from mValeurs.
        /// </summary>
        private IList<MesureVariable> mMesureSansCodeEtat  = new List<MesureVariable>();
        /// <summary>
        /// NaN stands for no value seen yet, so the first gathered value becomes both minimum and
        /// maximum.
        /// </summary>
        private double mValeurMin = double.NaN;
        private double mValeurMax = double.NaN;
        private double mMoyenne = double.NaN;
        /// <summary>
        /// NaN means not yet computed; Ecart stores its result here and returns it on later calls.
        /// </summary>
        private double mEcartType = double.NaN;



        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="DonneeStatistiques"/>.
        /// </summary>
        /// <param name="estQuantitative">T si la variable est quantitative, F sinon.</param>
        /// <param name="variable">la variable.</param>
        protected internal DonneeStatistiques(bool estQuantitative, Variable variable)
        {
            this.EstQuantitative = estQuantitative;
            this.mVariable = variable;
            if (mVariable != null)
            {
                // With no variable, EstBooleen keeps its default of false.
                this.EstBooleen = variable.TypeVariable == TypeVariable.Booleen;
            }
        }

        /// <summary>
        /// Les valeurs correspondantes aux différentes modalités des traitements.
        /// </summary>
        public IEnumerable<double> Valeurs
        {
            // Null until a statistic has been read.
            get { return mValeurs; }
        }

        /// <summary>
        /// Vrai si la variable est binaire. 
        /// </summary>
        public bool EstBooleen { get; private set; }

        /// <summary>
        /// Les codes états correspondant aux différentes modalités des traitements en cas de non-réalisation de la modalité.
        /// </summary>
        public IEnumerable<int> CodeEtat
        {
            get { return mCodeEtats; }
        }

		/// <summary>
		/// Echelle associee a la variable du traitement portant la donnee
		/// </summary>
        public EchelleNotation Echelle
        {
            get;
			set;
        }

        internal bool EstQuantitative { get; private set; }

        internal void AjouterMesure(MesureVariable mesure)
        {
            mMesures.Add(mesure);
            if (mesure.CodeEtat == null)
            {
                mMesureSansCodeEtat.Add(mesure);
            }
        }

        /// <summary>
        /// L'effectif du traitement (nombre de mesures sans code état associées au traitement).
        /// </summary>
        public int Effectif
        {
            get
            {
                // The count covers every measure without a state code, including one whose value
                // converted to null and so never reached Valeurs.
                this.remplirValeur();
                return mMesureSansCodeEtat.Count;
            }
        }

        /// <summary>
        /// L'écart type du traitement.
        /// </summary>
        public double Ecart
        {
            get
            {
                // Qualitative data returns NaN at once, without gathering the values.
                if (!this.EstQuantitative)
                {
                    return double.NaN;
                }

                this.remplirValeur();
                if (double.IsNaN(mMoyenne) || mValeurs == null)
                {
                    return double.NaN;
                }
                if (!double.IsNaN(mEcartType))
                {
                    return mEcartType;
                }
                double ret = 0;
                int cnt = mValeurs.Count;
                // With fewer than two values the n-1 divisor below would be zero or less, so no
                // spread is given.
                if (cnt < 2)
                {
                    return double.NaN;
                }

                // Sample standard deviation. Example: values 2 and 4 give a mean of 3, squared
                // gaps 1+1=2, 2/(2-1)=2, and a square root of about 1.414.
                foreach (double x in mValeurs)
                {
                    ret += Math.Pow(x - mMoyenne, 2);
                }
                ret = ret / (cnt - 1);
                mEcartType = Math.Sqrt(ret);
                // Dates and times are gathered as ticks of 100 ns. A day holds 864000000000 of
                // them and a minute 600000000, so the spread comes out in days or minutes, and it
                // is cached in that unit.
                if (mVariable != null && mVariable.TypeVariable == TypeVariable.Date)
                {
                    mEcartType = mEcartType / 864000000000.0;
                }
                else if (mVariable != null && mVariable.TypeVariable == TypeVariable.Heure)
                {
                    mEcartType = mEcartType / 600000000;
                }
                return mEcartType;
            }
        }

        /// <summary>
        /// La valeur minimale du traitement.
        /// </summary>
        public double Min
        {
            get
            {
                // Booleans pass this check even when the data is not quantitative.
                if (!this.EstQuantitative && !this.EstBooleen)
                {
                    return double.NaN;
                }

                this.remplirValeur();
                if (EstBooleen)
                {
                    // A boolean always reports 0 and 1 as its bounds, whatever values were
                    // measured.
                    return 0;
                }
                return mValeurMin;
            }
        }

        /// <summary>
        /// La valeur maximale du traitement.
        /// </summary>
        public double Max
        {
            get
            {
                if (!this.EstQuantitative && !this.EstBooleen)
                {
                    return double.NaN;
                }

                this.remplirValeur();
                if (EstBooleen)
                {
                    return 1.0;
                }
                return mValeurMax;
            }
        }
        public string MinStr
        {
            get
            {
                // Formatted through FormatValue, so NaN gives an empty string and dates or times
                // show as text.
                return this.FormatValue(this.Min);
            }
        }
        public string MaxStr
        {
            get
            {
                return this.FormatValue(this.Max);
            }
        }
        public string MoyStr
        {
            get
            {
                return this.FormatValue(this.Moy);
            }
        }

        /// <summary>
        /// La valeur moyenne du traitement.
        /// </summary>
        public double Moy
        {
            get
            {
                if (!this.EstQuantitative)
                {
                    return double.NaN;
                }

                this.remplirValeur();
                // NaN when no measure produced a value.
                return mMoyenne;
            }
        }


        /// <summary>
        /// Vrai si un histogramme peut être proposé pour la variable.
        /// </summary>
        public bool Histo
        {
            get
            {
                // A histogram is offered for numbers, for scale notations and for booleans.
                if (this.EstQuantitative || Echelle != null || this.EstBooleen)
                {
                    return true;
                }
                return false;
            }
        }




        private void remplirValeur()
        {
            // Déjà fait ?
            if (mValeurs == null)
            {
                mValeurs = new List<double>();

                // Sauvegarde des codes etats pour traiter les moyennes en %age
                mCodeEtats = new List<int>();

                // On récupère toutes les valeur des variables des traitements:
                // soit les données quantitatives soit une ou plusieurs valeur pour les données qualitatives.
                object valeur;
                double val;
                DateTime heure;
                foreach (MesureVariable mesure in mMesures)
                {
                    if (mesure.CodeEtat == null)
                    {
                        valeur = VariablesUtils.ValeurReelle(mesure);
                        // A boolean's true or false is turned into 1 or 0, so its mean is the
                        // share of true answers.
                        if (mesure.Variable.TypeVariable == TypeVariable.Booleen)
                        {
                            valeur = (bool)valeur ? 1 : 0;
                        }
                        else if (mesure.Variable.Echelle != null && valeur is string)
                        {
                            // A text that matches no notation gives null and is skipped below. The
                            // lookup uses this object's Echelle, not the measure's own scale.
                            valeur = this.getIndiceEchelle(valeur);
                        }
                        if (valeur != null)
                        {
                            val = 0;
                            if (valeur is DateTime)
                            {
                                heure = (DateTime)valeur;
                                // Dates are stored as ticks, so they sum and compare as numbers;
                                // FormatValue turns them back into a DateTime.
                                val = heure.Ticks;
                            }
                            else
                            {
                                val = Convert.ToDouble(valeur);
                            }
                            mValeurs.Add(val);
                            if (double.IsNaN(mValeurMax) || val > mValeurMax)
                            {
                                mValeurMax = val;
                            }
                            if (double.IsNaN(mValeurMin) || val < mValeurMin)
                            {
                                mValeurMin = val;
                            }
                            mSomme += val;
                        }
                    }
                    else
                    {
                        // A measure with a state code adds only its code, not a value.
                        mCodeEtats.Add(mesure.CodeEtat.Code);
                    }
                }
            }
            // This runs on every call, even once the values are cached, and the mean is recomputed
            // from the stored sum.
            if (mValeurs.Count == 0)
            {
                mMoyenne = double.NaN;
                return;
            }
            mMoyenne = mSomme / mValeurs.Count;
        }


        private int? getIndiceEchelle(object valeur)
        {
            if (this.Echelle != null && valeur is string)
            {
                foreach (Notation n in Echelle.Notations)
                {
                    // A notation matches on its text or on its value written as a string, in the
                    // current culture with case ignored, and the first match wins. Example: a
                    // notation with Texte "Bon" and Valeur 3 matches both "bon" and "3" and gives
                    // 3.
                    if (string.Compare(valeur.ToString(), n.Texte, System.StringComparison.CurrentCultureIgnoreCase) == 0 || string.Compare(valeur.ToString(), n.Valeur.ToString(), System.StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        return n.Valeur;
                    }
                }
            }
            return null;
        }

        internal string FormatValue(double valToFormat)
        {
            if (double.IsNaN(valToFormat))
            {
                return "";
            }
            // Plain numbers keep the current culture's default format.
            string s = valToFormat.ToString();
            if (mVariable != null)
            {
                if (mVariable.TypeVariable == TypeVariable.Date || mVariable.TypeVariable == TypeVariable.Heure)
                {
                    // The cast drops any fraction of a tick, for example in a mean of dates.
                    DateTime dt = new DateTime((long)valToFormat);
                    if (mVariable.TypeVariable == TypeVariable.Date)
                    {
                        s = dt.ToShortDateString();
                    }
                    else
                    {
                        s = dt.ToShortTimeString();
                    }
                }
            }
            return s;
        }
    }


    /// <summary>
    /// Résultat statistique pour un traitement.
    /// </summary>
    public class DonneeTraitementStatistiques : DonneeStatistiques
    {
        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="DonneeTraitementStatistiques"/>.
        /// </summary>
        /// <param name="estQuantitative">T si la variable est quantitative</param>
        /// <param name="variable">la variable</param>
        /// <param name="traitement">le traitement</param>
        internal DonneeTraitementStatistiques(bool estQuantitative, Variable variable, Traitement traitement)
            : base(estQuantitative, variable)
        {
            this.Traitement = traitement;
        }


        /// <summary>
        /// Le traitement.
        /// </summary>
        internal Traitement Traitement { get; private set; }

        public override string Trait
        {
            get
            {
                // The group is labelled with its treatment's name.
                return this.Traitement.Nom;
            }
        }
    }
}
