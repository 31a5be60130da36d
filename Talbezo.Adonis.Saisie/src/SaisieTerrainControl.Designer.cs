namespace Talbezo.Adonis.Saisie
{
    partial class SaisieTerrainControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Talbezo.Adonis.Ihm.FilAriane.FilArianeControl mFilArianeControl;
        private SaisieBarreOutilControl mBarreOutilControl;
        private System.Windows.Forms.Panel mPanelIdentification;
        private SaisieXYControl mSaisieXY;
        private System.Windows.Forms.Panel mPanelCentral;
        private MesureVariableListe mPanelMesureVariableListe;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnValider;
        private System.Windows.Forms.Label mLblInformation;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnCheminPrecedent;
        private RfidCodebarreControl mRfidCodebarre;
        private Ihm.ImageButtonControl mBtnChangementDeDirection;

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
            mMesureVariableListControleur.Dispose();
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieTerrainControl));
            this.mFilArianeControl = new Talbezo.Adonis.Ihm.FilAriane.FilArianeControl();
            this.mBarreOutilControl = new Talbezo.Adonis.Saisie.SaisieBarreOutilControl();
            this.mPanelIdentification = new System.Windows.Forms.Panel();
            this.mRfidCodebarre = new Talbezo.Adonis.Saisie.RfidCodebarreControl();
            this.mSaisieXY = new Talbezo.Adonis.Saisie.SaisieXYControl();
            this.mPanelCentral = new System.Windows.Forms.Panel();
            this.mPanelMesureVariableListe = new Talbezo.Adonis.Saisie.MesureVariableListe();
            this.mBtnValider = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mLblInformation = new System.Windows.Forms.Label();
            this.mBtnCheminPrecedent = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mBtnChangementDeDirection = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mPanelIdentification.SuspendLayout();
            this.mPanelCentral.SuspendLayout();
            this.SuspendLayout();
            // 
            // mFilArianeControl
            // 
            this.mFilArianeControl.AfficheTitre = true;
            this.mFilArianeControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilArianeControl.BackColor = System.Drawing.Color.LavenderBlush;
            this.mFilArianeControl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.mFilArianeControl.Location = new System.Drawing.Point(0, 44);
            this.mFilArianeControl.Name = "mFilArianeControl";
            this.mFilArianeControl.Size = new System.Drawing.Size(480, 76);
            this.mFilArianeControl.TabIndex = 0;
            this.mFilArianeControl.TabStop = false;
            // 
            // mBarreOutilControl
            // 
            this.mBarreOutilControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mBarreOutilControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.mBarreOutilControl.Location = new System.Drawing.Point(0, 0);
            this.mBarreOutilControl.Name = "mBarreOutilControl";
            this.mBarreOutilControl.Size = new System.Drawing.Size(480, 44);
            this.mBarreOutilControl.TabIndex = 12;
            // 
            // mPanelIdentification
            // 
            this.mPanelIdentification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPanelIdentification.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mPanelIdentification.Controls.Add(this.mRfidCodebarre);
            this.mPanelIdentification.Controls.Add(this.mSaisieXY);
            this.mPanelIdentification.Location = new System.Drawing.Point(0, 119);
            this.mPanelIdentification.Name = "mPanelIdentification";
            this.mPanelIdentification.Size = new System.Drawing.Size(480, 55);
            // 
            // mRfidCodebarre
            // 
            this.mRfidCodebarre.Location = new System.Drawing.Point(6, 4);
            this.mRfidCodebarre.Name = "mRfidCodebarre";
            this.mRfidCodebarre.Size = new System.Drawing.Size(73, 44);
            this.mRfidCodebarre.TabIndex = 16;
            // 
            // mSaisieXY
            // 
            this.mSaisieXY.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSaisieXY.BackColor = System.Drawing.Color.LavenderBlush;
            this.mSaisieXY.Location = new System.Drawing.Point(85, 4);
            this.mSaisieXY.Name = "mSaisieXY";
            this.mSaisieXY.Size = new System.Drawing.Size(392, 44);
            this.mSaisieXY.TabIndex = 15;
            // 
            // mPanelCentral
            // 
            this.mPanelCentral.Controls.Add(this.mPanelMesureVariableListe);
            this.mPanelCentral.Location = new System.Drawing.Point(0, 173);
            this.mPanelCentral.Name = "mPanelCentral";
            this.mPanelCentral.Size = new System.Drawing.Size(480, 278);
            // 
            // mPanelMesureVariableListe
            // 
            this.mPanelMesureVariableListe.AutoScroll = true;
            this.mPanelMesureVariableListe.BackColor = System.Drawing.SystemColors.ControlLight;
            this.mPanelMesureVariableListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanelMesureVariableListe.Location = new System.Drawing.Point(0, 0);
            this.mPanelMesureVariableListe.Name = "mPanelMesureVariableListe";
            this.mPanelMesureVariableListe.Size = new System.Drawing.Size(480, 278);
            this.mPanelMesureVariableListe.TabIndex = 0;
            this.mPanelMesureVariableListe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mPanelMesureVariableListe_KeyDown);
            // 
            // mBtnValider
            // 
            this.mBtnValider.Image = ((System.Drawing.Image)(resources.GetObject("mBtnValider.Image")));
            this.mBtnValider.Location = new System.Drawing.Point(402, 454);
            this.mBtnValider.Name = "mBtnValider";
            this.mBtnValider.Pushed = false;
            this.mBtnValider.Size = new System.Drawing.Size(75, 38);
            this.mBtnValider.TabIndex = 1;
            this.mBtnValider.Toggle = false;
            this.mBtnValider.Click += new System.EventHandler(this.mBtnValider_Click);
            // 
            // mLblInformation
            // 
            this.mLblInformation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.mLblInformation.Location = new System.Drawing.Point(50, 453);
            this.mLblInformation.Name = "mLblInformation";
            this.mLblInformation.Size = new System.Drawing.Size(349, 38);
            // 
            // mBtnCheminPrecedent
            // 
            this.mBtnCheminPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnCheminPrecedent.Image = ((System.Drawing.Image)(resources.GetObject("mBtnCheminPrecedent.Image")));
            this.mBtnCheminPrecedent.Location = new System.Drawing.Point(0, 453);
            this.mBtnCheminPrecedent.Name = "mBtnCheminPrecedent";
            this.mBtnCheminPrecedent.Size = new System.Drawing.Size(51, 38);
            this.mBtnCheminPrecedent.TabIndex = 17;
            this.mBtnCheminPrecedent.Text = "imageButtonControl1";
            // 
            // mBtnChangementDeDirection
            // 
            this.mBtnChangementDeDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnChangementDeDirection.Image = ((System.Drawing.Image)(resources.GetObject("mBtnChangementDeDirection.Image")));
            this.mBtnChangementDeDirection.Location = new System.Drawing.Point(364, 455);
            this.mBtnChangementDeDirection.Name = "mBtnChangementDeDirection";
            this.mBtnChangementDeDirection.Pushed = false;
            this.mBtnChangementDeDirection.Size = new System.Drawing.Size(32, 33);
            this.mBtnChangementDeDirection.TabIndex = 21;
            this.mBtnChangementDeDirection.Toggle = false;
            this.mBtnChangementDeDirection.Visible = false;
            this.mBtnChangementDeDirection.Click += new System.EventHandler(this.mBtnChangementDeDirection_Click);
            // 
            // SaisieTerrainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.mBtnChangementDeDirection);
            this.Controls.Add(this.mBtnCheminPrecedent);
            this.Controls.Add(this.mLblInformation);
            this.Controls.Add(this.mBarreOutilControl);
            this.Controls.Add(this.mBtnValider);
            this.Controls.Add(this.mPanelCentral);
            this.Controls.Add(this.mPanelIdentification);
            this.Controls.Add(this.mFilArianeControl);
            this.Name = "SaisieTerrainControl";
            this.Size = new System.Drawing.Size(480, 492);
            this.mPanelIdentification.ResumeLayout(false);
            this.mPanelCentral.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
