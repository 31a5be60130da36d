namespace Talbezo.Adonis.Accueil
{
    partial class SaisieBarreBouton
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button mBtnPrecedent;
        private System.Windows.Forms.Button mBtnAnnuler;
        private System.Windows.Forms.Button mBtnSuivant;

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


        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.mBtnPrecedent = new System.Windows.Forms.Button();
            this.mBtnAnnuler = new System.Windows.Forms.Button();
            this.mBtnSuivant = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mBtnPrecedent
            // 
            this.mBtnPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnPrecedent.Location = new System.Drawing.Point(0, 0);
            this.mBtnPrecedent.Name = "mBtnPrecedent";
            this.mBtnPrecedent.Size = new System.Drawing.Size(144, 48);
            this.mBtnPrecedent.TabIndex = 0;
            this.mBtnPrecedent.Text = "Retour";
            // 
            // mBtnAnnuler
            // 
            this.mBtnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.mBtnAnnuler.Location = new System.Drawing.Point(144, 0);
            this.mBtnAnnuler.Name = "mBtnAnnuler";
            this.mBtnAnnuler.Size = new System.Drawing.Size(144, 48);
            this.mBtnAnnuler.TabIndex = 1;
            this.mBtnAnnuler.Text = "Annuler";
            // 
            // mBtnSuivant
            // 
            this.mBtnSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnSuivant.Location = new System.Drawing.Point(288, 0);
            this.mBtnSuivant.Name = "mBtnSuivant";
            this.mBtnSuivant.Size = new System.Drawing.Size(144, 48);
            this.mBtnSuivant.TabIndex = 2;
            this.mBtnSuivant.Text = "Suivant";
            // 
            // SaisieBarreBouton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mBtnSuivant);
            this.Controls.Add(this.mBtnAnnuler);
            this.Controls.Add(this.mBtnPrecedent);
            this.Name = "SaisieBarreBouton";
            this.Size = new System.Drawing.Size(433, 49);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
