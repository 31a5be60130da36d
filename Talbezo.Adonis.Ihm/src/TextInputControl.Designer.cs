namespace Talbezo.Adonis.Ihm
{
    partial class TextInputControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            this.mLabel = new System.Windows.Forms.Label();
            this.mTxtBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mLabel
            // 
            this.mLabel.Location = new System.Drawing.Point(6, 10);
            this.mLabel.Name = "mLabel";
            this.mLabel.Size = new System.Drawing.Size(283, 59);
            this.mLabel.Text = "label1";
            // 
            // mTxtBox
            // 
            this.mTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtBox.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.mTxtBox.Location = new System.Drawing.Point(6, 72);
            this.mTxtBox.Name = "mTxtBox";
            this.mTxtBox.Size = new System.Drawing.Size(283, 58);
            this.mTxtBox.TabIndex = 1;
            // 
            // TextInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mTxtBox);
            this.Controls.Add(this.mLabel);
            this.Name = "TextInputControl";
            this.Size = new System.Drawing.Size(300, 145);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label mLabel;
        private System.Windows.Forms.TextBox mTxtBox;
    }
}
