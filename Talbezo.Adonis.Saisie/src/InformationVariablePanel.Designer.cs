namespace Talbezo.Adonis.Saisie
{
    partial class InformationVariablePanel
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDispo;
        private System.Windows.Forms.Label lblChemin;
        private System.Windows.Forms.Label lblTrait;
        private System.Windows.Forms.Label lblVar;
        private System.Windows.Forms.LinkLabel linkLabel1;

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
            this.lblDispo = new System.Windows.Forms.Label();
            this.lblChemin = new System.Windows.Forms.Label();
            this.lblTrait = new System.Windows.Forms.Label();
            this.lblVar = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblDispo
            // 
            this.lblDispo.BackColor = System.Drawing.Color.Lavender;
            this.lblDispo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblDispo.Location = new System.Drawing.Point(3, 4);
            this.lblDispo.Name = "lblDispo";
            this.lblDispo.Size = new System.Drawing.Size(358, 32);
            this.lblDispo.Text = "dispositif";
            // 
            // lblChemin
            // 
            this.lblChemin.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblChemin.Location = new System.Drawing.Point(22, 36);
            this.lblChemin.Name = "lblChemin";
            this.lblChemin.Size = new System.Drawing.Size(339, 32);
            this.lblChemin.Text = "chemin";
            // 
            // lblTrait
            // 
            this.lblTrait.BackColor = System.Drawing.Color.Lavender;
            this.lblTrait.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblTrait.Location = new System.Drawing.Point(3, 154);
            this.lblTrait.Name = "lblTrait";
            this.lblTrait.Size = new System.Drawing.Size(358, 60);
            this.lblTrait.Text = "traitement";
            // 
            // lblVar
            // 
            this.lblVar.BackColor = System.Drawing.Color.Lavender;
            this.lblVar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVar.Location = new System.Drawing.Point(3, 77);
            this.lblVar.Name = "lblVar";
            this.lblVar.Size = new System.Drawing.Size(358, 32);
            this.lblVar.Text = "variable";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.linkLabel1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.linkLabel1.Location = new System.Drawing.Point(22, 110);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(339, 35);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.Text = "details";
            // 
            // InformationVariablePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblVar);
            this.Controls.Add(this.lblTrait);
            this.Controls.Add(this.lblChemin);
            this.Controls.Add(this.lblDispo);
            this.Name = "InformationVariablePanel";
            this.Size = new System.Drawing.Size(364, 220);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
