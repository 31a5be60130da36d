namespace Talbezo.Adonis.Saisie
{
    partial class RfidCodebarreControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.mBtnRfid = new System.Windows.Forms.Button();
            this.mCodebarreTextControl = new Talbezo.Adonis.Ihm.CodebarreTextControl();
            this.SuspendLayout();
            // 
            // mBtnRfid
            // 
            this.mBtnRfid.BackColor = System.Drawing.Color.PaleGreen;
            this.mBtnRfid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBtnRfid.Location = new System.Drawing.Point(0, 0);
            this.mBtnRfid.Name = "mBtnRfid";
            this.mBtnRfid.Size = new System.Drawing.Size(300, 96);
            this.mBtnRfid.TabIndex = 17;
            this.mBtnRfid.Text = "RFID";
            this.mBtnRfid.Visible = false;
            // 
            // mCodebarreTextControl
            // 
            this.mCodebarreTextControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCodebarreTextControl.Location = new System.Drawing.Point(0, 0);
            this.mCodebarreTextControl.Name = "mCodebarreTextControl";
            this.mCodebarreTextControl.Size = new System.Drawing.Size(300, 96);
            this.mCodebarreTextControl.TabIndex = 18;
            // 
            // RfidCodebarreControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mCodebarreTextControl);
            this.Controls.Add(this.mBtnRfid);
            this.Name = "RFIDCodebarreControl";
            this.Size = new System.Drawing.Size(300, 96);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button mBtnRfid;
        private Talbezo.Adonis.Ihm.CodebarreTextControl mCodebarreTextControl;
    }
}
