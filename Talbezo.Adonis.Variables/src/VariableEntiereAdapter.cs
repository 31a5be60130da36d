/*
 * Specialises the shared numeric adapter for whole-number measures (MesureVariableEntiere).
 * Int32.MinValue is the sentinel for "no value". New measures start with it, ViderMesure writes it
 * and MesureVide tests for it. Text conversion maps blank text to it, and MettreAjourControle
 * shows it as a blank TextBox.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using System.Windows.Forms;
using System.Globalization;

namespace Talbezo.Adonis.Variables
{
    class VariableEntiereAdapter: VariableNumeriqueAdapter
    {
        #region VariableNumeriqueAdapter Membres

        public override bool MesureVide(MesureVariable mesure)
        {
            MesureVariableEntiere mesureEntiere = mesure as MesureVariableEntiere;
            if(mesureEntiere == null)
            {
                return true;
            }
            // Because the sentinel is an ordinary int, a stored -2147483648 also reads as empty.
            return mesureEntiere.Valeur == Int32.MinValue;
        }

        public override void ViderMesure(MesureVariable mesure)
        {
            MesureVariableEntiere mesureEntiere = mesure as MesureVariableEntiere;
            if (mesureEntiere != null)
            {
                mesureEntiere.Valeur= Int32.MinValue;
            }
        }

        public override void MettreAjourMesureVariable(MesureVariable variable, string textValeur)
        {
            MesureVariableEntiere mesureEntiere = variable as MesureVariableEntiere;
            if (mesureEntiere != null)
            {
                // Parsing uses the current culture with the default integer style, so "42" gives
                // 42 and "" gives the sentinel. Text such as "4.2" or "99999999999" throws before
                // the assignment, so Valeur keeps its previous value.
                mesureEntiere.Valeur = string.IsNullOrEmpty(textValeur) ? Int32.MinValue : Int32.Parse(textValeur, CultureInfo.CurrentCulture);
            }
        }

        public override object ValeurReelle(MesureVariable mesure)
        {
            // Returns the boxed int, sentinel included, so an empty measure yields -2147483648
            // here.
            return (mesure as MesureVariableEntiere).Valeur;
        }

        public override MesureVariable CreerMesureVariable(Variable variable)
        {
            MesureVariableEntiere mesureVariableEntiere = new MesureVariableEntiere();
            mesureVariableEntiere.Variable = variable;
            mesureVariableEntiere.Valeur = Int32.MinValue;
            return mesureVariableEntiere;
        }

        public override void MettreAjourControle(Control controleIhm, MesureVariable mesure)
        {
            TextBox montexOnglet = controleIhm as TextBox;
            MesureVariableEntiere mesureVariableEntiere = mesure as MesureVariableEntiere;
            if (montexOnglet != null)
            {
                if (mesureVariableEntiere != null && mesureVariableEntiere.Valeur != Int32.MinValue)
                {
                    montexOnglet.Text = mesureVariableEntiere.Valeur.ToString(CultureInfo.CurrentCulture);
                }
                else
                {
                    montexOnglet.Text = "";
                }
            }
        }

        public override Control CreerIhm(MesureVariable variable)
        {
            // Reuses the base class control and sets NombreReel to false on it; the cast needs
            // base.CreerIhm to return a NumeriqueTextBox, or the property set throws.
            Talbezo.Adonis.Ihm.NumeriqueTextBox textBox = base.CreerIhm(variable) as Talbezo.Adonis.Ihm.NumeriqueTextBox;
            textBox.NombreReel = false;
            return textBox;
        }
        
        #endregion
    }
}
