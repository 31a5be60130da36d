/*
 * Shows a list of project descriptors and, below it, a text block describing the selected one:
 * platform, creation date and time, creator, and whether the current user is one of its
 * experimenters. The host fills the list through InitProjets. Each change of selection rebuilds
 * the description, and ProjetDeSaisieAOuvrir returns the selected descriptor to the host.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;
using System.Collections;
using System.Globalization;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// handles every actions related to the choice of experimentation projects in the home page.
    /// </summary>
    internal partial class ChoixProjetControl : UserControl, IAccueilContenu
    {
        /// <summary>
        /// Constructeur par defaut.
        /// </summary>
        internal ChoixProjetControl()
        {
            this.InitializeComponent();
            // The list shows each descriptor's Nom property instead of its ToString text.
            this.mListBoxProjet.DisplayMember = "Nom";
            // Searches backward from the label with wrap-around, so focus lands on a selectable
            // control; in this two-control layout that is the list.
            this.SelectNextControl(this.mLblCommentaire, false, true, false, true);
        }

        /// <summary>
        /// Gets the title to appear on the home page.
        /// </summary>
        public string Titre
        {
            get
            {
                return "Veuillez sélectionner le projet";
            }
        }

        /// <summary>
        /// Handles the Selecteur of projets
        /// </summary>
        /// <param name="projets">The projects to be selectable</param>
        internal void InitProjets(IList<DescripteurProjetSaisie> projets)
        {
            // Binding the list replaces its contents; an empty list leaves SelectedItem null, and
            // the getter below then returns null.
            this.mListBoxProjet.DataSource = projets;
            if (projets.Count > 0)
            {
                // This default text is shown only until the handler call below replaces it with
                // the selected project's details.
                this.mLblCommentaire.Text = COMMENTAIRE_DEFAUT;

                // Affiche d'emblée le détail du projet sélectionné
                this.mListBoxProjet_SelectedIndexChanged(this.mListBoxProjet, EventArgs.Empty);
            }
            else
            {
                this.mLblCommentaire.Text = "Aucun projet n'est disponible";
            }
        }

        /// <summary>
        /// gets the chosen project for the experimentation
        /// </summary>
        public DescripteurProjetSaisie ProjetDeSaisieAOuvrir
        {
            get
            {
                // The 'as' cast returns null when nothing is selected, so callers must check for
                // null.
                return this.mListBoxProjet.SelectedItem as DescripteurProjetSaisie;
            }


        }

        private void mListBoxProjet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null value here, from an empty list or no selection, takes the else branch and
            // restores the default text.
            DescripteurProjetSaisie projet = this.mListBoxProjet.SelectedItem as DescripteurProjetSaisie;
            if (projet != null)
            {
                string messageConnection = "Expérimentateur non déclaré";
                // Only an authenticated connection checks membership; identified and
                // unauthenticated connections always show the 'non déclaré' text.
                if (AuthentificationDao.Instance.TypeConnection == TypeAuthentification.Authentifie)
                {
                    Utilisateur utilisateurCourant = AuthentificationDao.Instance.UtilisateurCourant;
                    foreach (Utilisateur utilisateur in projet.Experimentateurs)
                    {
                        // A user counts as declared only when both login and password equal the
                        // current user's; the loop stops at the first match.
                        if (utilisateur.Login.Equals(utilisateurCourant.Login) && utilisateur.MotDePasse.Equals(utilisateurCourant.MotDePasse))
                        {
                            messageConnection = "Expérimentateur déclaré";
                            break;
                        }
                    }
                }
                string messageFormat = "- Plateforme : {0}\n- Création : {1}\n- Créateur : {2} \n{3}";
                // In this custom format the '/' is replaced by the current culture's date
                // separator, and the time is added after a space in 24-hour form.
                string dateCreationFormaté = string.Format("{0:dd/MM/yyyy}", projet.DateCreation) + " " + string.Format("{0:HH:mm}", projet.DateCreation);
                this.mLblCommentaire.Text = string.Format(CultureInfo.CurrentCulture, messageFormat, projet.NomPlateforme, dateCreationFormaté, projet.NomCreateur, messageConnection);
            }
            else
            {
                this.mLblCommentaire.Text = COMMENTAIRE_DEFAUT;
            }
        }

        private const string COMMENTAIRE_DEFAUT = "Selectionner un projet";

    }
}
