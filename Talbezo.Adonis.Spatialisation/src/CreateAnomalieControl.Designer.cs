namespace Talbezo.Adonis.Spatialisation
{
    partial class CreateAnomalieControl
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
            this.label4 = new System.Windows.Forms.Label();
            this.btnValider = new System.Windows.Forms.Button();
            this.mContent = new System.Windows.Forms.Panel();
            this.mLblInfo = new System.Windows.Forms.Label();
            this.mTxtAnomalie = new System.Windows.Forms.TextBox();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.mContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label4.Location = new System.Drawing.Point(15, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(312, 33);
            this.label4.Text = "Commentaire:";
            // 
            // btnValider
            // 
            this.btnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnValider.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnValider.ForeColor = System.Drawing.Color.Green;
            this.btnValider.Location = new System.Drawing.Point(6, 262);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(144, 35);
            this.btnValider.TabIndex = 1;
            this.btnValider.Text = "Valider";
            this.btnValider.Click += new System.EventHandler(this.btnValider_Click);
            // 
            // mContent
            // 
            this.mContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.mContent.Controls.Add(this.mLblInfo);
            this.mContent.Controls.Add(this.mTxtAnomalie);
            this.mContent.Controls.Add(this.label4);
            this.mContent.Location = new System.Drawing.Point(0, 2);
            this.mContent.Name = "mContent";
            this.mContent.Size = new System.Drawing.Size(342, 253);
            // 
            // mLblInfo
            // 
            this.mLblInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.mLblInfo.Font = new System.Drawing.Font("Tahoma", 8F);
            this.mLblInfo.ForeColor = System.Drawing.Color.Blue;
            this.mLblInfo.Location = new System.Drawing.Point(15, 0);
            this.mLblInfo.Name = "mLblInfo";
            this.mLblInfo.Size = new System.Drawing.Size(312, 33);
            this.mLblInfo.Text = "Commentaire:";
            // 
            // mTxtAnomalie
            // 
            this.mTxtAnomalie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTxtAnomalie.Font = new System.Drawing.Font("Tahoma", 8F);
            this.mTxtAnomalie.Location = new System.Drawing.Point(15, 60);
            this.mTxtAnomalie.Multiline = true;
            this.mTxtAnomalie.Name = "mTxtAnomalie";
            this.mTxtAnomalie.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mTxtAnomalie.Size = new System.Drawing.Size(312, 190);
            this.mTxtAnomalie.TabIndex = 0;
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnnuler.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnAnnuler.Location = new System.Drawing.Point(185, 261);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(144, 35);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // CreateAnomalieControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mContent);
            this.Controls.Add(this.btnValider);
            this.Controls.Add(this.btnAnnuler);
            this.Name = "CreateAnomalieControl";
            this.Size = new System.Drawing.Size(345, 300);
            this.mContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnValider;
        private System.Windows.Forms.Panel mContent;
        private System.Windows.Forms.TextBox mTxtAnomalie;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Label mLblInfo;

    }
}
