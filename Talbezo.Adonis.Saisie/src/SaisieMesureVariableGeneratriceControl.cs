/*
 * Shows the measures generated from an integer generating measure and lets the user validate or
 * abandon them. AfficheVariables hands the generator's business object and the measures to a
 * ControleurMesureVariableList bound to the embedded list panel. It then builds a breadcrumb from
 * the chain of parent generators, root first, and fills the panel. Validating, from the button or
 * the panel's ValideMesures event, asks the controller to check the current panels and closes the
 * parent form with Yes on success. Cancel and stop both close it with Cancel, asking for
 * confirmation first when the panel reports changes.
 */
namespace Talbezo.Adonis.Saisie
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Talbezo.Adonis.Ihm;
    using Talbezo.Adonis.Ihm.FilAriane;
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
    using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
    using Talbezo.Adonis.Variables;

    public partial class SaisieMesureVariableGeneratriceControl : UserControl, IInformationMessage
    {
        /// <summary>
        /// Created once in the constructor and released in Dispose; every call to AfficheVariables
        /// reuses it through Change.
        /// </summary>
        private ControleurMesureVariableList mMesureVariableListControleurGeneree;

        public SaisieMesureVariableGeneratriceControl()
        {
            InitializeComponent();

            // The panel's own validation request and the Validate button run the same method, so
            // both close the form only on success.
            mPanelMesureVariableListe.ValideMesures += (source, e) => this.mBtnValider_Click(source, e);

            // Read after InitializeComponent, so it captures the panel's designed Top position.
            mPanelMesureVariableListe.TopPositionFormulaire = mPanelMesureVariableListe.Top;
            mBtnValider.Click += (source, e) => this.mBtnValider_Click(source, e);

            // Built last because it needs the panel that InitializeComponent creates.
            mMesureVariableListControleurGeneree = new ControleurMesureVariableList(PanelMesureVariableListe, this, true);
        }

        internal MesureVariableListe PanelMesureVariableListe 
        {
            get
            {
                return this.mPanelMesureVariableListe;
            }
        }

        /// <summary>
        /// generatrice must not be null, since its ObjetMetier and Valeur are read directly.
        /// </summary>
        public void AfficheVariables(MesureVariableEntiere generatrice, int indiceGeneree, IList<MesureVariable> mesures, IList<MesureVariable> mesuresPrechargees)
        {
            MesureVariableEntiere generatriceCourant = generatrice;

            this.mMesureVariableListControleurGeneree.Change(generatrice.ObjetMetier, mesures, mesuresPrechargees);

            List<MesureVariableEntiere> listeGeneratrices = new List<MesureVariableEntiere>();

            // Follows the MesureGeneratrice links upward and inserts each one at the front, so the
            // list runs from the root to generatrice. For example, C generated by B, which was
            // generated by A, gives [A, B, C]. The walk stops when a parent is null or is not a
            // MesureVariableEntiere.
            while (generatriceCourant != null)
            {
                listeGeneratrices.Insert(0, generatriceCourant);
                generatriceCourant = generatriceCourant.MesureGeneratrice as MesureVariableEntiere;
            }

            this.mFilArianeControl.Clear();

            int valeurSuivante = generatrice.Valeur;
            int indiceSuivant = indiceGeneree;
            for (int i = 0; i < listeGeneratrices.Count; i++)
            {
                MesureVariableEntiere mesureCourante = listeGeneratrices[i];

                // Each level shows the index of the level below it out of its own Valeur. With [A,
                // B], A uses B.IndiceGeneratrice and B, the last level, uses indiceGeneree; both
                // numbers go through CalculeIndiceGeneratrice.
                indiceSuivant = indiceGeneree;
                if (i < listeGeneratrices.Count - 1)
                {
                    MesureVariableEntiere mesureSuivante = listeGeneratrices[i + 1];
                    indiceSuivant = mesureSuivante.IndiceGeneratrice;
                }

                VariableGeneratrice variable = mesureCourante.Variable as VariableGeneratrice;
                // A level whose variable is not a VariableGeneratrice ends the breadcrumb, so
                // deeper levels are not shown.
                if (variable == null)
                {
                    break;
                }

                string nomVariableGeneree = VariableGeneratriceUtils.CalculeNomGenere(variable);

                valeurSuivante = mesureCourante.Valeur;
                FilElement element = this.mFilArianeControl.AjouteElement(string.Empty, nomVariableGeneree + " " + VariableGeneratriceUtils.CalculeIndiceGeneratrice(mesureCourante, indiceSuivant) + "/" + VariableGeneratriceUtils.CalculeIndiceGeneratrice(mesureCourante, valeurSuivante));
                element.ElementIhm.BackColor = System.Drawing.Color.Chocolate;
                element.ElementIhm.ForeColor = System.Drawing.Color.Wheat;
            }

            mPanelMesureVariableListe.AfficheVariables(mesures, mesuresPrechargees);

            // A null list shows no message; only an empty one does.
            if (mesures != null && mesures.Count() == 0)
            {
                mPanelMesureVariableListe.AfficheInformation("Aucune variable générée n'est définie.");
            }
        }

        /// <summary>
        /// Action du clic sur bouton valider
        /// </summary>
        /// <param name="sender">envoyeur</param>
        /// <param name="e">arguments</param>
        private void mBtnValider_Click(object sender, EventArgs e)
        {
            // When validation fails the dialog stays open, so the user can correct the entries.
            if (this.ValiderChangement() == true)
            {
                Form parentForm = FormUtil.GetParentForm(this);

                // Outside a form nothing is closed.
                if (parentForm != null)
                {
                    FormUtil.CloseDialog(parentForm, System.Windows.Forms.DialogResult.Yes);
                }
            }
        }

        /// <summary>
        /// Demande la validation des changements
        /// </summary>
        /// <returns>Tous les changements sont valides</returns>
        private bool ValiderChangement()
        {
            bool valeurChangee;
            // Only the overall validity matters here, so whether any value changed is discarded.
            return this.mMesureVariableListControleurGeneree.ValideMesuresCourantes(this.mPanelMesureVariableListe.MesureVariablePanels, out valeurChangee);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Focus can arrive during teardown; forwarding it to a disposed panel is avoided.
            if (this.IsDisposed == true)
            {
                return;
            }

            base.OnGotFocus(e);
            // Passes focus on to the measure list, where entry takes place.
            this.mPanelMesureVariableListe.Focus();
        }

        #region Implementation de IInformationMessage

        public void AfficheMessage(string message, bool warn)
        {
            if (warn == true)
            {
                this.mLblInformation.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.mLblInformation.ForeColor = System.Drawing.Color.Black;
            }

            this.mLblInformation.Text = message;
        }
        #endregion Implementation de IInformationMessage

        internal void imgAnnulerSaisie_Click(object sender, EventArgs e)
        {
            bool sortieEdition = true;
            // Confirmation is asked only when the panel reports changes, and the default button is
            // the second one, No.
            if (this.PanelMesureVariableListe.Changed == true)
            {
                DialogResult dr = MessageBox.Show("Attention!! Des mesures ont été saisies. " +
                    "\nEtes-vous sûr de vouloir supprimer le niveau en cours saisie?", "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                // Any answer except Yes keeps the dialog open.
                if (dr != DialogResult.Yes)
                {
                    sortieEdition = false;
                }
            }

            if (sortieEdition == true)
            {
                var parentForm = FormUtil.GetParentForm(this);

                if (parentForm != null)
                {
                    FormUtil.CloseDialog(parentForm, System.Windows.Forms.DialogResult.Cancel);
                }
            }
        }

        private void mBtnArret_Click(object sender, EventArgs e)
        {
            // The stop button uses exactly the same confirmation and Cancel close as the cancel
            // image.
            imgAnnulerSaisie_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();

                if (this.mMesureVariableListControleurGeneree != null)
                {
                    this.mMesureVariableListControleurGeneree.Dispose();
                    // Setting the field to null makes a second Dispose call skip the controller.
                    this.mMesureVariableListControleurGeneree = null;
                }
            }
            base.Dispose(disposing);
        }

    }
}
