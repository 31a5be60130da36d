/*
 * Frame of the single-screen flow on the metadata to enter. It shows the screen in panel1 and hands
 * all navigation to the ControleurMetadonneeAsaisir singleton. "Valider" asks the controller to
 * accept the current screen, then calls EcranSuivant. "Retour" calls EcranPrecedent. An exception
 * in either handler is traced, reported and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Talbezo.Adonis.Variables
{
    public class GestionMetadonneeForm : Form
    {
        private TypeGestionMetadonnee typeGestion;

        public GestionMetadonneeForm(TypeGestionMetadonnee type)
        {
            InitializeComponent();

            typeGestion = type;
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
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(480, 536);
            // 
            // GestionMetadonneeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(480, 536);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 52);
            this.Menu = this.mainMenu1;
            this.Name = "GestionMetadonneeForm";
            this.Text = "Gestion des Métadonnées";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Holds the type given to the constructor.
        /// </summary>
        public TypeGestionMetadonnee TypeGestion
        {
            get { return this.typeGestion; }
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

        private void menuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                // valide l'ecran courant        
                if (ControleurMetadonneeAsaisir.Instance.EcranValide(this.EcranCourant))
                {
                    ControleurMetadonneeAsaisir.Instance.EcranSuivant();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erreur : " + ex.Message);
                MessageBox.Show("Merci de recommencer l'operation.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // affiche l'ecran precedent
                ControleurMetadonneeAsaisir.Instance.EcranPrecedent();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erreur : " + ex.Message);
                MessageBox.Show("Merci de recommencer l'operation.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }
    }
}
