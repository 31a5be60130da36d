using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.FilAriane;

namespace Talbezo.Adonis.Spatialisation
{
    public partial class SpatialisationControl
    {
        private System.ComponentModel.IContainer components;
        private FilArianeControl mFilArianeControl;
        private Panel mPanelContent;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mFilArianeControl = new FilArianeControl();
            this.mPanelContent = new Panel();
            this.SuspendLayout();
            // 
            // mFilArianeControl
            // 
            this.mFilArianeControl.AfficheTitre = true;
            this.mFilArianeControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mFilArianeControl.BackColor = SystemColors.ActiveCaptionText;
            this.mFilArianeControl.Location = new Point(0, 0);
            this.mFilArianeControl.Name = "mFilArianeControl";
            this.mFilArianeControl.Size = new Size(477, 75);
            this.mFilArianeControl.TabIndex = 0;
            this.mFilArianeControl.TabStop = false;
            // 
            // mPanelContent
            // 
            this.mPanelContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mPanelContent.BackColor = SystemColors.AppWorkspace;
            this.mPanelContent.Location = new Point(5, 75);
            this.mPanelContent.Name = "mPanelContent";
            this.mPanelContent.Size = new Size(472, 500);
            // 
            // SpatialisationControl
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.mPanelContent);
            this.Controls.Add(this.mFilArianeControl);
            this.Name = "SpatialisationControl";
            this.Size = new Size(480, 578);
            this.ResumeLayout(false);
        }
    }
}
