/*
 * Step-by-step window for managing variables. panel1 holds the current screen, the progress bar
 * shows progress through nbEcrans screens, and all navigation goes to the ControleurVariable
 * singleton. "Valider" advances only after the controller accepts the current screen. "Retour"
 * steps back unconditionally. An exception in either handler is traced, reported and closes the
 * window, and every close ends in QuitterForm on the controller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace Talbezo.Adonis.Variables
{
    public class GestionVariableForm : Form
    {
        /// <summary>
        /// Must not be zero. The step is 100 / nbEcrans in integer division: 4 screens reach
        /// exactly 100, while 6 screens give steps of 16 and stop at 96.
        /// </summary>
        private int nbEcrans;

        public GestionVariableForm(int nbEcrans)
        {
            InitializeComponent();

            this.nbEcrans = nbEcrans;
            // Fills the first step so the bar counts the screen shown on opening.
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
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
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
            this.menuItem1.Click += new System.EventHandler(this.menuItemAnnuler_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Valider";
            this.menuItem2.Click += new System.EventHandler(this.menuItemValider_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 487);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 493);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(474, 37);
            // 
            // GestionVariableForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "GestionVariableForm";
            this.Text = "Gestion des Variables";
            this.Closed += new System.EventHandler(this.GestionVariableForm_Closed);
            this.ResumeLayout(false);

        }

        #endregion


        /// <summary>
        /// At most one screen is shown. The getter returns null when the panel is empty.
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
                // The old screen is detached, not disposed. A null value leaves the panel empty.
                this.panel1.Controls.Clear();
                if (value != null)
                {
                    this.panel1.Controls.Add(value);
                }
            }
        }


        /// <summary>
        /// If no screen is shown, Controls[0] throws and the window closes through the catch. The
        /// bar moves before EcranSuivant, so a failure inside it closes the window with the bar
        /// already advanced.
        /// </summary>
        private void menuItemValider_Click(object sender, EventArgs e)
        {
            try
            {
                // valide l'ecran courant        

                if (ControleurVariable.Instance.EcranValide(this.panel1.Controls[0]))
                {
                    // affiche l'ecran suivant
                    if (this.progressBar1.Value + 100 / nbEcrans <= 100)
                    {
                        this.progressBar1.Value = this.progressBar1.Value + 100 / this.nbEcrans;
                    }
                    ControleurVariable.Instance.EcranSuivant();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erreur : " + ex.Message);
                MessageBox.Show("Merci de recommencer l'operation.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        /// <summary>
        /// The bar moves back before EcranPrecedent, whatever its result. Example: with 5 screens,
        /// 20 drops to 0 and then stays at 0.
        /// </summary>
        private void menuItemAnnuler_Click(object sender, EventArgs e)
        {
            try
            {
                // affiche l'ecran precedent
                if (this.progressBar1.Value - 100 / this.nbEcrans >= 0)
                {
                    this.progressBar1.Value = this.progressBar1.Value - 100 / nbEcrans;
                }
                ControleurVariable.Instance.EcranPrecedent();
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
            ControleurVariable.Instance.QuitterForm();
        }
    }
}
