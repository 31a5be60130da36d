using System;
using System.Globalization;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Variables
{
	/// <summary>
	/// Gère la valeur des variables du type réel
	/// </summary>
	internal class VariableReelAdapter : VariableNumeriqueAdapter
	{
		public override bool MesureVide(MesureVariable mesure)
		{
			MesureVariableReel var = mesure as MesureVariableReel;
			if (var == null) {
				return true;
			}
			return double.IsNaN(var.Valeur);
		}
		
		public override void ViderMesure(MesureVariable mesure)
		{
			MesureVariableReel var = mesure as MesureVariableReel;
			if (var != null) {
				var.Valeur = double.NaN;
			}
		}
		
		/// <summary>
		/// Met à jour la MesureVariable
		/// </summary>
		/// <param name="mesure">MesureVariable à mettre à jour</param>
		/// <param name="controleIhm">Valeur saisie par l'utilisateur</param>
		public override void MettreAjourMesureVariable(MesureVariable mesure, Control controleIhm)
		{
			TextBox textBox = controleIhm as TextBox;
			base.MettreAjourMesureVariable(mesure, controleIhm);
			if (textBox != null) {
				MettreAjourControle(controleIhm, mesure);
			}
		}

		/// <summary>
		/// Met à jour la MesureVariable
		/// </summary>
		/// <param name="mesure">MesureVariable à mettre à jour</param>
		/// <param name="textValeur">Valeur saisie par l'utilisateur</param>
		public override void MettreAjourMesureVariable(MesureVariable mesure, string textValeur)
		{
			MesureVariableReel variable = mesure as MesureVariableReel;
			if (variable != null && string.IsNullOrEmpty(textValeur)) {
				variable.Valeur = double.NaN;
			} else if (variable != null) {
				string format = null;
				if (mesure.Variable != null) {
					format = mesure.Variable.Format;
				}
				variable.Valeur = this.getValeur(textValeur, format);
			}
		}
		
		/// <summary>
		/// Donne la valeur de la mesure
		/// </summary>
		/// <param name="mesure">La mesure VariableReel</param>
		/// <returns>Donne la valeur de la mesure</returns>
		public override object ValeurReelle(MesureVariable mesure)
		{
			return (mesure as MesureVariableReel).Valeur;
		}

		/// <summary>
		/// Met à jour le controle
		/// </summary>
		/// <param name="controleIhm">Contrôle à mettre à jour</param>
		/// <param name="mesure">Mesure donnant la valeur</param>
		public override void MettreAjourControle(Control controleIhm, MesureVariable mesure)
		{
			NumeriqueTextBox textBox = controleIhm as NumeriqueTextBox;
			MesureVariableReel variable = mesure as MesureVariableReel;
			if (textBox != null) {
				textBox.NombreReel = true;
				if (variable != null && !double.IsNaN(variable.Valeur)) {
					textBox.Text = this.getValeur(variable).ToString(CultureInfo.CurrentCulture);
				} else {
					textBox.Text = "";
				}
			}
		}
		
		/// <summary>
		/// Création d'une mesure variable
		/// </summary>
		/// <param name="variable">Variable portant la mesure</param>
		/// <returns>La nouvelle mesure de type réel</returns>
		public override MesureVariable CreerMesureVariable(Variable variable)
		{
			MesureVariableReel newvariable = new MesureVariableReel();
			newvariable.Variable = variable;
			newvariable.Valeur = double.NaN;
			return newvariable;
		}
		
		/// <summary>
		/// Crée l'IHM de la mesure 
		/// </summary>
		/// <param name="variable">La mesure dont nous devons créer l'ihm</param>
		/// <returns>L'IHM créée</returns>
		public override System.Windows.Forms.Control CreerIhm(MesureVariable variable)
		{
			NumeriqueTextBox newControl = base.CreerIhm(variable) as NumeriqueTextBox;
			newControl.NombreReel = true;
			return newControl;
		}
		
		/// <summary>
		/// Donne la valeur de la mesure avec le bon format
		/// </summary>
		/// <param name="mesure">La mesure</param>
		/// <returns>valeur de la mesure avec le bon format</returns>
		private double getValeur(MesureVariableReel mesure)
		{
			string format = null;
			if (mesure.Variable != null) {
				format = mesure.Variable.Format;
			}
			return getValeur(mesure.Valeur.ToString(CultureInfo.CurrentCulture), format);
		}
		
		/// <summary>
		/// Donne la valeur avec le bon format
		/// </summary>
		/// <param name="textValeur">La mesure sous forme de texte</param>
		/// <param name="format">le format texte</param>
		/// <returns>La valeur de la mesure</returns>
		private double getValeur(string textValeur, string format)
		{
			double valeur = double.Parse(textValeur, CultureInfo.CurrentCulture);
			if (!string.IsNullOrEmpty(textValeur) && !string.IsNullOrEmpty(format)) {
				try {
					int formatValeur = int.Parse(format, CultureInfo.CurrentCulture);
					if (formatValeur > 0) {
						valeur = Math.Round(valeur, formatValeur);
					}
				} catch(FormatException) {
				}
			}
			return valeur;
		}
	}
}
