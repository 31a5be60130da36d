namespace Talbezo.Adonis.Saisie
{
    partial class ChgmtDirectionControl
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
            this.lblObjPrec = new System.Windows.Forms.Label();
            this.lblObjCour = new System.Windows.Forms.Label();
            this.lblDeplRel = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.lblPrecX = new System.Windows.Forms.Label();
            this.lblPrecY = new System.Windows.Forms.Label();
            this.lblCourantX = new System.Windows.Forms.Label();
            this.lblCourantY = new System.Windows.Forms.Label();
            this.lblDX = new System.Windows.Forms.Label();
            this.lblDY = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblObjPrec
            // 
            this.lblObjPrec.BackColor = System.Drawing.Color.Lavender;
            this.lblObjPrec.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblObjPrec.Location = new System.Drawing.Point(3, 46);
            this.lblObjPrec.Name = "lblObjPrec";
            this.lblObjPrec.Size = new System.Drawing.Size(133, 33);
            this.lblObjPrec.Text = "Obj. prec.";
            // 
            // lblObjCour
            // 
            this.lblObjCour.BackColor = System.Drawing.Color.Lavender;
            this.lblObjCour.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblObjCour.Location = new System.Drawing.Point(3, 91);
            this.lblObjCour.Name = "lblObjCour";
            this.lblObjCour.Size = new System.Drawing.Size(133, 33);
            this.lblObjCour.Text = "Obj. courant";
            // 
            // lblDeplRel
            // 
            this.lblDeplRel.BackColor = System.Drawing.Color.Lavender;
            this.lblDeplRel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblDeplRel.Location = new System.Drawing.Point(3, 137);
            this.lblDeplRel.Name = "lblDeplRel";
            this.lblDeplRel.Size = new System.Drawing.Size(133, 33);
            this.lblDeplRel.Text = "Dépl. relatif";
            // 
            // lblX
            // 
            this.lblX.BackColor = System.Drawing.Color.Lavender;
            this.lblX.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblX.Location = new System.Drawing.Point(148, 4);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(63, 33);
            this.lblX.Text = "X";
            this.lblX.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblY
            // 
            this.lblY.BackColor = System.Drawing.Color.Lavender;
            this.lblY.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblY.Location = new System.Drawing.Point(226, 4);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(63, 33);
            this.lblY.Text = "Y";
            this.lblY.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPrecX
            // 
            this.lblPrecX.BackColor = System.Drawing.Color.LavenderBlush;
            this.lblPrecX.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPrecX.Location = new System.Drawing.Point(148, 46);
            this.lblPrecX.Name = "lblPrecX";
            this.lblPrecX.Size = new System.Drawing.Size(63, 33);
            this.lblPrecX.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPrecY
            // 
            this.lblPrecY.BackColor = System.Drawing.Color.LavenderBlush;
            this.lblPrecY.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPrecY.Location = new System.Drawing.Point(226, 46);
            this.lblPrecY.Name = "lblPrecY";
            this.lblPrecY.Size = new System.Drawing.Size(63, 33);
            this.lblPrecY.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCourantX
            // 
            this.lblCourantX.BackColor = System.Drawing.Color.LavenderBlush;
            this.lblCourantX.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblCourantX.Location = new System.Drawing.Point(148, 91);
            this.lblCourantX.Name = "lblCourantX";
            this.lblCourantX.Size = new System.Drawing.Size(63, 33);
            this.lblCourantX.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCourantY
            // 
            this.lblCourantY.BackColor = System.Drawing.Color.LavenderBlush;
            this.lblCourantY.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblCourantY.Location = new System.Drawing.Point(226, 91);
            this.lblCourantY.Name = "lblCourantY";
            this.lblCourantY.Size = new System.Drawing.Size(63, 33);
            this.lblCourantY.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDX
            // 
            this.lblDX.BackColor = System.Drawing.Color.LavenderBlush;
            this.lblDX.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblDX.Location = new System.Drawing.Point(148, 137);
            this.lblDX.Name = "lblDX";
            this.lblDX.Size = new System.Drawing.Size(63, 33);
            this.lblDX.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDY
            // 
            this.lblDY.BackColor = System.Drawing.Color.LavenderBlush;
            this.lblDY.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblDY.Location = new System.Drawing.Point(226, 137);
            this.lblDY.Name = "lblDY";
            this.lblDY.Size = new System.Drawing.Size(63, 33);
            this.lblDY.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ChgmtDirectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.lblDY);
            this.Controls.Add(this.lblDX);
            this.Controls.Add(this.lblCourantY);
            this.Controls.Add(this.lblCourantX);
            this.Controls.Add(this.lblPrecY);
            this.Controls.Add(this.lblPrecX);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.lblDeplRel);
            this.Controls.Add(this.lblObjCour);
            this.Controls.Add(this.lblObjPrec);
            this.Name = "ChgmtDirectionControl";
            this.Size = new System.Drawing.Size(314, 180);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblObjPrec;
        private System.Windows.Forms.Label lblObjCour;
        private System.Windows.Forms.Label lblDeplRel;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblPrecX;
        private System.Windows.Forms.Label lblPrecY;
        private System.Windows.Forms.Label lblCourantX;
        private System.Windows.Forms.Label lblCourantY;
        private System.Windows.Forms.Label lblDX;
        private System.Windows.Forms.Label lblDY;
    }
}
