/*
 * Runs the home window: a banner image, a title label, and one content control at a time below
 * them. SelectControl replaces the previous content control with the new one, sets the title,
 * sizes the new control to fill the space under the title and gives it focus. ControlCourant
 * returns the control currently shown. Key presses reach the form first, and some of them colour
 * the focused control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Ihm.Configuration;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// handles of the home page
    /// </summary>
    public partial class AccueilForm : Form
    {
        /// <summary>control visible on the page</summary>
        private Control mControleCourant = null;


        /// <summary>Constructor by default</summary>
        internal AccueilForm()
        {
            this.InitializeComponent();

            this.mLblTitre.Enabled = true;
            // The configured colours replace the label colours set in the designer.
            this.mLblTitre.BackColor = AdonisConfiguration.Instance.SaisieTitreCouleurFond;
            this.mLblTitre.ForeColor = AdonisConfiguration.Instance.SaisieTitreCouleurAvantPlan;

        }

        /// <summary>
        /// Gets the selected control
        /// </summary>
        internal Control ControlCourant
        {
            get { return this.mControleCourant; }
        }

        /// <summary>
        /// Selects a <see cref="Control"/>
        /// </summary>
        /// <param name="control">The control to be selected</param>
        /// <param name="titre">The title of the control to be selected</param>
        internal void SelectControl(Control control, string titre)
        {
            //masquer l'ancien controle sic'est pas null
            if (this.mControleCourant != null)
            {
                // The previous control is hidden and removed from the form's controls before the
                // new one is added, so only one content control is attached at a time.
                this.mControleCourant.Visible = false;
                this.mControleCourant.SelectNextControl(null, true, true, true, true);
                this.Controls.Remove(this.mControleCourant);
            }

            this.ChangerTitre(titre);

            this.mControleCourant = control;
            this.mControleCourant.Dock = DockStyle.None;
            // Anchoring on all four sides makes the control grow and shrink with the form once it
            // has its starting bounds.
            this.mControleCourant.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            //afficher le nouveau
            this.mControleCourant = control;
            this.mControleCourant.Width = this.Width;
            this.mControleCourant.Left = 0;
            // The control starts just below the title label. With the designer values, before DPI
            // scaling, the label runs from 94 to 130, so a form 536 high gives the control a
            // height of 406.
            this.mControleCourant.Top = this.mLblTitre.Bottom;
            this.mControleCourant.Height = this.Height - this.mLblTitre.Bottom;
            this.Controls.Add(this.mControleCourant);
            this.mControleCourant.Visible = true;
            // Moves focus to the first tab-stop child of the new control, then focuses the control
            // itself.
            this.mControleCourant.SelectNextControl(control, true, true, true, true);
            this.mControleCourant.Focus();
        }

        /// <summary>
        /// Change the title of the control displayed
        /// </summary>
        /// <param name="titre">the title to replace the current one</param>
        internal void ChangerTitre(string titre)
        {
            this.mLblTitre.Text = titre;
        }

        /// <summary>
        /// handles the key events on the page
        /// </summary>
        /// <param name="sender">the <see cref="Object"/> that fired the event</param>
        /// <param name="e">Caracteristics of the event and the <see cref="KeyEventArgs"/> </param>
        private void AccueilForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in the designer, lets the form see F3, F4 and Ctrl+A before the
            // focused child control does; any of these paints the focused control red.
            if (e.KeyCode == Keys.F3 || e.KeyCode == Keys.F4 || (e.KeyCode == Keys.A && e.Control))
            {
                Control ctrlFocus = FormUtil.FindFocusedControl(this);
                if (ctrlFocus != null)
                {
                    ctrlFocus.BackColor = Color.Red;
                }
            }
        }

    }
}
