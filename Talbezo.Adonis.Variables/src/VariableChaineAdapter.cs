/*
 * Connects text measures (MesureVariableAlphanumerique) to WinForms input controls. The kind of
 * control depends on whether the measure's Variable has a Listevaleur. With a list, an
 * AutoCompleteTextBox seeded with the list's values is used; without one, a plain TextBox is used.
 * CreerIhm builds the control and fills it through MettreAjourControle, and
 * MettreAjourMesureVariable later reads it back, so the create, display and read paths all make
 * the same Listevaleur test to find the control kind they expect. An empty string marks an empty
 * measure, and every min/max member returns null or does nothing for text values.
 */
using System;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using System.Windows.Forms;
using System.Globalization;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Variables
{
    class VariableChaineAdapter : IVariableAdapteur
    {


        #region IVariableAdapteur Membres

        /// <summary>
        /// Anything that is not a text measure counts as empty. A text measure is empty when its
        /// Valeur is null or "", so the "" written by ViderMesure reads back as empty.
        /// </summary>
        public bool MesureVide(MesureVariable mesure)
        {
            MesureVariableAlphanumerique mesureAlpha = mesure as MesureVariableAlphanumerique;
            if (mesureAlpha == null)
            {
                return true;
            }
            return  string.IsNullOrEmpty(mesureAlpha.Valeur);
        }

        public void ViderMesure(MesureVariable mesure)
        {
            MesureVariableAlphanumerique mesureAlpha = mesure as MesureVariableAlphanumerique;
            if (mesureAlpha != null)
            {
                mesureAlpha.Valeur = "";
            }
        }

        /// <summary>
        /// Picks the control kind from Listevaleur exactly as CreerIhm does; a control or measure
        /// of the wrong type is left untouched without error.
        /// </summary>
        public void MettreAjourControle(Control controleIhm, MesureVariable mesure)
        {
            MesureVariableAlphanumerique mesureVariableAlpha = mesure as MesureVariableAlphanumerique;
            if (mesure.Variable.Listevaleur != null)
            {
                
                AutoCompleteTextBox autoCompletion = controleIhm as AutoCompleteTextBox;
                if (autoCompletion != null && mesureVariableAlpha != null)
                {
                    autoCompletion.setText(mesureVariableAlpha.Valeur);
                }
            }
            else
            {
                TextBox montexOnglet = controleIhm as TextBox;
                if (montexOnglet != null && mesureVariableAlpha != null)
                {
                    montexOnglet.Text = mesureVariableAlpha.Valeur;
                }
            }
        }

        /// <summary>
        /// Copies the control's text into the measure. For the auto-complete control, values the
        /// control holds beyond the stored list are also added to the Variable's Listevaleur, which
        /// every measure of that Variable shares, so controls later built by CreerIhm offer them
        /// too.
        /// </summary>
        public void MettreAjourMesureVariable(MesureVariable variable, Control controleIhm)
        {
            MesureVariableAlphanumerique mesureVariableAlpha = variable as MesureVariableAlphanumerique;
            if (variable.Variable.Listevaleur != null)
            {
                AutoCompleteTextBox montexOnglet = controleIhm as AutoCompleteTextBox;
                if (montexOnglet != null && mesureVariableAlpha != null)
                {
                    mesureVariableAlpha.Valeur = montexOnglet.getText();
                    String[] items = montexOnglet.GetItems();
                    // Only a larger item count triggers the merge: with 3 stored values and 4
                    // items in the control, each item missing from the list is appended, while
                    // equal counts add nothing even if the items differ. Contains keeps duplicates
                    // out.
                    if (items.Length > mesureVariableAlpha.Variable.Listevaleur.Valeurs.Count)
                    {
                        // we have to save the new items
                        foreach (string item in items)
                        {
                            if (!mesureVariableAlpha.Variable.Listevaleur.Valeurs.Contains(item))
                            {
                                mesureVariableAlpha.Variable.Listevaleur.Valeurs.Add(item);
                            }
                        }
                    }
                }
            }
            else
            {
                TextBox montexOnglet = controleIhm as TextBox;
                if (montexOnglet != null && mesureVariableAlpha != null)
                {
                    mesureVariableAlpha.Valeur = montexOnglet.Text;
                }
            }
        }

        public MesureVariable CreerMesureVariable(Variable variable)
        {
            MesureVariableAlphanumerique mesureVariableAlpha = new MesureVariableAlphanumerique();
            mesureVariableAlpha.Variable = variable;
            return mesureVariableAlpha;
        }

        /// <summary>
        /// Builds the control chosen by the Listevaleur test, applies any length limit and fills it
        /// from the measure before returning it.
        /// </summary>
        public Control CreerIhm(MesureVariable mesure)
        {
            if (mesure.Variable.Listevaleur != null)
            {
                AutoCompleteTextBox ctrl = new AutoCompleteTextBox();
                if (mesure.Variable != null)
                {
                    if (!string.IsNullOrEmpty(mesure.Variable.Format))
                    
                    {
                        // Format is read as a maximum length: "20" limits input to 20 characters,
                        // while a non-numeric Format raises FormatException, which is swallowed so
                        // the control has no limit; 0 or negative values are ignored too.
                        string strMaxLength = mesure.Variable.Format;
                        try
                        {
                            int maxLength = Int32.Parse(strMaxLength, CultureInfo.CurrentCulture);
                            if (maxLength > 0)
                            {
                                ctrl.setMaxLenght(maxLength);
                                
                            }
                        }
                        catch (FormatException)
                        {
                        }
                    }
                    // The list's values are copied into a fresh array, so the control's items stay
                    // separate from Listevaleur until MettreAjourMesureVariable merges them back.
                    string[] items = new string[mesure.Variable.Listevaleur.Valeurs.Count];
                    mesure.Variable.Listevaleur.Valeurs.CopyTo(items, 0);
                    ctrl.SetItems(items);
                }
                MettreAjourControle(ctrl, mesure);
                return ctrl;
            }
            else
            {

                TextBox ctrl = new TextBox();
                if (mesure.Variable != null && !string.IsNullOrEmpty(mesure.Variable.Format))

                {
                    string strMaxLength = mesure.Variable.Format;
                    try
                    {
                        int maxLength = Int32.Parse(strMaxLength, CultureInfo.CurrentCulture);
                        if (maxLength > 0)
                        {
                            ctrl.MaxLength = maxLength;
                        }
                    }
                    catch (FormatException)
                    {
                    }
                }
                MettreAjourControle(ctrl, mesure);
                return ctrl;
            }
        }

        /// <summary>
        /// The exact runtime type is tested, so a subclass of AutoCompleteTextBox falls to the
        /// TextBox branch. Blank text yields null rather than "", so an unfilled field reads as no
        /// value.
        /// </summary>
        public object ValeurSaisie(Control controlSaisie)
        {
            if (controlSaisie.GetType() == typeof(AutoCompleteTextBox))
            {
                AutoCompleteTextBox comboValeurs = controlSaisie as AutoCompleteTextBox;
                if (!string.IsNullOrEmpty(comboValeurs.getText()))
                {
                    return comboValeurs.getText();
                }
            }
            else
            {
                TextBox textBox = controlSaisie as TextBox;
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    return textBox.Text;
                }
            }
            return null;
        }

        /// <summary>
        /// A null value clears the control to ""; any other value is shown through its ToString().
        /// </summary>
        public void MettreAjourControle(Control controlSaisie, object value)
        {
            if (controlSaisie.GetType() == typeof(AutoCompleteTextBox))
            {
                AutoCompleteTextBox comboValeurs = controlSaisie as AutoCompleteTextBox;
                if (value != null)
                {
                    comboValeurs.setText(value.ToString());
                }
                else
                {
                    comboValeurs.setText("");
                }
            }
            else
            {
                TextBox textBox = controlSaisie as TextBox;
                if (value != null)
                {
                    textBox.Text = value.ToString();
                }
                else
                {
                    textBox.Text = "";
                }
            }
        }

        /// <summary>
        /// Expects a text measure; any other kind makes the as-cast yield null and the property
        /// read throw.
        /// </summary>
        public string ValeurMesure(MesureVariable mesure)
        {
            return (mesure as MesureVariableAlphanumerique).Valeur;
        }

        /// <summary>
        /// For text the real value and the display string are the same object.
        /// </summary>
        public object ValeurReelle(MesureVariable mesure)
        {
            return ValeurMesure(mesure);
        }

        public MinMax CreerMinMax()
        {
            return null;
        }

        public void MettreAjourControle(Control controleMin, Control controleMax, MinMax minmax)
        {
        }

        public void MettreAjourMinMax(MinMax minmax, Control controleMin, Control controleMax)
        {
        }

        public Control CreerIhm(MinMax minmax)
        {
            return null;
        }

        public object ValeurMinMax(Control control)
        {
            return null;
        }

        public object ValeurMin(MinMax minmax)
        {
            return null;
        }

        public object ValeurMax(MinMax minmax)
        {
            return null;
        }

        /// <summary>
        /// The comparison is left to VariableAdapterHelper, which receives this adapter as its
        /// first argument.
        /// </summary>
        public bool ValeurChange(MesureVariable mesure, Control controlSaisie)
        {
            return VariableAdapterHelper.ValeurChange(this, mesure, controlSaisie);
        }

        #endregion
    }
}
