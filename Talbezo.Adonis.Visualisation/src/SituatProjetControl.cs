/*
 * Fills a set of read-only fields with one data-entry project's name, creation date, platform and
 * comments, and ticks a box when the project has more than one experimenter.
 */
namespace Talbezo.Adonis.Visualisation
{
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SituatProjetControl : UserControl
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label label6;
        private Label lblDate;
        private TextBox txtCommentaires;
        private TextBox txtPlateforme;
        private TextBox txtNom;
        private CheckBox chkMultiExp;

        public SituatProjetControl(ProjetDeSaisie projet)
        {
            this.InitializeComponent();

            // A null project leaves the designer-built panel with empty fields.
            if (projet == null)
                return;

            this.txtNom.Text = projet.Nom;
            // Day, month and year are joined with " / " and no zero padding.
            this.lblDate.Text = projet.DateCreation.Day + " / " + projet.DateCreation.Month + " / " + projet.DateCreation.Year;
            // The check box has AutoCheck off, so only this line sets it; one experimenter or none
            // leaves it clear.
            if (projet.Experimentateurs.Count > 1)
                this.chkMultiExp.Checked = true;
            else
                this.chkMultiExp.Checked = false;

            this.txtPlateforme.Text = projet.Plateforme.Nom;
            this.txtCommentaires.Text = projet.Commentaire;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.lblDate = new Label();
            this.txtCommentaires = new TextBox();
            this.txtPlateforme = new TextBox();
            this.txtNom = new TextBox();
            this.chkMultiExp = new CheckBox();
            base.SuspendLayout();
            this.label1.Font = new Font("Tahoma", 8f, FontStyle.Underline);
            this.label1.Location = new Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x48, 0x23);
            this.label1.Text = "Nom : ";
            this.label2.Font = new Font("Tahoma", 8f, FontStyle.Underline);
            this.label2.Location = new Point(3, 0x30);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x99, 0x23);
            this.label2.Text = "Date cr\x00e9ation : ";
            this.label5.Font = new Font("Tahoma", 8f, FontStyle.Underline);
            this.label5.Location = new Point(3, 0x7d);
            this.label5.Name = "label5";
            this.label5.Size = new Size(130, 0x23);
            this.label5.Text = "Plateforme : ";
            this.label6.Font = new Font("Tahoma", 8f, FontStyle.Underline);
            this.label6.Location = new Point(3, 0xc9);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0xa9, 0x23);
            this.label6.Text = "Commentaires : ";
            this.lblDate.BackColor = Color.White;
            this.lblDate.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.lblDate.Location = new Point(0xa2, 0x30);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(0xa2, 0x23);
            this.txtCommentaires.BackColor = Color.White;
            this.txtCommentaires.BorderStyle = BorderStyle.None;
            this.txtCommentaires.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.txtCommentaires.Location = new Point(3, 0xef);
            this.txtCommentaires.Multiline = true;
            this.txtCommentaires.Name = "txtCommentaires";
            this.txtCommentaires.ReadOnly = true;
            this.txtCommentaires.ScrollBars = ScrollBars.Both;
            this.txtCommentaires.Size = new Size(0x141, 70);
            this.txtCommentaires.TabIndex = 0x10;
            this.txtCommentaires.TabStop = false;
            this.txtPlateforme.BackColor = Color.White;
            this.txtPlateforme.BorderStyle = BorderStyle.None;
            this.txtPlateforme.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.txtPlateforme.Location = new Point(3, 0xa3);
            this.txtPlateforme.Multiline = true;
            this.txtPlateforme.Name = "txtPlateforme";
            this.txtPlateforme.ReadOnly = true;
            this.txtPlateforme.ScrollBars = ScrollBars.Both;
            this.txtPlateforme.Size = new Size(0x141, 0x23);
            this.txtPlateforme.TabIndex = 0x11;
            this.txtNom.BackColor = Color.White;
            this.txtNom.BorderStyle = BorderStyle.None;
            this.txtNom.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.txtNom.Location = new Point(0x51, 10);
            this.txtNom.Multiline = true;
            this.txtNom.Name = "txtNom";
            this.txtNom.ReadOnly = true;
            this.txtNom.ScrollBars = ScrollBars.Both;
            this.txtNom.Size = new Size(0xf3, 0x23);
            this.txtNom.TabIndex = 0x12;
            this.txtNom.TabStop = false;
            this.chkMultiExp.AutoCheck = false;
            this.chkMultiExp.Font = new Font("Tahoma", 8f, FontStyle.Regular);
            this.chkMultiExp.Location = new Point(3, 0x56);
            this.chkMultiExp.Name = "chkMultiExp";
            this.chkMultiExp.Size = new Size(0x141, 0x23);
            this.chkMultiExp.TabIndex = 0x13;
            this.chkMultiExp.TabStop = false;
            this.chkMultiExp.Text = "Multi - Exp\x00e9rimentateur";
            base.AutoScaleDimensions = new SizeF(192f, 192f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.Controls.Add(this.chkMultiExp);
            base.Controls.Add(this.txtNom);
            base.Controls.Add(this.txtPlateforme);
            base.Controls.Add(this.txtCommentaires);
            base.Controls.Add(this.lblDate);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Name = "SituatProjetControl";
            base.Size = new Size(0x147, 0x13c);
            base.ResumeLayout(false);
        }
    }
}
