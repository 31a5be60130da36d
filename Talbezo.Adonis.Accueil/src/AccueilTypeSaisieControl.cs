/*
 * Lets the user choose the kind of task with five radio buttons and stores that choice as a
 * TypeSaisie value, which the host reads through TypeSaisieCourant. Init refreshes the
 * ProjetSaisieManager singleton and enables each project button only when its list is not empty.
 * It then checks the first enabled button in a fixed order, with Transfert as the fallback.
 * CalculTypeSaisie turns the checked button into the TypeSaisie value and a count shown in the
 * description label. Titre reports the connection state from AuthentificationDao.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Accueil
{
    /// <summary> handles every actions related to the home page: the choice of creating, taking back or edit an experimentation project</summary>
    internal partial class AccueilTypeSaisieControl : UserControl,IAccueilContenu
    {
        /// <summary>projets saisie</summary>
        private TypeSaisie mTypeSaisie = TypeSaisie.NonDefini;


        /// <summary> initialization </summary>
        internal AccueilTypeSaisieControl()
        {
            this.InitializeComponent();
            // The handlers are attached after InitializeComponent, so the designer's default check
            // on Nouvelle Saisie does not trigger a calculation; the explicit call in Init covers
            // it.
            this.mRdBtnControle.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
            this.mRdBtnNouvelleSaisie.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
            this.mRdBtnRepriseSaisie.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
            this.mRdBtnSaisieIdentite.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
            mRdBtnTransfert.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
            // Running Init here means the stored type is set before the control is first shown, so
            // it never stays NonDefini.
            this.Init();
        }

        /// <summary><see cref="TypeSaisie"/>
        /// the corresponding <see cref="TypeSaisie"/> for the project
        /// </summary>
        internal TypeSaisie TypeSaisieCourant
        {
            get { return this.mTypeSaisie; }
        }

        #region IAccueilContenu Membres

        /// <summary>
        /// gets the connection type on the home page based on the current connection state
        /// </summary>
        public string Titre
        {
            get
            {
                switch (AuthentificationDao.Instance.TypeConnection)
                {
                    case TypeAuthentification.Authentifie: return "Connexion Authentifiée";
                    case TypeAuthentification.Identifie: return "Connexion Identifiée";
                    case TypeAuthentification.NonAuthentifie:
                    // The default branch also covers any connection type not listed, which is
                    // shown as unauthenticated.
                    default:
                        return "Connexion Non Authentifiée";
                }

            }
        }

        #endregion

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio_button = sender as RadioButton;
            // Checking one radio button raises CheckedChanged on both the button being cleared and
            // the new one; the Checked test limits the calculation to the new one.
            if (radio_button != null && radio_button.Checked)
            {
                this.CalculTypeSaisie();
            }
        }

        /// <summary>
        /// initializes the section "type of task" with local informations (do not need refreshing the page on every click)
        /// </summary>
        public void Init()
        {
           ProjetSaisieManager manager = ProjetSaisieManager.Instance;
            // Init must run before the counts are read, because the lists below and in
            // CalculTypeSaisie come from this refresh.
            manager.Init();

            // Transfert is never disabled, so it stays available as the fallback when every
            // project list is empty.
            this.mRdBtnNouvelleSaisie.Enabled = manager.ProjetsSaisieNonCommence.Count != 0;
            this.mRdBtnRepriseSaisie.Enabled = manager.ProjetsSaisieEnCours.Count != 0;
            this.mRdBtnControle.Enabled = manager.ProjetsControle.Count != 0;
            this.mRdBtnSaisieIdentite.Enabled = manager.ProjetsSpatialisation.Count != 0;

            // Priority order: new entry, then resume, then control, then spatialisation. For
            // example, with no new projects but two in progress, Reprendre is checked.
            if (this.mRdBtnNouvelleSaisie.Enabled)
            {
                this.mRdBtnNouvelleSaisie.Checked = true;
            }
            else if (this.mRdBtnRepriseSaisie.Enabled)
            {
                this.mRdBtnRepriseSaisie.Checked = true;
            }
            else if (this.mRdBtnControle.Enabled)
            {
                this.mRdBtnControle.Checked = true;
            }
            else if (this.mRdBtnSaisieIdentite.Enabled)
            {
                this.mRdBtnSaisieIdentite.Checked = true;
            }
            else
            {
                this.mRdBtnTransfert.Checked = true;
            }

            // Called explicitly because checking a button that is already checked raises no
            // CheckedChanged event.
            this.CalculTypeSaisie();
            // Moves focus to the first tab-stop control inside this control, with wrap-around.
            this.SelectNextControl(this, true, true, true, true);
        }

        /// <summary>
        /// computes the kind of task
        /// </summary>
        private void CalculTypeSaisie()
        {
            // Radio buttons in the same container exclude each other, so at most one branch
            // applies. If none is checked, the type and text keep their previous values.
            if (this.mRdBtnControle.Checked)
            {
                this.mTypeSaisie = TypeSaisie.Controle;
                // InvariantCulture keeps the count in plain digits whatever the device's regional
                // settings.
                this.mLblDescription.Text = string.Format(CultureInfo.InvariantCulture, "Projet(s) de contrôle : {0}", ProjetSaisieManager.Instance.ProjetsControle.Count);
            }
            else if (this.mRdBtnNouvelleSaisie.Checked)
            {
                this.mTypeSaisie = TypeSaisie.NouvelleSaisie;
                this.mLblDescription.Text = string.Format(CultureInfo.InvariantCulture, "Nouvelle(s) saisie(s) : {0}", ProjetSaisieManager.Instance.ProjetsSaisieNonCommence.Count);
            }
            else if (this.mRdBtnRepriseSaisie.Checked)
            {
                this.mTypeSaisie = TypeSaisie.RepriseSaisie;
                this.mLblDescription.Text = string.Format(CultureInfo.InvariantCulture, "Saisie(s) en cours : {0}", ProjetSaisieManager.Instance.ProjetsSaisieEnCours.Count);
            }
            else if (this.mRdBtnSaisieIdentite.Checked)
            {
                this.mTypeSaisie = TypeSaisie.SaisieIdentite;
                this.mLblDescription.Text = string.Format(CultureInfo.InvariantCulture, "Projet(s) de spatialisation : {0}", ProjetSaisieManager.Instance.ProjetsSpatialisation.Count);
            }
            else if (this.mRdBtnTransfert.Checked)
            {
                this.mTypeSaisie = TypeSaisie.Transfert;
                this.mLblDescription.Text = "Importer ou exporter des saisies";
            }
        }
    }
}
