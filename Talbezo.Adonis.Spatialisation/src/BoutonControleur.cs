/*
 * Manages the button area of a spatialisation view: a row of caller-supplied buttons, plus a row
 * with Valider and, when back is managed, Retour. FillBoutons replaces the supplied buttons and
 * rebuilds the two fixed ones before laying everything out. Valider, the Enter key and OnValider
 * all raise ValiderValeur, while Retour, Escape and OnRetour send ControleurSpatialisation back to
 * the parent unit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Spatialisation
{
    internal class BoutonControleur
    {
        /// <summary>
        /// Unit that Retour goes back to; when it is null, Retour does nothing.
        /// </summary>
        private UniteDeParcours mUniteParent;
        private List<Button> mBoutons = new List<Button>();
        private Control mConteneurBouton;
        private bool mGereRetour;
        private Button mBtnRetour;
        private Button mBtnValider;

        internal BoutonControleur(UniteDeParcours uniteParcours, Control conteneurBouton, bool gereRetour) {
            mUniteParent = uniteParcours;
            mConteneurBouton = conteneurBouton;
            mGereRetour = gereRetour;
        }

        /// <summary>
        /// Must be set before Retour is used when back is managed and a parent unit exists, since
        /// OnRetour calls it directly.
        /// </summary>
        internal ControleurSpatialisation ControleurSpatialisation {
            get; set;
        }

        /// <summary>
        /// Bouton valider du témoin "fait"
        /// </summary>
        public Button BtnValider {
            get {
                return mBtnValider;
            }
        }

        /// <summary>
        /// Méthode gérant les boutons entre plusieurs demandes dans le processus de spatialisation.
        /// </summary>
        /// <param name="boutons">Les boutons.</param>
        internal void FillBoutons(params Button[] boutons) {
            // Buttons supplied on the previous call are taken out of the container before the new
            // set is added.
            foreach(Button btn in mBoutons) {
                mConteneurBouton.Controls.Remove(btn);
            }
            mBoutons.Clear();
            if(boutons != null) {
                foreach(Button btn in boutons) {
                    mBoutons.Add(btn);
                    mConteneurBouton.Controls.Add(btn);
                }
            }
            // Permettent de créer le bouton valider et le bouton retour.
            creerValider();
            creerRetour();
            layoutButtons();
        }

        /// <summary>
        /// Permet de replacer les boutons dans le conteneur.
        /// </summary>
        private void layoutButtons() {
            // Supplied buttons get the full container height; the height passed for Valider and
            // Retour is reduced by one button height plus 2, so with a container 200 high and
            // buttons 45 high it becomes 153. With no supplied buttons, Valider and Retour use the
            // full height.
            int nbButton = mBoutons.Count;
            int height = mConteneurBouton.Height;
            if(nbButton > 0) {
                PlacementUtil.PlacementHorizontal(mConteneurBouton.Width, height, mBoutons.ToArray());
                height -= mBoutons[0].Height + 2;
            }
            // Retour is placed beside Valider only when it exists, that is when back is managed.
            if(mBtnRetour != null) {
                PlacementUtil.PlacementHorizontal(mConteneurBouton.Width, height, mBtnValider, mBtnRetour);
            } else {
                PlacementUtil.PlacementHorizontal(mConteneurBouton.Width, height, mBtnValider);
            }
        }

        /// <summary>
        /// Appuie sur le bouton valider
        /// </summary>
        public void OnValider() {
            // With no subscriber, validating does nothing.
            if(ValiderValeur != null) {
                ValiderValeur(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Appuie sur le bouton retour
        /// </summary>
        public void OnRetour() {
            // Does nothing when back is not managed or there is no parent unit.
            if(mGereRetour && mUniteParent != null) {
                ControleurSpatialisation.GoToView(mUniteParent);
            }
        }

        /// <summary>
        /// Active ou désactive les boutons
        /// </summary>
        /// <param name="enable">true -> active</param>
        public void EnableButton(bool enable) {
            // Only supplied buttons are toggled; Valider and Retour keep their state.
            foreach(Button btn in mBoutons) {
                btn.Enabled = enable;
            }
        }

        /// <summary>
        /// Crée un bouton de l'espace valider
        /// </summary>
        /// <param name="texte">Le texte</param>
        /// <param name="couleur">La couleur du texte</param>
        /// <returns>le bouton</returns>
        public Button CreerBouton(string texte, System.Drawing.Color couleur) {
            Button btn = new Button();
            btn.Text = texte;
            btn.ForeColor = couleur;
            btn.Height = 45;
            btn.Width = 200;
            mConteneurBouton.Controls.Add(btn);
            // TabIndex is the container's child count plus 3 after the add; creerValider and
            // creerRetour then set 1 and 2 so those two come first.
            btn.TabIndex = mConteneurBouton.Controls.Count + 3;
            return btn;
        }

        #region gestion entree

        /// <summary>
        /// Handler permettant de gérer l'appui sur entrée et échap comme un click des boutons de l'espace validation.
        /// </summary>
        /// <param name="source">Le control dont lequel l'événement est partit.</param>
        /// <param name="e">Evénement clavier</param>
        public void HandleKeyPress(object source, KeyPressEventArgs e) {
            // Enter from a button is left to that button. Escape is handled only when back is
            // managed; otherwise the key is left unhandled.
            if(e.KeyChar == (char)Keys.Enter && !(source is Button)) {
                e.Handled = true;
                OnValider();
            } else if(e.KeyChar == (char)Keys.Escape && mGereRetour) {
                e.Handled = true;
                OnRetour();
            }
        }
        #endregion gestion entree

        /// <summary>
        /// Créer le bouton valider
        /// </summary>
        private void creerValider() {
            if(mBtnValider != null) {
                mConteneurBouton.Controls.Remove(mBtnValider);
            }
            mBtnValider = CreerBouton("Valider", Color.Green);
            mBtnValider.TabIndex = 1;
            mBtnValider.Click += (source, e) => {
                OnValider();
            };
        }

        /// <summary>
        /// Créer le bouton retour
        /// </summary>
        private void creerRetour() {
            // When back is not managed, an earlier Retour button is removed and forgotten, so
            // layoutButtons places Valider alone.
            if(mGereRetour) {
                if(mBtnRetour != null) {
                    mConteneurBouton.Controls.Remove(mBtnRetour);
                }
                mBtnRetour = CreerBouton("<< Retour", Color.Black);
                mBtnRetour.Click += (source, e) => {
                    OnRetour();
                };
                mBtnRetour.TabIndex = 2;
            } else if(mBtnRetour != null) {
                mConteneurBouton.Controls.Remove(mBtnRetour);
                mBtnRetour = null;
            }
        }

        /// <summary>
        /// Raised for every validation, whether it comes from the button, the Enter key or a direct
        /// call to OnValider.
        /// </summary>
        public event EventHandler ValiderValeur;
    }
}
