using System.Drawing;
using System.Windows.Forms;

namespace Talbezo.Adonis.Spatialisation
{
    public partial class ListTraitementControl
    {
        private System.ComponentModel.IContainer components;
        private ListeChoixControl mListeChoixControl;
        private Button btnValider;
        private Button btnAnnuler;

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnValider = new Button();
            this.btnAnnuler = new Button();
            this.mListeChoixControl = new ListeChoixControl();
            this.SuspendLayout();
            // 
            // btnValider
            // 
            this.btnValider.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnValider.DialogResult = DialogResult.OK;
            this.btnValider.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.btnValider.ForeColor = Color.Green;
            this.btnValider.Location = new Point(60, 351);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new Size(144, 35);
            this.btnValider.TabIndex = 45;
            this.btnValider.Text = "Valider";
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAnnuler.DialogResult = DialogResult.Cancel;
            this.btnAnnuler.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.btnAnnuler.Location = new Point(276, 351);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new Size(144, 35);
            this.btnAnnuler.TabIndex = 46;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // mListeChoixControl
            // 
            this.mListeChoixControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mListeChoixControl.Location = new Point(3, 3);
            this.mListeChoixControl.Name = "mListeChoixControl";
            this.mListeChoixControl.Size = new Size(474, 342);
            this.mListeChoixControl.TabIndex = 1;
            // 
            // ListTraitementControl
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnValider);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.mListeChoixControl);
            this.Name = "ListTraitementControl";
            this.Size = new Size(480, 392);
            this.ResumeLayout(false);
        }
    }
}
