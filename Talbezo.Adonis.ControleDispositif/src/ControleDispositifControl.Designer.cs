namespace Talbezo.Adonis.ControleDispositif
{
    partial class ControleDispositifControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControleDispositifControl));
            this.mSaisieBarreOutilControl = new Talbezo.Adonis.Saisie.SaisieBarreOutilControl();
            this.mFilArianeControl = new Talbezo.Adonis.Ihm.FilAriane.FilArianeControl();
            this.mSaisieXY = new Talbezo.Adonis.Saisie.SaisieXYControl();
            this.mBtnValiderXY = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mPanelTraitement = new System.Windows.Forms.Panel();
            this.mLblStatus = new System.Windows.Forms.Label();
            this.mBtnMauvaisTraitement = new System.Windows.Forms.Button();
            this.mBtnIndividuManquant = new System.Windows.Forms.Button();
            this.mBtnSuivant = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mBtnPrecedent = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mRfidCodebarre = new Talbezo.Adonis.Saisie.RfidCodebarreControl();
            this.mTxtTraitementAttendu = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.mCmbTraitement = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.mBtnValider = new System.Windows.Forms.Button();
            this.mImgChangementDeDirection = new System.Windows.Forms.PictureBox();
            this.mPanelTraitement.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSaisieBarreOutilControl
            // 
            this.mSaisieBarreOutilControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mSaisieBarreOutilControl.Location = new System.Drawing.Point(3, 0);
            this.mSaisieBarreOutilControl.Name = "mSaisieBarreOutilControl";
            this.mSaisieBarreOutilControl.Size = new System.Drawing.Size(458, 44);
            this.mSaisieBarreOutilControl.TabIndex = 42;
            // 
            // mFilArianeControl
            // 
            this.mFilArianeControl.AfficheTitre = true;
            this.mFilArianeControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilArianeControl.BackColor = System.Drawing.Color.LavenderBlush;
            this.mFilArianeControl.Location = new System.Drawing.Point(0, 45);
            this.mFilArianeControl.Name = "mFilArianeControl";
            this.mFilArianeControl.Size = new System.Drawing.Size(462, 76);
            this.mFilArianeControl.TabIndex = 58;
            this.mFilArianeControl.TabStop = false;
            // 
            // mSaisieXY
            // 
            this.mSaisieXY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mSaisieXY.BackColor = System.Drawing.Color.LavenderBlush;
            this.mSaisieXY.Location = new System.Drawing.Point(0, 121);
            this.mSaisieXY.Name = "mSaisieXY";
            this.mSaisieXY.Size = new System.Drawing.Size(380, 44);
            this.mSaisieXY.TabIndex = 59;
            // 
            // mBtnValiderXY
            // 
            this.mBtnValiderXY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnValiderXY.Image = ((System.Drawing.Image)(resources.GetObject("mBtnValiderXY.Image")));
            this.mBtnValiderXY.Location = new System.Drawing.Point(379, 121);
            this.mBtnValiderXY.Name = "mBtnValiderXY";
            this.mBtnValiderXY.Pushed = false;
            this.mBtnValiderXY.Size = new System.Drawing.Size(81, 44);
            this.mBtnValiderXY.TabIndex = 60;
            this.mBtnValiderXY.Toggle = false;
            this.mBtnValiderXY.Click += new System.EventHandler(this.mBtnValiderXY_Click);
            // 
            // mPanelTraitement
            // 
            this.mPanelTraitement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPanelTraitement.BackColor = System.Drawing.Color.Transparent;
            this.mPanelTraitement.Controls.Add(this.mImgChangementDeDirection);
            this.mPanelTraitement.Controls.Add(this.mLblStatus);
            this.mPanelTraitement.Controls.Add(this.mBtnMauvaisTraitement);
            this.mPanelTraitement.Controls.Add(this.mBtnIndividuManquant);
            this.mPanelTraitement.Controls.Add(this.mBtnSuivant);
            this.mPanelTraitement.Controls.Add(this.mBtnPrecedent);
            this.mPanelTraitement.Controls.Add(this.mRfidCodebarre);
            this.mPanelTraitement.Controls.Add(this.mTxtTraitementAttendu);
            this.mPanelTraitement.Controls.Add(this.label7);
            this.mPanelTraitement.Controls.Add(this.mCmbTraitement);
            this.mPanelTraitement.Controls.Add(this.label6);
            this.mPanelTraitement.Controls.Add(this.mBtnValider);
            this.mPanelTraitement.Location = new System.Drawing.Point(6, 171);
            this.mPanelTraitement.Name = "mPanelTraitement";
            this.mPanelTraitement.Size = new System.Drawing.Size(451, 344);
            // 
            // mLblStatus
            // 
            this.mLblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblStatus.ForeColor = System.Drawing.Color.Blue;
            this.mLblStatus.Location = new System.Drawing.Point(7, 158);
            this.mLblStatus.Name = "mLblStatus";
            this.mLblStatus.Size = new System.Drawing.Size(440, 63);
            // 
            // mBtnMauvaisTraitement
            // 
            this.mBtnMauvaisTraitement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnMauvaisTraitement.Location = new System.Drawing.Point(223, 224);
            this.mBtnMauvaisTraitement.Name = "mBtnMauvaisTraitement";
            this.mBtnMauvaisTraitement.Size = new System.Drawing.Size(224, 44);
            this.mBtnMauvaisTraitement.TabIndex = 64;
            this.mBtnMauvaisTraitement.Text = "Mauvais trait.";
            this.mBtnMauvaisTraitement.Click += new System.EventHandler(this.mBtnMauvaisTraitement_Click);
            // 
            // mBtnIndividuManquant
            // 
            this.mBtnIndividuManquant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnIndividuManquant.Location = new System.Drawing.Point(4, 224);
            this.mBtnIndividuManquant.Name = "mBtnIndividuManquant";
            this.mBtnIndividuManquant.Size = new System.Drawing.Size(213, 44);
            this.mBtnIndividuManquant.TabIndex = 63;
            this.mBtnIndividuManquant.Text = "Ind Manquant";
            this.mBtnIndividuManquant.Click += new System.EventHandler(this.mBtnIndividuManquant_Click);
            // 
            // mBtnSuivant
            // 
            this.mBtnSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnSuivant.Image = ((System.Drawing.Image)(resources.GetObject("mBtnSuivant.Image")));
            this.mBtnSuivant.Location = new System.Drawing.Point(390, 274);
            this.mBtnSuivant.Name = "mBtnSuivant";
            this.mBtnSuivant.Size = new System.Drawing.Size(57, 63);
            this.mBtnSuivant.TabIndex = 62;
            this.mBtnSuivant.Text = "imageButtonControl1";
            this.mBtnSuivant.Click += new System.EventHandler(this.mBtnSuivant_Click);
            // 
            // mBtnPrecedent
            // 
            this.mBtnPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnPrecedent.Image = ((System.Drawing.Image)(resources.GetObject("mBtnPrecedent.Image")));
            this.mBtnPrecedent.Location = new System.Drawing.Point(205, 274);
            this.mBtnPrecedent.Name = "mBtnPrecedent";
            this.mBtnPrecedent.Size = new System.Drawing.Size(57, 63);
            this.mBtnPrecedent.TabIndex = 61;
            this.mBtnPrecedent.Text = "imageButtonControl1";
            this.mBtnPrecedent.Click += new System.EventHandler(this.mBtnPrecedent_Click);
            // 
            // mRfidCodebarre
            // 
            this.mRfidCodebarre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mRfidCodebarre.Location = new System.Drawing.Point(4, 274);
            this.mRfidCodebarre.Name = "mRfidCodebarre";
            this.mRfidCodebarre.Size = new System.Drawing.Size(167, 63);
            this.mRfidCodebarre.TabIndex = 57;
            this.mRfidCodebarre.Visible = false;
            // 
            // mTxtTraitementAttendu
            // 
            this.mTxtTraitementAttendu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtTraitementAttendu.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mTxtTraitementAttendu.Location = new System.Drawing.Point(3, 38);
            this.mTxtTraitementAttendu.Name = "mTxtTraitementAttendu";
            this.mTxtTraitementAttendu.ReadOnly = true;
            this.mTxtTraitementAttendu.Size = new System.Drawing.Size(446, 41);
            this.mTxtTraitementAttendu.TabIndex = 58;
            this.mTxtTraitementAttendu.TabStop = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(241, 40);
            this.label7.Text = "Traitement attendu:";
            // 
            // mCmbTraitement
            // 
            this.mCmbTraitement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mCmbTraitement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCmbTraitement.Location = new System.Drawing.Point(7, 114);
            this.mCmbTraitement.Name = "mCmbTraitement";
            this.mCmbTraitement.Size = new System.Drawing.Size(441, 41);
            this.mCmbTraitement.TabIndex = 59;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(241, 40);
            this.label6.Text = "Traitement observé:";
            // 
            // mBtnValider
            // 
            this.mBtnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnValider.Location = new System.Drawing.Point(262, 274);
            this.mBtnValider.Name = "mBtnValider";
            this.mBtnValider.Size = new System.Drawing.Size(128, 63);
            this.mBtnValider.TabIndex = 60;
            this.mBtnValider.Text = "Valider";
            this.mBtnValider.Click += new System.EventHandler(this.mBtnValider_Click);
            // 
            // mImgChangementDeDirection
            // 
            this.mImgChangementDeDirection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mImgChangementDeDirection.Image = ((System.Drawing.Image)(resources.GetObject("mImgChangementDeDirection.Image")));
            this.mImgChangementDeDirection.Location = new System.Drawing.Point(172, 304);
            this.mImgChangementDeDirection.Name = "mImgChangementDeDirection";
            this.mImgChangementDeDirection.Size = new System.Drawing.Size(32, 33);
            this.mImgChangementDeDirection.Visible = false;
            // 
            // ControleDispositifControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(220)))), ((int)(((byte)(233)))));
            this.Controls.Add(this.mPanelTraitement);
            this.Controls.Add(this.mBtnValiderXY);
            this.Controls.Add(this.mSaisieXY);
            this.Controls.Add(this.mFilArianeControl);
            this.Controls.Add(this.mSaisieBarreOutilControl);
            this.Name = "ControleDispositifControl";
            this.Size = new System.Drawing.Size(464, 518);
            this.mPanelTraitement.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Talbezo.Adonis.Saisie.SaisieBarreOutilControl mSaisieBarreOutilControl;
        private Talbezo.Adonis.Ihm.FilAriane.FilArianeControl mFilArianeControl;
        private Talbezo.Adonis.Saisie.SaisieXYControl mSaisieXY;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnValiderXY;
        private System.Windows.Forms.Panel mPanelTraitement;
        private System.Windows.Forms.Button mBtnMauvaisTraitement;
        private System.Windows.Forms.Button mBtnIndividuManquant;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnSuivant;
        private Talbezo.Adonis.Ihm.ImageButtonControl mBtnPrecedent;
        private Talbezo.Adonis.Saisie.RfidCodebarreControl mRfidCodebarre;
        private System.Windows.Forms.TextBox mTxtTraitementAttendu;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox mCmbTraitement;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button mBtnValider;
        private System.Windows.Forms.Label mLblStatus;
        private System.Windows.Forms.PictureBox mImgChangementDeDirection;
    }
}
