using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace Talbezo.Adonis.Variables
{
	public partial class TestVariableControl2B : global::System.Windows.Forms.UserControl
	{
		private IContainer components;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.ComboBox comboBox1;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Label label4;
		private global::System.Windows.Forms.Panel panel1;
		private global::System.Windows.Forms.Panel panel2;
		private global::System.Windows.Forms.Label label7;
		private global::System.Windows.Forms.Label label9;
		private global::System.Windows.Forms.Label label5;
		
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		//private information
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
		private void InitializeComponent()
		{
			this.label2 = new global::System.Windows.Forms.Label();
			this.comboBox1 = new global::System.Windows.Forms.ComboBox();
			this.label3 = new global::System.Windows.Forms.Label();
			this.label1 = new global::System.Windows.Forms.Label();
			this.label4 = new global::System.Windows.Forms.Label();
			this.panel1 = new global::System.Windows.Forms.Panel();
			this.panel2 = new global::System.Windows.Forms.Panel();
			this.label7 = new global::System.Windows.Forms.Label();
			this.label9 = new global::System.Windows.Forms.Label();
			this.label5 = new global::System.Windows.Forms.Label();
			this.SuspendLayout();
			// label2
			// 
			this.label2.BackColor = global::System.Drawing.Color.White;
			this.label2.Font = new global::System.Drawing.Font("Tahoma", 9f, global::System.Drawing.FontStyle.Underline);
			this.label2.Location = new global::System.Drawing.Point(6, 27);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(334, 42);
			this.label2.Text = "Variable de comparaison :";
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = global::System.Drawing.Color.White;
			this.comboBox1.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new global::System.Drawing.Point(6, 72);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new global::System.Drawing.Size(465, 41);
			this.comboBox1.TabIndex = 5;
			// label3
			// 
			this.label3.Location = new global::System.Drawing.Point(20, 304);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(133, 35);
			this.label3.Text = "Ecart max";
			// label1
			// 
			this.label1.Location = new global::System.Drawing.Point(20, 216);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(133, 35);
			this.label1.Text = "Ecart min";
			// label4
			// 
			this.label4.BackColor = global::System.Drawing.Color.White;
			this.label4.Font = new global::System.Drawing.Font("Tahoma", 9f, global::System.Drawing.FontStyle.Underline);
			this.label4.Location = new global::System.Drawing.Point(3, 146);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(337, 39);
			this.label4.Text = "Limites :";
			// panel1
			// 
			this.panel1.BackColor = global::System.Drawing.Color.White;
			this.panel1.Location = new global::System.Drawing.Point(159, 211);
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(181, 40);
			// panel2
			// 
			this.panel2.BackColor = global::System.Drawing.Color.White;
			this.panel2.Location = new global::System.Drawing.Point(159, 299);
			this.panel2.Name = "panel2";
			this.panel2.Size = new global::System.Drawing.Size(181, 40);
			// label7
			// 
			this.label7.BackColor = global::System.Drawing.Color.LimeGreen;
			this.label7.Font = new global::System.Drawing.Font("Tahoma", 8f, global::System.Drawing.FontStyle.Italic);
			this.label7.Location = new global::System.Drawing.Point(159, 254);
			this.label7.Name = "label7";
			this.label7.Size = new global::System.Drawing.Size(181, 40);
			this.label7.Text = "Valeur";
			this.label7.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
			// label9
			// 
			this.label9.BackColor = global::System.Drawing.Color.Red;
			this.label9.Font = new global::System.Drawing.Font("Tahoma", 12f, global::System.Drawing.FontStyle.Regular);
			this.label9.ForeColor = global::System.Drawing.Color.Yellow;
			this.label9.Location = new global::System.Drawing.Point(159, 342);
			this.label9.Name = "label9";
			this.label9.Size = new global::System.Drawing.Size(181, 36);
			this.label9.Text = "XXXX";
			this.label9.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
			// label5
			// 
			this.label5.BackColor = global::System.Drawing.Color.Red;
			this.label5.Font = new global::System.Drawing.Font("Tahoma", 12f, global::System.Drawing.FontStyle.Regular);
			this.label5.ForeColor = global::System.Drawing.Color.Yellow;
			this.label5.Location = new global::System.Drawing.Point(159, 172);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(181, 36);
			this.label5.Text = "XXXX";
			this.label5.TextAlign = global::System.Drawing.ContentAlignment.TopCenter;
			// TestVariableControl2B
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(192f, 192f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = global::System.Drawing.Color.White;
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Name = "TestVariableControl2B";
			this.Size = new global::System.Drawing.Size(474, 485);
			this.ResumeLayout(false);
		}

		#region Variables

		#region Variables IN

		/// <summary>
		/// Les variables à tester
		/// </summary>
		/// <value>Les variables</value>
		public System.Collections.Generic.IEnumerable<ModeleMetier.NProjetDeSaisie.Variables.Variable> Variables
		{
			get { return new System.Collections.Generic.List<ModeleMetier.NProjetDeSaisie.Variables.Variable>(variables); }
			set
			{
				variables.Clear();
				this.comboBox1.Items.Clear();
				foreach (Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable variable in value)
				{
					variables.Add(variable);
					this.comboBox1.Items.Add(getNom(variable));
				}
			}
		}
		
		private string getNom(ModeleMetier.NProjetDeSaisie.Variables.Variable var)
		{
			if (var.Prechargee) {
				return var.Nom + "(p)";
			} else {
				return var.Nom;
			}
		}
		
		#endregion
		
		#region Variables Out

		/// <summary>
		/// La variable sélectionnée
		/// </summary>
		public ModeleMetier.NProjetDeSaisie.Variables.Variable VariableSelected
		{
			get
			{
				if (comboBox1.SelectedIndex < 0) {
					return null;
				}
				return variables[comboBox1.SelectedIndex];
			}
			set { this.comboBox1.SelectedItem = getNom(value); }
		}
		
		/// <summary>
		/// Le controle min
		/// </summary>
		public Control EcartMin
		{
			get
			{
				if (this.panel1.Controls.Count > 0) {
					return this.panel1.Controls[0];
				} else {
					return null;
				}
			}
			set
			{
				this.panel1.Controls.Clear();
				this.panel1.Controls.Add(value);
				value.Dock = DockStyle.Fill;
			}
		}
		
		/// <summary>
		/// Le controle max
		/// </summary>
		public Control EcartMax
		{
			get
			{
				if (this.panel2.Controls.Count > 0) {
					return this.panel2.Controls[0];
				} else {
					return null;
				}
			}
			set
			{
				this.panel2.Controls.Clear();
				this.panel2.Controls.Add(value);
				value.Dock = DockStyle.Fill;
			}
		}
		
		#endregion
		#endregion
	}
}
