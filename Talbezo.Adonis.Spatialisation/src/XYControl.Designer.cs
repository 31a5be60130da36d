namespace Talbezo.Adonis.Spatialisation
{
    partial class XYControl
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
            this.mPaneCoordonnees = new System.Windows.Forms.Panel();
            this.mLblInfo = new System.Windows.Forms.Label();
            this.mSaisieXY = new Talbezo.Adonis.Saisie.SaisieXYControl();
            this.mPaneCoordonnees.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPaneCoordonnees
            // 
            this.mPaneCoordonnees.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPaneCoordonnees.BackColor = System.Drawing.Color.Transparent;
            this.mPaneCoordonnees.Controls.Add(this.mLblInfo);
            this.mPaneCoordonnees.Controls.Add(this.mSaisieXY);
            this.mPaneCoordonnees.Location = new System.Drawing.Point(3, 3);
            this.mPaneCoordonnees.Name = "mPaneCoordonnees";
            this.mPaneCoordonnees.Size = new System.Drawing.Size(455, 84);
            // 
            // mLblInfo
            // 
            this.mLblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mLblInfo.ForeColor = System.Drawing.Color.Blue;
            this.mLblInfo.Location = new System.Drawing.Point(7, 53);
            this.mLblInfo.Name = "mLblInfo";
            this.mLblInfo.Size = new System.Drawing.Size(445, 30);
            this.mLblInfo.Text = "Saisir les coordonnées";
            // 
            // mSaisieXY
            // 
            this.mSaisieXY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mSaisieXY.BackColor = System.Drawing.Color.LavenderBlush;
            this.mSaisieXY.Location = new System.Drawing.Point(3, 3);
            this.mSaisieXY.Name = "mSaisieXY";
            this.mSaisieXY.Size = new System.Drawing.Size(449, 46);
            this.mSaisieXY.TabIndex = 1;
            // 
            // XYControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mPaneCoordonnees);
            this.Name = "XYControl";
            this.Size = new System.Drawing.Size(460, 90);
            this.mPaneCoordonnees.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel mPaneCoordonnees;
        private System.Windows.Forms.Label mLblInfo;
        private Talbezo.Adonis.Saisie.SaisieXYControl mSaisieXY;
    }
}
