/*
 * Validates the comparison-test inputs and marks the first invalid field. EstValide checks the
 * selected variable, then the min limit, then the max limit; on the first failure it focuses that
 * field, turns it red and returns false, and only a full pass resets all three backgrounds to
 * white.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

namespace Talbezo.Adonis.Variables
{
	/// <summary>
	/// Contrôle de saisie d'une variable de comparaison et de ses écarts min et max.
	/// </summary>
	public partial class TestVariableControl2B
	{
		/// <summary>
		/// Filled in step with comboBox1 by the Variables setter, so VariableSelected can use
		/// SelectedIndex to index it directly.
		/// </summary>
		List<Variable> variables = new List<Variable>();
		
		public TestVariableControl2B() : base()
		{
			InitializeComponent();
		}
		
		void SouligneVariable()
		{
			comboBox1.Focus();
			comboBox1.BackColor = Color.Red;
		}
		
		void SouligneEcartMin()
		{
			panel1.Focus();
			panel1.BackColor = Color.Red;
			
		}
		
		void SouligneEcartMax()
		{
			panel2.Focus();
			panel2.BackColor = Color.Red;
		}
		
		void DesouligneTout()
		{
			comboBox1.BackColor = Color.White;
			panel1.BackColor = Color.White;
			panel2.BackColor = Color.White;
		}
		
		internal bool EstValide(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable currentVariable)
		{
			if (this.VariableSelected == null) {
				this.SouligneVariable();
				return false;
			}
			// currentVariable, not VariableSelected, is passed when reading both limits.
			if (VariablesUtils.ValeurMinMax(currentVariable, this.EcartMin) == null) {
				this.SouligneEcartMin();
				return false;
			}
			if (VariablesUtils.ValeurMinMax(currentVariable, this.EcartMax) == null) {
				this.SouligneEcartMax();
				return false;
			}
			
			this.DesouligneTout();
			return true;
		}
	}
}
