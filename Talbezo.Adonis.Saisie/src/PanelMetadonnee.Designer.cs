namespace Talbezo.Adonis.Saisie
{
    partial class PanelMetadonnee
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
            this.mBtnTerminer = new System.Windows.Forms.Button();
            this.mBtnValider = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mBtnTerminer
            // 
            this.mBtnTerminer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnTerminer.Location = new System.Drawing.Point(221, 355);
            this.mBtnTerminer.Name = "mBtnTerminer";
            this.mBtnTerminer.Size = new System.Drawing.Size(212, 42);
            this.mBtnTerminer.TabIndex = 35;
            this.mBtnTerminer.Text = "Terminer";
            this.mBtnTerminer.Click += new System.EventHandler(this.button2_Click);
            // 
            // mBtnValider
            // 
            this.mBtnValider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnValider.ForeColor = System.Drawing.Color.Green;
            this.mBtnValider.Location = new System.Drawing.Point(3, 355);
            this.mBtnValider.Name = "mBtnValider";
            this.mBtnValider.Size = new System.Drawing.Size(212, 42);
            this.mBtnValider.TabIndex = 34;
            this.mBtnValider.Text = "Valider";
            this.mBtnValider.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 350);
            // 
            // PanelMetadonnee
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mBtnTerminer);
            this.Controls.Add(this.mBtnValider);
            this.Name = "PanelMetadonnee";
            this.Size = new System.Drawing.Size(436, 400);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button mBtnTerminer;
        private System.Windows.Forms.Button mBtnValider;
        private System.Windows.Forms.Panel panel1;
        public string BtnSuivant
        {
            get
            {
                return mBtnTerminer.Text;
            }
            set
            {
                mBtnTerminer.Text = value;
            }
        }
        public string BtnPrecedent
        {
            get
            {
                return mBtnValider.Text;
            }
            set
            {
                mBtnValider.Text = value;
            }
        }
    }
}
