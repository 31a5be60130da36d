/*
 * Read-only details of a variable: one line per field, its title on the left and, on the right,
 * the text its caller gives. Each property reads and writes the text of its line, so a field that
 * was never set reads as an empty string.
 */
using System.Windows.Forms;

namespace Talbezo.Adonis.Variables
{
    /// <summary>
    /// Each property maps to one value label created by ajouteLigne; the title labels can be
    /// reached only through Controls.
    /// </summary>
    public class VariableControl5 : UserControl
    {
        public VariableControl5()
        {
            // This must run before any property is used, since the value labels are created here
            // and stay null until then.
            InitializeComponent();
        }

        /// <summary>
        /// Setting null reads back as an empty string, as Control.Text does; the text is shown as
        /// given, with no formatting.
        /// </summary>
        public string Nom
        {
            get { return this.mLblNom.Text; }
            set { this.mLblNom.Text = value; }
        }

        public string NomCourt
        {
            get { return this.mLblNomCourt.Text; }
            set { this.mLblNomCourt.Text = value; }
        }

        public string TypeVar
        {
            get { return this.mLblTypeVar.Text; }
            set { this.mLblTypeVar.Text = value; }
        }

        public string Unite
        {
            get { return this.mLblUnite.Text; }
            set { this.mLblUnite.Text = value; }
        }

        public string UniteDeParcours
        {
            get { return this.mLblUniteDeParcours.Text; }
            set { this.mLblUniteDeParcours.Text = value; }
        }

        /// <summary>
        /// Holds the count as text, so the caller formats the number.
        /// </summary>
        public string NBRepetitions
        {
            get { return this.mLblNBRepetitions.Text; }
            set { this.mLblNBRepetitions.Text = value; }
        }

        public string SaisieObligatoire
        {
            get { return this.mLblSaisieObligatoire.Text; }
            set { this.mLblSaisieObligatoire.Text = value; }
        }

        public string Commentaire
        {
            get { return this.mLblCommentaire.Text; }
            set { this.mLblCommentaire.Text = value; }
        }

        public string ValeurDefaut
        {
            get { return this.mLblValeurDefaut.Text; }
            set { this.mLblValeurDefaut.Text = value; }
        }

        public string MotsCles
        {
            get { return this.mLblMotsCles.Text; }
            set { this.mLblMotsCles.Text = value; }
        }

        public string Nature
        {
            get { return this.mLblNature.Text; }
            set { this.mLblNature.Text = value; }
        }

        /// <summary>
        /// base.Dispose also disposes every label added to Controls, including the title labels
        /// that no field refers to.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label mLblNom;
        private System.Windows.Forms.Label mLblNomCourt;
        private System.Windows.Forms.Label mLblTypeVar;
        private System.Windows.Forms.Label mLblUnite;
        private System.Windows.Forms.Label mLblUniteDeParcours;
        private System.Windows.Forms.Label mLblNBRepetitions;
        private System.Windows.Forms.Label mLblSaisieObligatoire;
        private System.Windows.Forms.Label mLblCommentaire;
        private System.Windows.Forms.Label mLblValeurDefaut;
        private System.Windows.Forms.Label mLblMotsCles;
        private System.Windows.Forms.Label mLblNature;

        /// <summary>
        /// Row indexes, not field order, set the layout: Commentaire takes row 10, with its top at
        /// 3 + 10 * 43 = 433 and its bottom at 473, inside the 485-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.mLblNom = this.ajouteLigne("Nom :", 0);
            this.mLblNomCourt = this.ajouteLigne("Nom court :", 1);
            this.mLblTypeVar = this.ajouteLigne("Type :", 2);
            this.mLblUnite = this.ajouteLigne("Unité :", 3);
            this.mLblUniteDeParcours = this.ajouteLigne("Unité de parcours :", 4);
            this.mLblNBRepetitions = this.ajouteLigne("Répétitions :", 5);
            this.mLblSaisieObligatoire = this.ajouteLigne("Obligatoire :", 6);
            this.mLblValeurDefaut = this.ajouteLigne("Valeur par défaut :", 7);
            this.mLblNature = this.ajouteLigne("Nature :", 8);
            this.mLblMotsCles = this.ajouteLigne("Mots clés :", 9);
            this.mLblCommentaire = this.ajouteLigne("Commentaire :", 10);
            // 
            // VariableControl5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "VariableControl5";
            this.Size = new System.Drawing.Size(474, 485);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Une ligne: le titre en italique à gauche, la valeur à droite.
        /// </summary>
        private System.Windows.Forms.Label ajouteLigne(string titre, int ligne)
        {
            // Both labels of a row share the top 3 + ligne * 43; with a height of 40 this leaves a
            // 3-pixel gap between rows.
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            // Only the title gets its own italic font; the value label keeps the control's default
            // font.
            label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic);
            label.Location = new System.Drawing.Point(3, 3 + ligne * 43);
            label.Size = new System.Drawing.Size(255, 40);
            label.Text = titre;
            System.Windows.Forms.Label valeur = new System.Windows.Forms.Label();
            // The value starts where the title ends (3 + 255 = 258) and ends at 258 + 213 = 471,
            // inside the 474-pixel width.
            valeur.Location = new System.Drawing.Point(258, 3 + ligne * 43);
            valeur.Size = new System.Drawing.Size(213, 40);
            this.Controls.Add(label);
            this.Controls.Add(valeur);
            // Only the value label is returned, so callers update the right-hand side while the
            // title stays fixed.
            return valeur;
        }

        #endregion
    }
}
