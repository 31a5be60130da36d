/*
 * Base adapter for date-like variables: it builds the input control for a measure, moves values
 * between the measure and the control, compares them, and handles min/max bounds. A variable whose
 * Format is "quantieme" gets a NumericUpDown holding a day of the current year. Any other variable
 * gets a DateTimePicker. Subclasses supply how a value is stored and read (ValeurReelle,
 * MettreAJourMesure), how a date is normalized (ConvertDate), the display format (GetFormat) and
 * IsDate, which enables day stepping with the arrow keys. Dates read from a control go through
 * ConvertDate before they are stored, and stored dates go through it before a picker or day
 * counter shows them.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talbezo.Adonis.Variables
{
    internal abstract class VariableAbstractDateHeureAdapter : IVariableAdapteur
    {
        public bool MesureVide(MesureVariable mesure)
        {
            DateTime valeur = this.GetValeurMesure(mesure);
            // An empty measure is one whose value is default(DateTime), which is the same as
            // DateTime.MinValue.
            if (valeur == default(DateTime))
            {
                return true;
            }
            return false;
        }

        public void MettreAjourControle(System.Windows.Forms.Control controleIhm, MesureVariable mesure)
        {
            DateTime valeur = this.GetValeurMesure(mesure);
            // An empty measure leaves the control as built, so CreerIhm's default value (today for
            // the day counter) remains.
            if (valeur != DateTime.MinValue)
            {
                DateTimePicker dateTimeControl = controleIhm as DateTimePicker;
                if (dateTimeControl != null)
                {
                    dateTimeControl.Value = this.ConvertDate(valeur);
                } else
                {
                    NumericUpDown numericControl = controleIhm as NumericUpDown;
                    if (numericControl != null)
                    {
                        // The day is capped at the control's Maximum. Example: 31 Dec of a leap
                        // year gives day 366, but in a non-leap current year the Maximum is 365,
                        // so 365 is shown.
                        numericControl.Value = Math.Min(numericControl.Maximum, (decimal)this.ConvertDate(valeur).DayOfYear);
                    }
                }
            }
        }

        public void MettreAjourMesureVariable(MesureVariable mesure, System.Windows.Forms.Control controleIhm)
        {
            DateTimePicker dateControl = controleIhm as DateTimePicker;
            if (dateControl != null)
            {
                this.MettreAJourMesure(mesure, this.ConvertDate(dateControl.Value));
            } else
            {
                NumericUpDown numericControl = controleIhm as NumericUpDown;
                if (numericControl != null)
                {
                    double valeur = (double)numericControl.Value;
                    var debAnneeEnCours = new DateTime(DateTime.Now.Year, 1, 1);
                    // The day number counts from 1 January of the current year. Example: 60 gives
                    // 1 March in a non-leap year and 29 February in a leap year.
                    var dateDateSaisi = debAnneeEnCours.AddDays(valeur - 1);
                    this.MettreAJourMesure(mesure, this.ConvertDate(dateDateSaisi));
                }
            }
        }

        public System.Windows.Forms.Control CreerIhm(MesureVariable mesure)
        {
            if (mesure.Variable.Format != null && mesure.Variable.Format.Equals("quantieme"))
            {
                NumericUpDown quantiemeControl = new NumericUpDown();
                DateTime minValue = new DateTime(DateTime.Now.Year, 1, 1);
                DateTime maxValue = new DateTime(DateTime.Now.Year, 12, 31);
                // The bounds are 1 and the last day of the current year, so 365 or 366.
                quantiemeControl.Minimum = (decimal)minValue.DayOfYear;
                quantiemeControl.Maximum = (decimal)maxValue.DayOfYear;
                quantiemeControl.Value = (decimal)DateTime.Now.DayOfYear;
                // A non-empty measure then replaces the default of today.
                this.MettreAjourControle(quantiemeControl, mesure);
                return quantiemeControl;
            } else
            {
                DateTimePicker dateTypePicker = new DateTimePicker();
                dateTypePicker.Format = DateTimePickerFormat.Custom;

                dateTypePicker.ShowUpDown = true;

                // A Format set on the variable takes precedence over the subclass format for the
                // picker only; ValeurMesure always formats with GetFormat.
                string format = mesure.Variable.Format;
                if (String.IsNullOrEmpty(format))
                {
                    format = this.GetFormat();
                }
                dateTypePicker.CustomFormat = format;
                dateTypePicker.Size = new System.Drawing.Size(200, 35);
                this.MettreAjourControle(dateTypePicker, mesure);
                
                dateTypePicker.KeyDown += (source, keyEvt) =>
                    {
                        // Setting Handled stops the picker from processing the keys that
                        // handleKeyEvent takes over.
                        keyEvt.Handled = this.handleKeyEvent(keyEvt.KeyCode, dateTypePicker);
                    };
                return dateTypePicker;
            }
        }

        private bool handleKeyEvent(Keys key, DateTimePicker dateTypePicker)
        {
            bool handled = false;
            // Left and Right are always swallowed, so the user cannot move between date fields
            // with them.
            if (key == Keys.Left || key == Keys.Right)
            {
                handled = true;
            }
            else if (this.IsDate)
            {
                DateTime? flecheSaisie = null; ;
                if (key == Keys.Up || key == Keys.Down)
                {
                    // Up and Down step the whole date by one day, so a month or year boundary
                    // rolls over, e.g. 31 Jan plus one day gives 1 Feb.
                    handled = true;
                    flecheSaisie = dateTypePicker.Value;
                    if (key == Keys.Up)
                    {
                        flecheSaisie = flecheSaisie + TimeSpan.FromDays(1);

                    }
                    else
                    {
                        flecheSaisie = flecheSaisie - TimeSpan.FromDays(1);
                    }
                }
                else if (key == Keys.Delete || key == Keys.Back)
                {
                    // Delete and Back reset the picker to now, but handled stays false, so the key
                    // still reaches the picker.
                    flecheSaisie = DateTime.Now;
                }
                if( flecheSaisie.HasValue)
                {
                    dateTypePicker.Value = (DateTime)flecheSaisie;
                }


            }
            return handled;
        }

        public object ValeurSaisie(Control controlSaisie)
        {
            NumericUpDown numericControl = controlSaisie as NumericUpDown;
            // The day counter is turned back into a date of the current year, as in
            // MettreAjourMesureVariable.
            if (numericControl != null)
            {
                double valeur = (double)numericControl.Value;
                var debAnneeEnCours = new DateTime(DateTime.Now.Year, 1, 1);
                var dateSaisi = debAnneeEnCours.AddDays(valeur - 1);
                return this.ConvertDate(dateSaisi);
            }
            DateTimePicker dateControl = controlSaisie as DateTimePicker;
            return this.ConvertDate(dateControl.Value);
        }

        public void MettreAjourControle(Control controlSaisie, object value)
        {
            NumericUpDown numericControl = controlSaisie as NumericUpDown;
            if (numericControl != null)
            {
                // A null value falls back to today, as its day of year for the counter and as now
                // for the picker; for the counter only an int is applied, and any other type
                // leaves it unchanged.
                if (value == null)
                {
                    value = DateTime.Now.DayOfYear;
                }
                if (value is int)
                {
                    numericControl.Value = (int)value;
                    return;
                }
            }
            else
            {
                DateTimePicker dateControl = controlSaisie as DateTimePicker;
                if (value == null)
                {
                    value = DateTime.Now;
                }
                if (value is DateTime)
                {
                    // A DateTime is applied as given, without ConvertDate.
                    dateControl.Value = (DateTime)value;
                    return;
                }
                string strValeur = value as string;
                if (!String.IsNullOrEmpty(strValeur))
                {
                    strValeur = strValeur.Trim(new char[] { ' ', '\t', '\n', '\r' });
                    try
                    {
                        // A string is first parsed leniently in the UI culture, then exactly
                        // against the picker's CustomFormat; if both fail the picker keeps its
                        // value.
                        dateControl.Value = DateTime.Parse(strValeur, CultureInfo.CurrentUICulture);
                    }
                    catch (FormatException)
                    {
                        try
                        {
                            dateControl.Value = DateTime.ParseExact(strValeur, dateControl.CustomFormat, CultureInfo.CurrentUICulture);
                        }
                        catch (FormatException)
                        {
                        }
                    }
                }
            }
        }

        public string ValeurMesure(MesureVariable mesure)
        {
            return convertValeurMesureToString((DateTime)ValeurReelle(mesure), mesure.Variable);
        }
        private string convertValeurMesureToString(DateTime dateToConvert, Variable variable)
        {
            Boolean estQuantieme = false;
            if (variable != null && variable.Format != null)
            {
                estQuantieme = variable.Format.Equals("quantieme");
            }
            if (estQuantieme)
            {
                // For a day-of-year variable the text is only the day number, e.g. "45" for 14
                // February.
                return dateToConvert.DayOfYear.ToString();
            } else
            {
                return dateToConvert.ToString(this.GetFormat(), CultureInfo.CurrentCulture);
            }

        }

        public bool ValeurChange(MesureVariable mesure, Control controlSaisie)
        {
            object saisie = this.ValeurSaisie(controlSaisie);
            object valueMesure = this.ValeurMesure(mesure);
            // This is a reference comparison between the boxed input and the string, so it only
            // catches both being the same object; the real check is below.
            bool sameValue = saisie == valueMesure;
            if (!sameValue && valueMesure != null && saisie != null)
            {
                if (saisie is DateTime)
                {
                    // The input is rendered as text the same way as the measure, so the two are
                    // compared at display precision: parts of the date that the format does not
                    // show are ignored.
                    saisie = convertValeurMesureToString((DateTime)saisie, mesure.Variable);
                }
                sameValue = saisie.Equals(valueMesure.ToString());
            }
            // Returns true when the input differs from the stored measure.
            return !sameValue;
        }

        public MinMax CreerMinMax()
        {
            MinMaxDate minmax = new MinMaxDate();
            // DateTime.MinValue marks a bound as not set; MettreAjourControle below skips such
            // bounds.
            minmax.MinDate = default(DateTime);
            minmax.MaxDate = default(DateTime);
            return minmax;
        }

        public void MettreAjourControle(Control controleMin, Control controleMax, MinMax minmax)
        {
            DateTimePicker dateTimeMinControl = controleMin as DateTimePicker;
            DateTimePicker dateTimeMaxControl = controleMax as DateTimePicker;
            MinMaxDate dateTimeMinMax = minmax as MinMaxDate;
            DateTime dateTimeMin = dateTimeMinMax.MinDate;
            DateTime dateTimeMax = dateTimeMinMax.MaxDate;
            // An unset bound leaves its picker at its current value.
            if (dateTimeMin != DateTime.MinValue)
            {
                dateTimeMinControl.Value = dateTimeMin;
            }
            if (dateTimeMax != DateTime.MinValue)
            {
                dateTimeMaxControl.Value = dateTimeMax;
            }
        }

        public void MettreAjourMinMax(MinMax minmax, Control controleMin, Control controleMax)
        {
            DateTimePicker dateTimeMinControl = controleMin as DateTimePicker;
            DateTimePicker dateTimeMaxControl = controleMax as DateTimePicker;
            MinMaxDate dateTimeMinMax = minmax as MinMaxDate;
            // Picker values are copied as they are, without ConvertDate, so a bound left untouched
            // takes the picker's value and is no longer unset.
            dateTimeMinMax.MinDate = dateTimeMinControl.Value;
            dateTimeMinMax.MaxDate = dateTimeMaxControl.Value;
        }

        public Control CreerIhm(MinMax minmax)
        {
            // Bound pickers use the subclass format and, unlike measure pickers, neither the
            // up-down style nor the key handling.
            return new DateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = this.GetFormat() };
        }

        public object ValeurMinMax(Control control)
        {
            DateTimePicker dateTimeControl = control as DateTimePicker;
            return dateTimeControl.Value;
        }

        public object ValeurMin(MinMax minmax)
        {
            return (minmax as MinMaxDate).MinDate;
        }

        public object ValeurMax(MinMax minmax)
        {
            return (minmax as MinMaxDate).MaxDate;
        }

        private DateTime GetValeurMesure(MesureVariable mesure)
        {
            // Every read of a measure goes through ValeurReelle, which must return a boxed
            // DateTime for the cast to work.
            return (DateTime)this.ValeurReelle(mesure);
        }

        #region abstract condif pour heure et date

        public abstract void ViderMesure(MesureVariable mesure);

        public abstract MesureVariable CreerMesureVariable(Variable variable);

        public abstract object ValeurReelle(MesureVariable mesure);

        protected abstract void MettreAJourMesure(MesureVariable mesure, DateTime valeur);

        /// <summary>
        /// When true, Up/Down step the picker by a day and Delete/Back reset it to now.
        /// </summary>
        public abstract bool IsDate { get; }


        /// <summary>
        /// Convert la date suivant le type
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        protected abstract DateTime ConvertDate(DateTime date);

        /// <summary>
        /// Retourne le format d'affichage
        /// </summary>
        /// <returns></returns>
        protected abstract String GetFormat();

        #endregion 
    }
}
