namespace Talbezo.Adonis.Saisie
{
    partial class SaisieUniteParcours
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnDown;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnUp;
        private System.Windows.Forms.Label mLblTitre;
        private Talbezo.Adonis.Ihm.NumeriqueTextBox mTxtInfo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieUniteParcours));
            this.mBtnDown = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mBtnUp = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mLblTitre = new System.Windows.Forms.Label();
            this.mTxtInfo = new Talbezo.Adonis.Ihm.NumeriqueTextBox();
            this.SuspendLayout();
            // 
            // mBtnDown
            // 
            this.mBtnDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("mBtnDown.Image")));
            this.mBtnDown.Location = new System.Drawing.Point(184, 1);
            this.mBtnDown.Name = "mBtnDown";
            this.mBtnDown.Size = new System.Drawing.Size(40, 40);
            this.mBtnDown.TabIndex = 0;
            this.mBtnDown.Text = "imageButtonControl1";
            this.mBtnDown.Click += new System.EventHandler(this.mBtnDown_Click);
            // 
            // mBtnUp
            // 
            this.mBtnUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("mBtnUp.Image")));
            this.mBtnUp.Location = new System.Drawing.Point(334, 2);
            this.mBtnUp.Name = "mBtnUp";
            this.mBtnUp.Size = new System.Drawing.Size(40, 40);
            this.mBtnUp.TabIndex = 1;
            this.mBtnUp.Text = "imageButtonControl1";
            this.mBtnUp.Click += new System.EventHandler(this.mBtnUp_Click);
            // 
            // mLblTitre
            // 
            this.mLblTitre.Location = new System.Drawing.Point(5, 2);
            this.mLblTitre.Name = "mLblTitre";
            this.mLblTitre.Size = new System.Drawing.Size(176, 40);
            // 
            // mTxtInfo
            // 
            this.mTxtInfo.Location = new System.Drawing.Point(228, 1);
            this.mTxtInfo.Name = "mTxtInfo";
            this.mTxtInfo.Size = new System.Drawing.Size(97, 40);
            this.mTxtInfo.TabIndex = 4;
            this.mTxtInfo.Text = "0";
            // 
            // SaisieUniteParcours
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mTxtInfo);
            this.Controls.Add(this.mLblTitre);
            this.Controls.Add(this.mBtnUp);
            this.Controls.Add(this.mBtnDown);
            this.Name = "SaisieUniteParcours";
            this.Size = new System.Drawing.Size(380, 46);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
