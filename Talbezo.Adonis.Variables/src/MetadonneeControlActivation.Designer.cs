using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Talbezo.Adonis.Variables
{
	public partial class MetadonneeControlActivation : global::System.Windows.Forms.UserControl
	{
		private IContainer components;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.ListView listView1;
		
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
			this.label1 = new global::System.Windows.Forms.Label();
			this.listView1 = new global::System.Windows.Forms.ListView();
			this.SuspendLayout();
			// label1
			// 
			this.label1.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new global::System.Drawing.Font("Tahoma", 9f, global::System.Drawing.FontStyle.Underline);
			this.label1.Location = new global::System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(474, 58);
			this.label1.Text = "Métadonnées à saisir :";
			// listView1
			// 
			this.listView1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
						| global::System.Windows.Forms.AnchorStyles.Left)
						| global::System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.BackColor = global::System.Drawing.Color.White;
			this.listView1.CheckBoxes = true;
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new global::System.Drawing.Point(0, 61);
			this.listView1.Name = "listView1";
			this.listView1.Size = new global::System.Drawing.Size(474, 424);
			this.listView1.TabIndex = 0;
			this.listView1.View = global::System.Windows.Forms.View.List;
			// MetadonneeControlActivation
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(192f, 192f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = global::System.Drawing.Color.White;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listView1);
			this.Name = "MetadonneeControlActivation";
			this.Size = new global::System.Drawing.Size(474, 485);
			this.ResumeLayout(false);
		}

		#region Variables

		#region Variables IN

		/// <summary>
		/// Les métadonnées à saisir
		/// </summary>
		/// <value>Les métadonnées</value>
		public System.Collections.Generic.IEnumerable<ModeleMetier.NProjetDeSaisie.MetadonneeASaisir> Metadonnees
		{
			get { return new System.Collections.Generic.List<ModeleMetier.NProjetDeSaisie.MetadonneeASaisir>(metadonnees.Values); }
			set
			{
				metadonnees.Clear();
				this.listView1.Items.Clear();
				foreach (ModeleMetier.NProjetDeSaisie.MetadonneeASaisir metadonnee in value) {
					string nom = metadonnee.TypeUniteParcours.ToString() + " - " + metadonnee.Nature + " - " + metadonnee.Prefix + " ...";
					ListViewItem item = new ListViewItem(nom);
					item.Checked = metadonnee.Active;
					metadonnees.Add(item, metadonnee);
					this.listView1.Items.Add(item);
				}
			}
		}
		
		private Dictionary<ListViewItem, ModeleMetier.NProjetDeSaisie.MetadonneeASaisir> metadonnees =
			new Dictionary<ListViewItem, ModeleMetier.NProjetDeSaisie.MetadonneeASaisir>();
		#endregion
		
		#region Variables Out

		/// <summary>
		/// les métadonnées sélectionnées
		/// </summary>
		public System.Collections.Generic.IEnumerable<ModeleMetier.NProjetDeSaisie.MetadonneeASaisir> MetadonneesSelected
		{
			get
			{
				List<ModeleMetier.NProjetDeSaisie.MetadonneeASaisir> list = new List<ModeleMetier.NProjetDeSaisie.MetadonneeASaisir>();
				foreach (ListViewItem item in this.listView1.Items) {
					if (item.Checked) {
						list.Add(metadonnees[item]);
					}
				}
				return list;
			}
		}
		
		#endregion
		#endregion
	}
}
