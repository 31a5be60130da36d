namespace Talbezo.Adonis.Saisie
{
    partial class SaisieMesureVariableGeneratriceControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Composants de création de l'interface utilisateur

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieMesureVariableGeneratriceControl));
            this.mLblInformation = new System.Windows.Forms.Label();
            this.mFilArianeControl = new Talbezo.Adonis.Ihm.FilAriane.FilArianeControl();
            this.mBtnValider = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mPanelMesureVariableListe = new Talbezo.Adonis.Saisie.MesureVariableListe();
            this.mImgAnnulerSaisie = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mBtnArret = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.SuspendLayout();
            // 
            // mLblInformation
            // 
            this.mLblInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblInformation.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.mLblInformation.Location = new System.Drawing.Point(6, 476);
            this.mLblInformation.Name = "mLblInformation";
            this.mLblInformation.Size = new System.Drawing.Size(374, 34);
            // 
            // mFilArianeControl
            // 
            this.mFilArianeControl.AfficheTitre = false;
            this.mFilArianeControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilArianeControl.BackColor = System.Drawing.Color.Transparent;
            this.mFilArianeControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.mFilArianeControl.Location = new System.Drawing.Point(8, 8);
            this.mFilArianeControl.Name = "mFilArianeControl";
            this.mFilArianeControl.Size = new System.Drawing.Size(476, 31);
            this.mFilArianeControl.TabIndex = 3;
            this.mFilArianeControl.TabStop = false;
            // 
            // mBtnValider
            // 
            this.mBtnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnValider.Image = ((System.Drawing.Image)(resources.GetObject("mBtnValider.Image")));
            this.mBtnValider.Location = new System.Drawing.Point(452, 476);
            this.mBtnValider.Name = "mBtnValider";
            this.mBtnValider.Pushed = false;
            this.mBtnValider.Size = new System.Drawing.Size(77, 34);
            this.mBtnValider.TabIndex = 2;
            this.mBtnValider.TabStop = false;
            this.mBtnValider.Toggle = false;
            // 
            // mPanelMesureVariableListe
            // 
            this.mPanelMesureVariableListe.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPanelMesureVariableListe.Location = new System.Drawing.Point(6, 44);
            this.mPanelMesureVariableListe.Name = "mPanelMesureVariableListe";
            this.mPanelMesureVariableListe.Size = new System.Drawing.Size(523, 426);
            this.mPanelMesureVariableListe.TabIndex = 0;
            // 
            // mImgAnnulerSaisie
            // 
            this.mImgAnnulerSaisie.Image = ((System.Drawing.Image)(resources.GetObject("mImgAnnulerSaisie.Image")));
            this.mImgAnnulerSaisie.Location = new System.Drawing.Point(443, 2);
            this.mImgAnnulerSaisie.Name = "mImgAnnulerSaisie";
            this.mImgAnnulerSaisie.Size = new System.Drawing.Size(40, 40);
            this.mImgAnnulerSaisie.TabIndex = 5;
            this.mImgAnnulerSaisie.Click += new System.EventHandler(this.imgAnnulerSaisie_Click);
            // 
            // mBtnArret
            // 
            this.mBtnArret.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnArret.Image = ((System.Drawing.Image)(resources.GetObject("mBtnArret.Image")));
            this.mBtnArret.Location = new System.Drawing.Point(396, 476);
            this.mBtnArret.Name = "mBtnArret";
            this.mBtnArret.Pushed = false;
            this.mBtnArret.Size = new System.Drawing.Size(52, 34);
            this.mBtnArret.TabIndex = 7;
            this.mBtnArret.TabStop = false;
            this.mBtnArret.Toggle = false;
            this.mBtnArret.Click += new System.EventHandler(this.mBtnArret_Click);
            // 
            // SaisieMesureVariableGeneratriceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mBtnArret);
            this.Controls.Add(this.mImgAnnulerSaisie);
            this.Controls.Add(this.mFilArianeControl);
            this.Controls.Add(this.mLblInformation);
            this.Controls.Add(this.mBtnValider);
            this.Controls.Add(this.mPanelMesureVariableListe);
            this.Name = "SaisieMesureVariableGeneratriceControl";
            this.Size = new System.Drawing.Size(533, 521);
            this.ResumeLayout(false);

        }

        #endregion

        private Talbezo.Adonis.Saisie.MesureVariableListe mPanelMesureVariableListe;
        private System.Windows.Forms.Label mLblInformation;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnValider;
        private Talbezo.Adonis.Ihm.FilAriane.FilArianeControl mFilArianeControl;
        private Talbezo.Adonis.Ihm.ImageButtonControl mImgAnnulerSaisie;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnArret;
    }
}
