/*
 * Frame of a wizard for tests on variables. It shows one screen at a time in panel1 and hands all
 * navigation to the ControleurTestVariable singleton. "Valider" asks the controller to accept the
 * current screen, then moves the progress bar one step and calls EcranSuivant. "Retour" moves the
 * bar back and calls EcranPrecedent. An exception in either handler is traced, reported and closes
 * the form, and every close ends in QuitterForm on the controller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace Talbezo.Adonis.Variables
{
    public class GestionTestVariableForm : Form
    {
        /// <summary>
        /// Each step is 100 / nbEcrans in integer division. With 3 screens a step is 33, so the bar
        /// stops at 99. A value of zero makes the constructor throw DivideByZeroException.
        /// </summary>
        int nbEcrans;
        private TypeGestionVariableTest typeGestion;

        public GestionTestVariableForm(TypeGestionVariableTest type, int nbEcrans)
        {
            InitializeComponent();

            typeGestion = type;
            this.nbEcrans = nbEcrans;
            // Fills the first step so the bar already counts the screen shown on opening.
            if (progressBar1.Value + 100 / nbEcrans <= 100)
            {
                this.progressBar1.Value = this.progressBar1.Value + 100 / nbEcrans;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Retour";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Valider";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 495);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(474, 37);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 490);
            // 
            // GestionTestVariableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "GestionTestVariableForm";
            this.Text = "Gestion des Tests sur Variable";
            this.Closed += new EventHandler(GestionVariableForm_Closed);
            this.ResumeLayout(false);
        }

        #endregion


        /// <summary>
        /// Holds the type given to the constructor. The setter lets it be changed while the form is
        /// open.
        /// </summary>
        public TypeGestionVariableTest TypeGestion
        {
            get { return this.typeGestion; }
            set { this.typeGestion = value; }
        }

        /// <summary>
        /// The panel holds at most one screen. The getter returns null while the panel is empty.
        /// </summary>
        public Control EcranCourant
        {

            get
            {

                if (this.panel1.Controls.Count == 0)
                {
                    return null;
                }
                else
                {
                    return this.panel1.Controls[0];
                }
            }

            set
            {

                // Controls.Clear detaches the old screen without disposing it, so its owner stays
                // responsible for it.
                this.panel1.Controls.Clear();
                if (value != null)
                {
                    this.panel1.Controls.Add(value);
                }

            }
        }


        /// <summary>
        /// panel1.Controls[0] throws when no screen is shown, and the catch below handles it. The
        /// guard keeps Value at or below the default maximum of 100: with 3 screens at 99, adding
        /// 33 would give 132, so the bar stays put.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                // valide l'ecran courant        
                if (ControleurTestVariable.Instance.EcranValide(this.panel1.Controls[0]))
                {
                    // affiche l'ecran suivant
                    if (this.progressBar1.Value + 100 / nbEcrans <= 100)
                    {
                        this.progressBar1.Value = this.progressBar1.Value + 100 / this.nbEcrans;
                    }
                    ControleurTestVariable.Instance.EcranSuivant();
                }
            }
            catch (Exception ex)
            {
                // Closing here also fires the Closed handler, so the controller is told to quit.
                Trace.WriteLine("Erreur : " + ex.Message);
                MessageBox.Show("Opération impossible. \nVérifiez que le type de la variable est compatible.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// The bar moves back before EcranPrecedent runs, whatever the controller then does. The
        /// guard stops Value from going below zero, where ProgressBar would throw.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // affiche l'ecran precedent
                if (this.progressBar1.Value - 100 / this.nbEcrans >= 0)
                {
                    this.progressBar1.Value = this.progressBar1.Value - 100 / nbEcrans;
                }
                ControleurTestVariable.Instance.EcranPrecedent();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erreur : " + ex.Message);
                MessageBox.Show("Merci de recommencer l'operation.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// Runs on every close path, the catch blocks included.
        /// </summary>
        private void GestionVariableForm_Closed(object sender, EventArgs e)
        {
            ControleurTestVariable.Instance.QuitterForm();
        }

    }
}
