namespace Talbezo.Adonis.Ihm
{
    partial class AutoCompleteTextBox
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.innerTextBox = new System.Windows.Forms.TextBox();
            this.innerComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // innerTextBox
            // 
            this.innerTextBox.Location = new System.Drawing.Point(0, 0);
            this.innerTextBox.Name = "innerTextBox";
            this.innerTextBox.Size = new System.Drawing.Size(76, 21);
            this.innerTextBox.TabIndex = 0;
            // 
            // innerComboBox
            // 
            this.innerComboBox.Location = new System.Drawing.Point(0, -1);
            this.innerComboBox.Name = "innerComboBox";
            this.innerComboBox.Size = new System.Drawing.Size(91, 22);
            this.innerComboBox.TabIndex = 1;
            // 
            // AutoCompleteTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.innerTextBox);
            this.Controls.Add(this.innerComboBox);
            this.Name = "AutoCompleteTextBox";
            this.Size = new System.Drawing.Size(107, 25);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox innerTextBox;
        private System.Windows.Forms.ComboBox innerComboBox;
    }
}
