/*
 * Lets the user choose which categories the parent MetadonneeControl1 keeps. The constructor lists
 * four fixed categories plus any extra parent categories as checkboxes, and checks each one the
 * parent already has. Valider writes the checked names, plus any new name typed in the text box,
 * back to parent.Categories and closes the dialog with OK. Annuler closes it with Cancel and
 * leaves the parent unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Saisie
{
	/// <summary>
	/// Panel pour sélectionner la catégorie à afficher
	/// </summary>
	public class MetadonneeControl1Cat : UserControl
	{
		/// <summary>
		/// Read once in the constructor, and given a new Categories list on validation.
		/// </summary>
		private MetadonneeControl1 controlParent = null;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox1;

		/// <summary>
		/// The checkboxes of the categories being displayed, by category name
		/// </summary>
		private Dictionary<string, CheckBox> checkboxes = new Dictionary<string, CheckBox>();

		public MetadonneeControl1Cat(MetadonneeControl1 parent)
		{
			InitializeComponent();
			controlParent = parent;
			// Checkboxes are keyed by their text, so a parent category matching a fixed label
			// reuses that checkbox instead of creating a new row.
			checkboxes.Add(this.checkBox1.Text, this.checkBox1);
			checkboxes.Add(this.checkBox2.Text, this.checkBox2);
			checkboxes.Add(this.checkBox3.Text, this.checkBox3);
			checkboxes.Add(this.checkBox4.Text, this.checkBox4);
			foreach (string cat in parent.Categories)
			{
				if (!checkboxes.ContainsKey(cat))
				{
					CheckBox newChk = new CheckBox();
					// Continues the 35-pixel spacing of the fixed rows (y = 3, 38, 73, 108). With
					// four entries the fifth goes to y = 3 + 4*35 = 143 and is named "checkBox5".
					// Rows past the panel's height of 152 are reached by AutoScroll.
					newChk.Location = new Point(3, 3 + checkboxes.Count * 35);
					newChk.Name = "checkBox" + (checkboxes.Count + 1);
					newChk.Size = new Size(280, 29);
					newChk.Text = cat;
					panel1.Controls.Add(newChk);
					checkboxes.Add(cat, newChk);
				}
				// Categories the parent does not have stay unchecked, so they are not kept unless
				// the user ticks them.
				checkboxes[cat].Checked = true;
			}
		}
		private void button2_Click(object sender, EventArgs e)
		{
			FormUtil.CloseParentDialog(this, DialogResult.Cancel);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			List<string> newCategories = new List<string>();
			// Unchecked entries are left out, so unticking a category removes it from the parent.
			foreach (string cat in checkboxes.Keys)
			{
				if (checkboxes[cat].Checked)
				{
					newCategories.Add(cat);
				}
			}
			// The typed name is compared only with the checked names. A name equal to an unchecked
			// category is still added, and text made of spaces has a length above zero, so it is
			// added too.
			if (textBox1.Text.Length > 0 && !newCategories.Contains(textBox1.Text))
				newCategories.Add(textBox1.Text);
			controlParent.Categories = newCategories;
			FormUtil.CloseParentDialog(this, DialogResult.OK);
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 158);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(139, 62);
			this.label1.Text = "Nouvelle Catégorie :";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Location = new System.Drawing.Point(154, 179);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(178, 41);
			this.textBox1.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button1.Location = new System.Drawing.Point(28, 246);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(120, 43);
			this.button1.TabIndex = 3;
			this.button1.Text = "Valider";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button2.Location = new System.Drawing.Point(185, 246);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(120, 43);
			this.button2.TabIndex = 4;
			this.button2.Text = "Annuler";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.checkBox4);
			this.panel1.Controls.Add(this.checkBox3);
			this.panel1.Controls.Add(this.checkBox2);
			this.panel1.Controls.Add(this.checkBox1);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(329, 152);
			// 
			// checkBox4
			// 
			this.checkBox4.Location = new System.Drawing.Point(3, 108);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(280, 29);
			this.checkBox4.TabIndex = 3;
			this.checkBox4.Text = "Difficulté";
			// 
			// checkBox3
			// 
			this.checkBox3.Location = new System.Drawing.Point(3, 73);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(280, 29);
			this.checkBox3.TabIndex = 2;
			this.checkBox3.Text = "Mesure";
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(3, 38);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(280, 29);
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "Observation";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(3, 3);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(280, 29);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "Evènement";
			// 
			// MetadonneeControl1Cat
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Name = "MetadonneeControl1_Cat";
			this.Size = new System.Drawing.Size(335, 306);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
