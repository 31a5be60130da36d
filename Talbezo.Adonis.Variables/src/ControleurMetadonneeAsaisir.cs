/*
 * Runs the single-screen flow that switches each required metadata item of the current data-entry
 * project on or off. DemarrerActiverSuspendreMetadonnee checks the user's right, releases any
 * earlier form and screen, builds new ones and calls EcranSuivant. On an empty form, EcranSuivant
 * loads the project's MetadonneesASaisir into the screen and shows it. A second EcranSuivant call
 * runs TerminerActiverSuspendreMetadonnee, which activates ticked items, deactivates the rest and
 * closes the form. EcranPrecedent closes the form from either state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;

namespace Talbezo.Adonis.Variables
{
    public sealed class ControleurMetadonneeAsaisir : IDisposable
    {
        #region Instance

        /// <summary>
        /// One instance, created eagerly by the static initializer, is shared by every caller.
        /// </summary>
        public static ControleurMetadonneeAsaisir Instance
        {
            get { return mInstance; }
        }

        private static ControleurMetadonneeAsaisir mInstance = new ControleurMetadonneeAsaisir();

        #endregion

        #region Gestion des Metadonnees

        /// <summary>
        /// Order matters here. Dispose releases the previous run's objects. EcranSuivant reads both
        /// fields, so it must come after they are set. Show comes last so the form opens with the
        /// screen already in place.
        /// </summary>
        public void DemarrerActiverSuspendreMetadonnee()
        {
            if (DroitManager.Instance.PeuxActiverDesactiverMetadonne())
            {
                // The singleton is not retired by this call. Dispose only releases and nulls the
                // fields, which are reassigned just below.
                this.Dispose();
                mMetadonneeControlActivation = new MetadonneeControlActivation();

                this.mGestionMetadonneeForm = new GestionMetadonneeForm(TypeGestionMetadonnee.ActiverSuspendre);

                this.EcranSuivant();

                this.mGestionMetadonneeForm.Show();
            }
            else
            {
                DroitManager.AfficheErreur("activer/suspendre une métadonné");
            }
        }

        /// <summary>
        /// Every listed item is written. Example: listed {A, B, C} with {B} ticked gives B active
        /// and A and C inactive, because Except takes the set difference using default equality.
        /// </summary>
        private void TerminerActiverSuspendreMetadonnee()
        {
            bool valide = this.EcranValide(this.mMetadonneeControlActivation);
            if (valide)
            {
                IEnumerable<MetadonneeASaisir> metadonneeChecked = this.mMetadonneeControlActivation.MetadonneesSelected;
                IEnumerable<MetadonneeASaisir> metadonneeDeCheked = this.mMetadonneeControlActivation.Metadonnees.Except<MetadonneeASaisir>(
                    metadonneeChecked);

                foreach (MetadonneeASaisir mChecked in metadonneeChecked)
                {
                    mChecked.Active = true;
                }

                foreach (MetadonneeASaisir mDeChecked in metadonneeDeCheked)
                {
                    mDeChecked.Active = false;
                }

                MessageBox.Show("Les métadonnées à saisir ont bien été activées", "Modifications effectuées", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Impossible de d'activer/suspendre ces métadonnées à saisir ", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The form closes whether or not the change was applied.
            this.mGestionMetadonneeForm.Close();
        }

        #endregion

        #region Gestion des ecrans

        internal bool EcranValide(Control EcranCourant)
        {

            return true;
        }
       
        /// <summary>
        /// Does nothing for any type other than ActiverSuspendre.
        /// DemarrerActiverSuspendreMetadonnee must have run first, or the null form field throws
        /// NullReferenceException. The screen check compares object references.
        /// </summary>
        internal void EcranSuivant()
        {
            if (this.mGestionMetadonneeForm.TypeGestion == TypeGestionMetadonnee.ActiverSuspendre)
            {
                if (this.mGestionMetadonneeForm.EcranCourant == null)
                {
                    // The list is set before the screen is placed, so the control is already
                    // filled when it appears.
                    this.mMetadonneeControlActivation.Metadonnees = ModelMetierDao.Instance.ProjetSaisieCourant.MetadonneesASaisir;
                    // Ecran unique : activer/suspendre metadonnee
                    this.mGestionMetadonneeForm.EcranCourant = this.mMetadonneeControlActivation;
                }
                else if (this.mGestionMetadonneeForm.EcranCourant == this.mMetadonneeControlActivation)
                {
                    this.TerminerActiverSuspendreMetadonnee();
                }
            }
        }

        //Gestion du bouton annuler
        internal void EcranPrecedent()
        {
            // There is only one screen, so going back from the empty state or from that screen
            // closes the form.
            if (this.mGestionMetadonneeForm.TypeGestion == TypeGestionMetadonnee.ActiverSuspendre)
            {
                if ((this.mGestionMetadonneeForm.EcranCourant == null) || (this.mGestionMetadonneeForm.EcranCourant == this.mMetadonneeControlActivation))
                {
                    this.mGestionMetadonneeForm.Close();
                }

            }
        }

        #endregion

        #region Implementation de IDispose

        /// <summary>
        /// The IsDisposed checks skip objects already released. Closing a form opened with Show
        /// disposes it, for example. The fields are then nulled, so EcranSuivant and EcranPrecedent
        /// need a new start before they can run again.
        /// </summary>
        public void Dispose()
        {
            if ((this.mGestionMetadonneeForm != null) && (false == this.mGestionMetadonneeForm.IsDisposed))
            {
                this.mGestionMetadonneeForm.Dispose();
            }
            this.mGestionMetadonneeForm = null;
            if ((this.mMetadonneeControlActivation != null) && (false == this.mMetadonneeControlActivation.IsDisposed))
            {
                this.mMetadonneeControlActivation.Dispose();
            }
            this.mMetadonneeControlActivation = null;

        }

        #endregion

        #region ATTRIBUTES

        private MetadonneeControlActivation mMetadonneeControlActivation;
        private GestionMetadonneeForm mGestionMetadonneeForm;

        #endregion

    }
}
