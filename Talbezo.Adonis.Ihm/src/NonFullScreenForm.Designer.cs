namespace Talbezo.Adonis.Ihm
{
    partial class NonFullScreenForm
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPanelContent = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mTimer = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // mPanelContent
            // 
            this.mPanelContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mPanelContent.Location = new System.Drawing.Point(3, 45);
            this.mPanelContent.Name = "mPanelContent";
            this.mPanelContent.Size = new System.Drawing.Size(396, 238);
            this.mPanelContent.GotFocus += new System.EventHandler(this.mPanelContent_GotFocus);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.LightSeaGreen;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(396, 39);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mBtnOk
            // 
            this.mBtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnOk.BackColor = System.Drawing.Color.MediumAquamarine;
            this.mBtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOk.ForeColor = System.Drawing.Color.White;
            this.mBtnOk.Location = new System.Drawing.Point(356, 5);
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.Size = new System.Drawing.Size(42, 36);
            this.mBtnOk.TabIndex = 2;
            this.mBtnOk.TabStop = false;
            this.mBtnOk.Text = "ok";
            this.mBtnOk.Visible = false;
            // 
            // NonFullScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ClientSize = new System.Drawing.Size(402, 286);
            this.Controls.Add(this.mBtnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mPanelContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 52);
            this.MinimizeBox = false;
            this.Name = "NonFullScreenForm";
            this.Text = "Adonis";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mPanelContent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.Timer mTimer;
    }
}
