namespace Talbezo.Adonis.Saisie
{
    partial class MetadonneeControl1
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.mTxtDonnee = new System.Windows.Forms.TextBox();
            this.mTxtCommentaire = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mBtnLire = new System.Windows.Forms.Button();
            this.mBtnSupprime = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 35);
            this.label1.Text = "Nom : ";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.textBox1.Location = new System.Drawing.Point(119, 35);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(304, 41);
            this.textBox1.TabIndex = 15;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.linkLabel1.Location = new System.Drawing.Point(257, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(173, 35);
            this.linkLabel1.TabIndex = 10;
            this.linkLabel1.Text = "Categories";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // linkLabel2
            // 
            this.linkLabel2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.linkLabel2.Location = new System.Drawing.Point(215, 76);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(208, 35);
            this.linkLabel2.TabIndex = 11;
            this.linkLabel2.Text = "Mots Clés";
            this.linkLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel2.Visible = false;
            this.linkLabel2.Click += new System.EventHandler(this.linkLabel2_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(143, 35);
            this.label4.Text = "Nature :";
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(119, 81);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(303, 41);
            this.comboBox1.TabIndex = 16;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(143, 35);
            this.label5.Text = "Donnée :";
            // 
            // mTxtDonnee
            // 
            this.mTxtDonnee.Location = new System.Drawing.Point(119, 133);
            this.mTxtDonnee.Multiline = true;
            this.mTxtDonnee.Name = "mTxtDonnee";
            this.mTxtDonnee.Size = new System.Drawing.Size(303, 41);
            this.mTxtDonnee.TabIndex = 1;
            // 
            // mTxtCommentaire
            // 
            this.mTxtCommentaire.Location = new System.Drawing.Point(4, 276);
            this.mTxtCommentaire.Multiline = true;
            this.mTxtCommentaire.Name = "mTxtCommentaire";
            this.mTxtCommentaire.ReadOnly = true;
            this.mTxtCommentaire.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mTxtCommentaire.Size = new System.Drawing.Size(418, 117);
            this.mTxtCommentaire.TabIndex = 4;
            this.mTxtCommentaire.TabStop = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline);
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(262, 31);
            this.label3.Text = "Nouvelle Métadonnée : ";
            // 
            // mBtnLire
            // 
            this.mBtnLire.Location = new System.Drawing.Point(257, 232);
            this.mBtnLire.Name = "mBtnLire";
            this.mBtnLire.Size = new System.Drawing.Size(165, 38);
            this.mBtnLire.TabIndex = 3;
            this.mBtnLire.Text = "Ecouter";
            this.mBtnLire.Click += new System.EventHandler(this.mBtnLire_Click);
            // 
            // mBtnSupprime
            // 
            this.mBtnSupprime.Location = new System.Drawing.Point(86, 232);
            this.mBtnSupprime.Name = "mBtnSupprime";
            this.mBtnSupprime.Size = new System.Drawing.Size(165, 38);
            this.mBtnSupprime.TabIndex = 2;
            this.mBtnSupprime.Text = "Supprimer";
            this.mBtnSupprime.Click += new System.EventHandler(this.mBtnSupprime_Click);
            // 
            // MetadonneeControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mBtnSupprime);
            this.Controls.Add(this.mBtnLire);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mTxtCommentaire);
            this.Controls.Add(this.mTxtDonnee);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "MetadonneeControl1";
            this.Size = new System.Drawing.Size(430, 396);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox mTxtDonnee;
        private System.Windows.Forms.TextBox mTxtCommentaire;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button mBtnLire;
        private System.Windows.Forms.Button mBtnSupprime;
    }
}
