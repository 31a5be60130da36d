namespace Talbezo.Adonis.Spatialisation
{
    partial class IndividuPuControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mLblAbstractBloc = new System.Windows.Forms.Label();
            this.mPanelButtons = new System.Windows.Forms.Panel();
            this.mBtnZHE = new System.Windows.Forms.Button();
            this.mXyControl = new XYControl();
            this.mListeChoixControl = new ListeChoixControl();
            this.SuspendLayout();
            // 
            // mLblAbstractBloc
            // 
            this.mLblAbstractBloc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblAbstractBloc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mLblAbstractBloc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.mLblAbstractBloc.Location = new System.Drawing.Point(0, 0);
            this.mLblAbstractBloc.Name = "mLblAbstractBloc";
            this.mLblAbstractBloc.Size = new System.Drawing.Size(480, 36);
            this.mLblAbstractBloc.Text = "label1";
            // 
            // mPanelButtons
            // 
            this.mPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPanelButtons.Location = new System.Drawing.Point(0, 398);
            this.mPanelButtons.Name = "mPanelButtons";
            this.mPanelButtons.Size = new System.Drawing.Size(480, 52);
            // 
            // mBtnZHE
            // 
            this.mBtnZHE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnZHE.Location = new System.Drawing.Point(317, 2);
            this.mBtnZHE.Name = "mBtnZHE";
            this.mBtnZHE.Size = new System.Drawing.Size(159, 31);
            this.mBtnZHE.TabIndex = 2;
            this.mBtnZHE.Text = "Ajouter&Zhe";
            this.mBtnZHE.Click += new System.EventHandler(this.mBtnZHE_Click);
            // 
            // mXyControl
            // 
            this.mXyControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mXyControl.Location = new System.Drawing.Point(0, 36);
            this.mXyControl.Name = "mXyControl";
            this.mXyControl.Size = new System.Drawing.Size(480, 90);
            this.mXyControl.TabIndex = 0;
            // 
            // mListeChoixControl
            // 
            this.mListeChoixControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mListeChoixControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mListeChoixControl.Location = new System.Drawing.Point(0, 126);
            this.mListeChoixControl.Name = "mListeChoixControl";
            this.mListeChoixControl.Size = new System.Drawing.Size(480, 272);
            this.mListeChoixControl.TabIndex = 1;
            // 
            // IndividuPuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mBtnZHE);
            this.Controls.Add(this.mPanelButtons);
            this.Controls.Add(this.mXyControl);
            this.Controls.Add(this.mLblAbstractBloc);
            this.Controls.Add(this.mListeChoixControl);
            this.Name = "IndividuPuControl";
            this.Size = new System.Drawing.Size(480, 450);
            this.ResumeLayout(false);
        }

        private ListeChoixControl mListeChoixControl;
        private System.Windows.Forms.Label mLblAbstractBloc;
        private XYControl mXyControl;
        private System.Windows.Forms.Panel mPanelButtons;
        private System.Windows.Forms.Button mBtnZHE;
    }
}
