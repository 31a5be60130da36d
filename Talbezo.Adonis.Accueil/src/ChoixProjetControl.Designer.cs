namespace Talbezo.Adonis.Accueil
{
    partial class ChoixProjetControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox mListBoxProjet;
        private System.Windows.Forms.Label mLblCommentaire;
        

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
            this.mListBoxProjet = new System.Windows.Forms.ListBox();
            this.mLblCommentaire = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mListBoxProjet
            // 
            this.mListBoxProjet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mListBoxProjet.Location = new System.Drawing.Point(12, 14);
            this.mListBoxProjet.Name = "mListBoxProjet";
            this.mListBoxProjet.Size = new System.Drawing.Size(276, 118);
            this.mListBoxProjet.TabIndex = 0;
            this.mListBoxProjet.SelectedIndexChanged += new System.EventHandler(this.mListBoxProjet_SelectedIndexChanged);
            // 
            // mLblCommentaire
            // 
            this.mLblCommentaire.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblCommentaire.Location = new System.Drawing.Point(12, 151);
            this.mLblCommentaire.Name = "mLblCommentaire";
            this.mLblCommentaire.Size = new System.Drawing.Size(276, 132);
            // 
            // ChoixProjetControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mLblCommentaire);
            this.Controls.Add(this.mListBoxProjet);
            this.Name = "ChoixProjetControl";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
