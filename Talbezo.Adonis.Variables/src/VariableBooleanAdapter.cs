using System;
using System.Windows.Forms;
using System.Drawing;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

namespace Talbezo.Adonis.Variables
{
    internal class VariableBooleanAdapter : IVariableAdapteur
    {
        public bool MesureVide(MesureVariable mesure)
        {
            return false;
        }

        /// <summary>
        /// Vider une mesure variable
        /// </summary>
        /// <param name="mesure">Mesure a vider</param>
        public void ViderMesure(MesureVariable mesure)
        {
            MesureVariableBooleen mVariable = mesure as MesureVariableBooleen;

            if (mVariable != null)
            {
                mVariable.Valeur = mesure.Variable.ValeurDefaut;
            }
        }

        /// <summary>
        /// Mettre à jour un contrôle graphique en fonction de la mesure d'une variable
        /// </summary>
        /// <param name="controleIhm">Contrôle a mettre à jour</param>
        /// <param name="mesure">Mesure de variable</param>
        public void MettreAjourControle(System.Windows.Forms.Control controleIhm, MesureVariable mesure)
        {
            CheckBox checkBox = controleIhm as CheckBox;
            MesureVariableBooleen mBoolean = mesure as MesureVariableBooleen;
            if (checkBox == null || mBoolean == null)
            {
                return;
            }
            checkBox.Checked = mBoolean.Valeur;
            if (mBoolean.Valeur)
            {
                checkBox.Text = "Oui";
            }
            else
            {
                checkBox.Text = "Non";
            }
        }

        /// <summary>
        /// Mettre à jour la mesure d'une variable en fonction de l'état d'un contrôle graphique
        /// </summary>
        /// <param name="variable">Mesure de variable</param>
        /// <param name="controleIhm">Contrôle de saisie associé</param>
        public void MettreAjourMesureVariable(MesureVariable variable, System.Windows.Forms.Control controleIhm)
        {
            CheckBox checkBox = controleIhm as CheckBox;
            MesureVariableBooleen mBoolean = variable as MesureVariableBooleen;
            if (checkBox == null || mBoolean == null)
            {
                return;
            }
            mBoolean.Valeur = checkBox.Checked;
        }

        /// <summary>
        /// Création d'une mesure pour une variable booléenne
        /// </summary>
        /// <param name="variable">Variable associée à la mesure</param>
        /// <returns>Nouvelle mesure</returns>
        public MesureVariable CreerMesureVariable(Variable variable)
        {
            MesureVariableBooleen result = new MesureVariableBooleen();
            result.Variable = variable;
            ViderMesure(result);
            return result;
        }

        /// <summary>
        /// Création d'une IHM pour la saisie d'une variable booléenne
        /// </summary>
        /// <param name="mesure">Mesure de variable</param>
        /// <returns>Contrôle de saisie</returns>
        public Control CreerIhm(MesureVariable mesure)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Size = new System.Drawing.Size(45, 40);
            this.MettreAjourControle(checkBox, mesure);
            checkBox.KeyPress += (sender, keyEventArgs) =>
            {
                if (keyEventArgs.KeyChar == '1')
                {
                    checkBox.Checked = true;
                    keyEventArgs.Handled = true;
                } else
                {
                    if (keyEventArgs.KeyChar == '0')
                    {
                        checkBox.Checked = false;
                        keyEventArgs.Handled = true;
                    }
                }
                if (keyEventArgs.KeyChar == '\r')
                {
                    keyEventArgs.Handled = true;
                }
            };
            checkBox.KeyDown += (sender, keyEventArgs) =>
            {
                if (keyEventArgs.KeyCode == Keys.Return)
                {
                    keyEventArgs.Handled = true;
                }
            };
            checkBox.CheckStateChanged += delegate(object sender, EventArgs eArgs)
            {
                if (checkBox.Checked)
                {
                    checkBox.Text = "Oui";
                }
                else
                {
                    checkBox.Text = "Non";
                }
            };

            return checkBox;
        }

        public object ValeurSaisie(Control controlSaisie)
        {
            return (controlSaisie as CheckBox).Checked;
        }

        /// <summary>
        /// Mise à jour de la valeur d'un contrôle de saisie
        /// </summary>
        /// <param name="value">Valeur à mettre à jour</param>
        public void MettreAjourControle(Control controlSaisie, object value)
        {
            CheckBox checkBox = controlSaisie as CheckBox;
            if (value == null) return;
            if (value is bool)
            {
                checkBox.Checked = (bool)value;
                return;
            }
            String strValeur = value.ToString();
            if (!String.IsNullOrEmpty(strValeur))
            {
                bool bEtat = false;
                strValeur = strValeur.Trim(new char[] { ' ', '\t', '\n', '\r' }).ToLower(System.Globalization.CultureInfo.CurrentCulture);
                if (strValeur[0] == 'v' || strValeur[0] == 't' || strValeur[0] == '1') bEtat = true;
                checkBox.Checked = bEtat;
            }
        }

        /// <summary>
        /// Récupération de la valeur de la  mesure sous forme chaine de caractère
        /// </summary>
        /// <returns>La valeur de la mesure</returns>
        public string ValeurMesure(MesureVariable mesure)
        {
            return ValeurReelle(mesure).ToString();
        }

        /// <summary>
        /// Récupération de la valeur de la mesure 
        /// </summary>
        /// <returns>La valeur de la mesure</returns>
        public object ValeurReelle(MesureVariable mesure)
        {
            return (mesure as MesureVariableBooleen).Valeur;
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

        public System.Windows.Forms.Control CreerIhm(MinMax minmax)
        {
            return null;
        }

        public object ValeurMinMax(System.Windows.Forms.Control control)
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

        public bool ValeurChange(MesureVariable mesure, System.Windows.Forms.Control controlSaisie)
        {
            return VariableAdapterHelper.ValeurChange(this, mesure, controlSaisie);
        }
    }
}
