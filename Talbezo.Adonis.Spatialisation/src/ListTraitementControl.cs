/*
 * A treatment picker that lists the protocol's treatments, sorted, under an unknown-treatment
 * entry, and closes its parent dialog with the choice. RemplirTraitement must run before
 * validation, because the chosen index is looked up in mTraitements, whose order matches the names
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Spatialisation
{
    public partial class ListTraitementControl : UserControl
    {
        /// <summary>
        /// Kept in the same order as the names shown, so a list index maps straight to a treatment;
        /// index 0 is the false treatment.
        /// </summary>
        private List<Traitement> mTraitements;

        public ListTraitementControl() {
            InitializeComponent();
            mListeChoixControl.ListeOnlySelection = true;
            // Validating inside the list has the same effect as clicking the Valider button.
            mListeChoixControl.ValiderValeur += new EventHandler(btnValider_Click);
        }

        public Traitement TraitementSelectionne {
            get; private set;
        }

        public void RemplirTraitement(Protocole protocole) {
            List<String> nomTraitement = new List<String>();
            mTraitements = new List<Traitement>(protocole.Traitements);
            mTraitements.Sort(new TraitementComparator());

            // Inserted after sorting so the unknown entry always stays first.
            Traitement trtInconnu = ProtocoleService.CreateTraitementFaux();
            mTraitements.Insert(0, trtInconnu);

            foreach(Traitement traitement in mTraitements) {
                nomTraitement.Add(traitement.Nom);
            }
            mListeChoixControl.Remplir("Traitement objervé (ou inconnu)", nomTraitement);
            FormUtil.DonneFocusAvecTimer(mListeChoixControl);
        }

        protected override void OnGotFocus(EventArgs e) {
            if(IsDisposed) {
                return;
            }
            // Focus goes to the list, or to the control after it if the list refuses focus.
            if(!mListeChoixControl.IsDisposed && !mListeChoixControl.Focus()) {
                SelectNextControl(mListeChoixControl, true, true, true, true);
            }
        }

        private void btnValider_Click(object sender, EventArgs e) {
            // Picking the false entry returns that created treatment rather than null; null means
            // the dialog was cancelled.
            TraitementSelectionne = mTraitements[mListeChoixControl.IndiceValeur];
            FormUtil.CloseParentDialog(this, DialogResult.OK);
        }

        private void btnAnnuler_Click(object sender, EventArgs e) {
            TraitementSelectionne = null;
            FormUtil.CloseParentDialog(this, DialogResult.Cancel);
        }
    }
}
