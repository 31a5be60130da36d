namespace Talbezo.Adonis.Spatialisation
{
    partial class DispositifBlocSousBlocControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPanelButtons = new System.Windows.Forms.Panel();
            this.mListeChoixControl = new Talbezo.Adonis.Spatialisation.ListeChoixControl();
            this.mBtnZhe = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mPanelButtons
            // 
            this.mPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPanelButtons.Location = new System.Drawing.Point(6, 272);
            this.mPanelButtons.Name = "mPanelButtons";
            this.mPanelButtons.Size = new System.Drawing.Size(470, 52);
            // 
            // mListeChoixControl
            // 
            this.mListeChoixControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mListeChoixControl.Location = new System.Drawing.Point(3, 47);
            this.mListeChoixControl.Name = "mListeChoixControl";
            this.mListeChoixControl.Size = new System.Drawing.Size(474, 222);
            this.mListeChoixControl.TabIndex = 0;
            // 
            // mBtnZhe
            // 
            this.mBtnZhe.Location = new System.Drawing.Point(3, 3);
            this.mBtnZhe.Name = "mBtnZhe";
            this.mBtnZhe.Size = new System.Drawing.Size(473, 40);
            this.mBtnZhe.TabIndex = 2;
            this.mBtnZhe.Text = "Ajouter &Zhe";
            this.mBtnZhe.Click += new System.EventHandler(this.mBtnZhe_Click);
            // 
            // DispositifBlocSousBlocControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mBtnZhe);
            this.Controls.Add(this.mPanelButtons);
            this.Controls.Add(this.mListeChoixControl);
            this.Name = "DispositifBlocSousBlocControl";
            this.Size = new System.Drawing.Size(480, 325);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mPanelButtons;
        private ListeChoixControl mListeChoixControl;
        private System.Windows.Forms.Button mBtnZhe;
        private BoutonControleur mBoutonControleur;
    }
}
