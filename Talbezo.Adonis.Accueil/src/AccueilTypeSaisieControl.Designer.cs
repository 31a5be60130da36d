namespace Talbezo.Adonis.Accueil
{
    partial class AccueilTypeSaisieControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton mRdBtnNouvelleSaisie;
        private System.Windows.Forms.RadioButton mRdBtnRepriseSaisie;
        private System.Windows.Forms.RadioButton mRdBtnSaisieIdentite;
        private System.Windows.Forms.RadioButton mRdBtnControle;
        private System.Windows.Forms.Label mLblDescription;
        private System.Windows.Forms.RadioButton mRdBtnTransfert;
        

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
            this.mRdBtnNouvelleSaisie = new System.Windows.Forms.RadioButton();
            this.mRdBtnRepriseSaisie = new System.Windows.Forms.RadioButton();
            this.mRdBtnSaisieIdentite = new System.Windows.Forms.RadioButton();
            this.mRdBtnControle = new System.Windows.Forms.RadioButton();
            this.mLblDescription = new System.Windows.Forms.Label();
            this.mRdBtnTransfert = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // mRdBtnNouvelleSaisie
            // 
            this.mRdBtnNouvelleSaisie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRdBtnNouvelleSaisie.Checked = true;
            this.mRdBtnNouvelleSaisie.Location = new System.Drawing.Point(28, 23);
            this.mRdBtnNouvelleSaisie.Name = "mRdBtnNouvelleSaisie";
            this.mRdBtnNouvelleSaisie.Size = new System.Drawing.Size(391, 40);
            this.mRdBtnNouvelleSaisie.TabIndex = 1;
            this.mRdBtnNouvelleSaisie.Text = "Nouvelle Saisie";
            // 
            // mRdBtnRepriseSaisie
            // 
            this.mRdBtnRepriseSaisie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRdBtnRepriseSaisie.Location = new System.Drawing.Point(28, 83);
            this.mRdBtnRepriseSaisie.Name = "mRdBtnRepriseSaisie";
            this.mRdBtnRepriseSaisie.Size = new System.Drawing.Size(391, 40);
            this.mRdBtnRepriseSaisie.TabIndex = 2;
            this.mRdBtnRepriseSaisie.TabStop = false;
            this.mRdBtnRepriseSaisie.Text = "Reprendre une saisie en cours";
            // 
            // mRdBtnSaisieIdentite
            // 
            this.mRdBtnSaisieIdentite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRdBtnSaisieIdentite.Location = new System.Drawing.Point(28, 143);
            this.mRdBtnSaisieIdentite.Name = "mRdBtnSaisieIdentite";
            this.mRdBtnSaisieIdentite.Size = new System.Drawing.Size(391, 40);
            this.mRdBtnSaisieIdentite.TabIndex = 3;
            this.mRdBtnSaisieIdentite.TabStop = false;
            this.mRdBtnSaisieIdentite.Text = "Spatialisation ";
            // 
            // mRdBtnControle
            // 
            this.mRdBtnControle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRdBtnControle.Enabled = false;
            this.mRdBtnControle.Location = new System.Drawing.Point(28, 203);
            this.mRdBtnControle.Name = "mRdBtnControle";
            this.mRdBtnControle.Size = new System.Drawing.Size(391, 40);
            this.mRdBtnControle.TabIndex = 4;
            this.mRdBtnControle.TabStop = false;
            this.mRdBtnControle.Text = "Contrôle des dispositifs";
            // 
            // mLblDescription
            // 
            this.mLblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblDescription.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mLblDescription.ForeColor = System.Drawing.SystemColors.InfoText;
            this.mLblDescription.Location = new System.Drawing.Point(3, 337);
            this.mLblDescription.Name = "mLblDescription";
            this.mLblDescription.Size = new System.Drawing.Size(449, 72);
            // 
            // mRdBtnTransfert
            // 
            this.mRdBtnTransfert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRdBtnTransfert.Location = new System.Drawing.Point(28, 263);
            this.mRdBtnTransfert.Name = "mRdBtnTransfert";
            this.mRdBtnTransfert.Size = new System.Drawing.Size(391, 40);
            this.mRdBtnTransfert.TabIndex = 5;
            this.mRdBtnTransfert.TabStop = false;
            this.mRdBtnTransfert.Text = "Transfert";
            // 
            // AccueilTypeSaisieControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mRdBtnTransfert);
            this.Controls.Add(this.mLblDescription);
            this.Controls.Add(this.mRdBtnControle);
            this.Controls.Add(this.mRdBtnSaisieIdentite);
            this.Controls.Add(this.mRdBtnRepriseSaisie);
            this.Controls.Add(this.mRdBtnNouvelleSaisie);
            this.Name = "AccueilTypeSaisieControl";
            this.Size = new System.Drawing.Size(455, 409);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
