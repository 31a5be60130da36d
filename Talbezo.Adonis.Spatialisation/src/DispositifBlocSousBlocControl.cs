/*
 * Shows the children of a traversal unit as a choice list so the user can pick the next one to
 * place. ControleurSpatialisation must be set before AfficheObjetMetier, which maps labels to
 * children, builds the button controller and fills the list. remplirListeFils splits the children
 * by SpatialisationUtil.IsSpatialisationComplete and shows the open ones, or the completed ones
 * when the checkbox is ticked. Validation, Escape and the Zhe button all hand control to
 * ControleurSpatialisation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.ModeleMetier.NProtocole;

namespace Talbezo.Adonis.Spatialisation
{
    public partial class DispositifBlocSousBlocControl : UserControl
    {
        public DispositifBlocSousBlocControl()
        {
            InitializeComponent();
            this.mListeChoixControl.mChkSpatialise.Visible = true;
            this.mListeChoixControl.mChkSpatialise.Enabled = true;
            // Toggling the box refills the list without the first-fill rule that can disable the
            // box.
            this.mListeChoixControl.mChkSpatialise.CheckStateChanged += new EventHandler(mChkSpatialise_CheckStateChanged);
        }

        private void mChkSpatialise_CheckStateChanged(object sender, EventArgs e)
        {
            this.remplirListeFils(false);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate label, so child labels must be unique, including
        /// across repeated calls to AfficheObjetMetier.
        /// </summary>
        private Dictionary<string, ObjetMetier> mFils = new Dictionary<string, ObjetMetier>();
        public IDictionary<string, ObjetMetier> Fils { get { return this.mFils; } }
        private UniteDeParcours mParent;
        private string mTitre = "";

        internal ControleurSpatialisation ControleurSpatialisation { get; set; }

        public void AfficheObjetMetier<T>(UniteDeParcours parent, string titre, bool isNotPlateforme, IList<T> objetsFils,
                        IList<String> filsChaine, bool listOnlySelection) where T : ObjetMetier
        {
            this.mParent = parent;
            this.mTitre = titre;
            // Labels and objects are paired by index, so objetsFils needs at least as many items
            // as filsChaine.
            for (int i = 0; i < filsChaine.Count; i++)
            {
                this.mFils.Add(filsChaine[i], objetsFils[i]);
            }

            this.mListeChoixControl.ListeOnlySelection = listOnlySelection;
            this.mBoutonControleur = new BoutonControleur(parent.Parent as UniteDeParcours, this.mPanelButtons, isNotPlateforme);
            this.mBoutonControleur.ValiderValeur += new EventHandler(Control_ValiderValeur);
            this.mListeChoixControl.SupprimerValeur += new EventHandler(Control_SupprimerValeur);

            mListeChoixControl.Focus();

            // The controller is copied at this point, so assigning ControleurSpatialisation after
            // this call does not reach the buttons.
            this.mBoutonControleur.ControleurSpatialisation = this.ControleurSpatialisation;
            this.mListeChoixControl.BoutonControleur = this.mBoutonControleur;

            // Buttons are filled only after the controller and the list are linked.
            this.mBoutonControleur.FillBoutons();
            this.mBtnZhe.Visible = isNotPlateforme;
            this.remplirListeFils(true);
        }

        private void remplirListeFils(bool disableCheckIfSpatialiseEmpty)
        {
            bool spatialiseOnly = this.mListeChoixControl.mChkSpatialise.Checked;
            List<string> ouvertes = new List<string>();
            List<string> fermes = new List<string>();
            foreach (var pair in this.mFils)
            {
                if (SpatialisationUtil.IsSpatialisationComplete(pair.Value))
                    fermes.Add(pair.Key);
                else
                    ouvertes.Add(pair.Key);
            }

            // Tri
            ouvertes.Sort(new AlphaNumComparator());
            fermes.Sort(new AlphaNumComparator());

            // Only on the first fill: if no child is complete, the box is unchecked and greyed,
            // and the open children are listed. With three children and none complete, all three
            // are shown. Unchecking can raise CheckStateChanged and refill the list before the
            // fill below.
            if (disableCheckIfSpatialiseEmpty && fermes.Count == 0)
            {
                this.mListeChoixControl.mChkSpatialise.Enabled = false;
                this.mListeChoixControl.mChkSpatialise.Checked = false;
                spatialiseOnly = false;
            }

            if (spatialiseOnly)
                this.mListeChoixControl.Remplir(mTitre, fermes);
            else
                this.mListeChoixControl.Remplir(mTitre, ouvertes);
        }

        private void Control_ValiderValeur(object sender, EventArgs e)
        {
            if (this.ControleurSpatialisation != null && this.mListeChoixControl.Valider())
            {
                string selectedKey = this.mListeChoixControl.ValeurChoisie;
                ObjetMetier sousUdp = null;
                // An unknown label is still passed on, with a null object.
                if (this.mFils.ContainsKey(selectedKey))
                {
                    sousUdp = this.mFils[selectedKey];
                }

                this.ControleurSpatialisation.ValidateSelectionUniteDeParcours(mParent, sousUdp, selectedKey);
            }
        }

        private void Control_SupprimerValeur(object sender, EventArgs e)
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case ((char)Keys.Escape):
                    e.Handled = true;
                    // Escape returns to the parent's parent view and is marked handled so the base
                    // class does not process it.
                    this.ControleurSpatialisation.GoToView(this.mParent.Parent);
                    break;
                default:
                    base.OnKeyPress(e);
                    break;
            }
        }

        #region ControlHandling

        protected override void OnGotFocus(EventArgs e)
        {
            if (this.IsDisposed)
                return;

            mListeChoixControl.Focus();
        }
        #endregion

        private void mBtnZhe_Click(object sender, EventArgs e)
        {
            // The button is visible only when AfficheObjetMetier received isNotPlateforme true.
            this.ControleurSpatialisation.AjouterZhe(this.mParent);
        }
    }
}
