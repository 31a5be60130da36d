using System;
using System.Globalization;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Variables
{
	/// <summary>
	/// Gère la valeur de saisie des variables numériques
	/// </summary>
	internal abstract class VariableNumeriqueAdapter : IVariableAdapteur
	{
		public abstract bool MesureVide(MesureVariable mesure);
		public abstract void ViderMesure(MesureVariable mesure);
		
		/// <summary>
		/// Met à jour la MesureVariable
		/// </summary>
		/// <param name="variable">MesureVariable à mettre à jour</param>
		/// <param name="controleIhm">Valeur saisie par l'utilisateur</param>
		public virtual void MettreAjourMesureVariable(MesureVariable variable, Control controleIhm)
		{
			TextBox textBox = controleIhm as TextBox;
			if (textBox != null) {
				this.MettreAjourMesureVariable(variable, textBox.Text);
			} else if (controleIhm == null) {
				this.MettreAjourMesureVariable(variable, "");
			}
		}
		
		/// <summary>
		/// Met à jour la MesureVariable
		/// </summary>
		/// <param name="variable">MesureVariable à mettre à jour</param>
		/// <param name="textValeur">Valeur saisie par l'utilisateur</param>
		public abstract void MettreAjourMesureVariable(MesureVariable variable, string textValeur);

		/// <summary>
		/// Met à jour le controle
		/// </summary>
		/// <param name="controleIhm">Contrôle à mettre à jour</param>
		/// <param name="mesure">Mesure donnant la valeur</param>
		public abstract void MettreAjourControle(Control controleIhm, MesureVariable mesure);
		
		/// <summary>
		/// Crée l'IHM de la mesure 
		/// </summary>
		/// <param name="mesure">La mesure dont nous devons créer l'ihm</param>
		/// <returns>L'IHM créée</returns>
		public virtual Control CreerIhm(MesureVariable mesure)
		{
			NumeriqueTextBox newControl = new NumeriqueTextBox();
			newControl.NombreReel = false;
			this.MettreAjourControle(newControl, mesure);
			return newControl;
		}
		
		/// <summary>
		/// Création d'une mesure variable
		/// </summary>
		/// <param name="variable">Variable portant la mesure</param>
		/// <returns>la mesure variable créée</returns>
		public abstract MesureVariable CreerMesureVariable(Variable variable);
		
		/// <summary>
		/// Donne la valeur de la mesure
		/// </summary>
		/// <param name="mesure">variable</param>
		/// <returns>Valeur de la variable</returns>
		public abstract object ValeurReelle(MesureVariable mesure);
		
		/// <summary>
		/// Donne la valeur de saisie
		/// </summary>
		/// <param name="controlSaisie">Le contrôle</param>
		/// <returns>Valeur de saisie</returns>
		public object ValeurSaisie(Control controlSaisie)
		{
			TextBox numeriqueTextBox = controlSaisie as TextBox;
			if (!string.IsNullOrEmpty(numeriqueTextBox.Text)) {
				return numeriqueTextBox.Text;
			}
			return null;
		}
		
		/// <summary>
		/// Met à jour le contrôle de saisie
		/// </summary>
		/// <param name="controlSaisie">Le contrôle de saisie IHM</param>
		/// <param name="value">la valeur saisie/mesurée</param>
		public void MettreAjourControle(Control controlSaisie, object value)
		{
			TextBox numeriqueTextBox = controlSaisie as TextBox;
			if (value != null) {
				numeriqueTextBox.Text = value.ToString().Trim(new char[] {' ', '\t', '\r', '\n'});
			} else {
				numeriqueTextBox.Text = "";
			}
		}
		
		/// <summary>
		/// Donne la valeur de la mesure en chaine de caractère
		/// </summary>
		/// <param name="mesure">la mesure variable</param>
		/// <returns>la chaîne de caractères</returns>
		public string ValeurMesure(MesureVariable mesure)
		{
			return ValeurReelle(mesure).ToString();
		}
		
		/// <summary>
		/// Création d'un nouveau minmax
		/// </summary>
		/// <returns>le nouveau minmax</returns>
		public MinMax CreerMinMax()
		{
			return new ModeleMetier.NConceptDeBase.MinMaxDouble{MinDouble = 0, MaxDouble = 0};
		}
		
		/// <summary>
		/// Met à jour les contrôles minmax
		/// </summary>
		/// <param name="controleMin">Le contrôle MIN</param>
		/// <param name="controleMax">Le contrôle MAX</param>
		/// <param name="minmax">Le MinMax à afficher dans les contrôles</param>
		public void MettreAjourControle(Control controleMin, Control controleMax, MinMax minmax)
		{
			NumeriqueTextBox min = controleMin as NumeriqueTextBox;
			NumeriqueTextBox max = controleMax as NumeriqueTextBox;
			MinMaxDouble minmaxDouble = minmax as MinMaxDouble;
			min.Text = minmaxDouble.MinDouble.ToString(CultureInfo.CurrentCulture);
			max.Text = minmaxDouble.MaxDouble.ToString(CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// Met à jour le MinMax avec les valeurs des contrôles
		/// </summary>
		/// <param name="minmax">Le minmax à mettre à jour</param>
		/// <param name="controleMin">Le contrôle Min ihm</param>
		/// <param name="controleMax">Le contrôle Max ihm</param>
		public void MettreAjourMinMax(MinMax minmax, Control controleMin, Control controleMax)
		{
			NumeriqueTextBox min = controleMin as NumeriqueTextBox;
			NumeriqueTextBox max = controleMax as NumeriqueTextBox;
			MinMaxDouble minmaxDouble = minmax as MinMaxDouble;
			minmaxDouble.MinDouble = double.Parse(min.Text, CultureInfo.CurrentCulture);
			minmaxDouble.MaxDouble = double.Parse(max.Text, CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// Création du contrôle minmax pour saisir la variable
		/// </summary>
		/// <param name="minmax">Le minmax à créer dans l'IHM</param>
		/// <returns>Le contrôle créé</returns>
		public Control CreerIhm(MinMax minmax)
		{
			return new NumeriqueTextBox{NombreReel = true};
		}
		
		/// <summary>
		/// Donne la valeur de saisie du minmax
		/// </summary>
		/// <param name="control">Le contrôle</param>
		/// <returns>La valeur de saisie</returns>
		public object ValeurMinMax(Control control)
		{
			NumeriqueTextBox numeriqueTextBox = control as NumeriqueTextBox;
			if (!string.IsNullOrEmpty(numeriqueTextBox.Text)) {
				return double.Parse(numeriqueTextBox.Text, CultureInfo.CurrentCulture);
			}
			return null;
		}
		
		/// <summary>
		/// Donne la valeur de la mesure MIN
		/// </summary>
		/// <param name="minmax">Le MinMax</param>
		/// <returns>valeur de la mesure MIN</returns>
		public object ValeurMin(MinMax minmax)
		{
			return (minmax as MinMaxDouble).MinDouble;
		}
		
		/// <summary>
		/// Donne la valeur de la mesure MAX
		/// </summary>
		/// <param name="minmax">Le MinMax</param>
		/// <returns>valeur de la mesure MAX</returns>
		public object ValeurMax(MinMax minmax)
		{
			return (minmax as MinMaxDouble).MaxDouble;
		}
		
		/// <summary>
		/// Indique si la valeur de saisie a changé
		/// </summary>
		/// <param name="mesure">La mesure</param>
		/// <param name="controlSaisie">le contrôle de saisie</param>
		/// <returns>true si la valeur a changé</returns>
		public bool ValeurChange(MesureVariable mesure, Control controlSaisie)
		{
			return VariableAdapterHelper.ValeurChange(this, mesure, controlSaisie);
		}
	}
}
