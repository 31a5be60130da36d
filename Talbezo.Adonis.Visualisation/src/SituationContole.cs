/*
 * Shows one section of the current input session at a time, chosen in a drop-down list, in a panel
 * beneath it, with a button that raises OuvreSpatialisation and is visible only in spatialisation
 * mode. Initialise stores the path controller and sets that button's visibility. It then rebuilds
 * the section through AfficheRubrique, either directly or through the drop-down's
 * SelectedIndexChanged handler when nothing was selected yet. Each rebuild creates a new section
 * control from the data-access singletons, disposes the controls already in the panel and docks
 * the new one to fill it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Saisie;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Visualisation
{
    /// <summary>
    /// Onglet "Situat": la situation de la saisie en cours, une rubrique à la fois (le projet, ses
    /// variables, le cheminement parcouru, les tests échoués), et en spatialisation le bilan de la
    /// spatialisation, ouvert par l'évènement OuvreSpatialisation
    /// </summary>
    public class SituationContole : UserControl
    {
        /// <summary>
        /// These labels are both the drop-down items and the case labels in AfficheRubrique, so
        /// renaming one changes both. A selection that matches none of the other three cases falls
        /// through to the project section.
        /// </summary>
        private const string Projet = "Projet";
        private const string Variables = "Variables";
        private const string Cheminement = "Cheminement";
        private const string TestsEchoues = "Tests échoués";

        private readonly ComboBox mCbRubrique = new ComboBox();
        private readonly Button mBtnSpatialisation = new Button();
        private readonly Panel mPanelRubrique = new Panel();
        /// <summary>
        /// Null when Initialise receives null; AfficheRubrique then takes the current path from
        /// SaisieDao instead.
        /// </summary>
        private ControleurCheminement mControleurCheminement;

        /// <summary>
        /// Demande d'ouverture du bilan de la spatialisation
        /// </summary>
        public event EventHandler OuvreSpatialisation;

        public SituationContole()
        {
            SuspendLayout();
            mCbRubrique.DropDownStyle = ComboBoxStyle.DropDownList;
            mCbRubrique.Items.AddRange(new object[] { Projet, Variables, Cheminement, TestsEchoues });
            mCbRubrique.Dock = DockStyle.Top;
            mCbRubrique.SelectedIndexChanged += (source, e) => AfficheRubrique();
            mBtnSpatialisation.Text = "Spatialisation";
            mBtnSpatialisation.Dock = DockStyle.Top;
            mBtnSpatialisation.AutoSize = true;
            mBtnSpatialisation.Visible = false;
            mBtnSpatialisation.Click += (source, e) =>
            {
                if (OuvreSpatialisation != null)
                {
                    OuvreSpatialisation(this, EventArgs.Empty);
                }
            };
            mPanelRubrique.Dock = DockStyle.Fill;
            // Docking lays out the last added control first, so the drop-down takes the top edge,
            // the button sits under it and the fill panel gets the remaining space.
            Controls.Add(mPanelRubrique);
            Controls.Add(mBtnSpatialisation);
            Controls.Add(mCbRubrique);
            ResumeLayout(false);
        }

        /// <summary>
        /// Affiche la situation de la saisie en cours
        /// </summary>
        /// <param name="controleurCheminement">le cheminement de la saisie, null en contrôle</param>
        /// <param name="modeSpatialisation">vrai en spatialisation: le bilan de la spatialisation est proposé</param>
        public void Initialise(ControleurCheminement controleurCheminement, bool modeSpatialisation)
        {
            mControleurCheminement = controleurCheminement;
            mBtnSpatialisation.Visible = modeSpatialisation;
            // Moving the index from -1 to 0 raises SelectedIndexChanged, whose handler rebuilds
            // the section. When a selection already exists nothing would be raised, so the else
            // branch calls the rebuild directly.
            if (mCbRubrique.SelectedIndex < 0)
            {
                mCbRubrique.SelectedIndex = 0;
            }
            else
            {
                AfficheRubrique();
            }
        }

        private void AfficheRubrique()
        {
            Control rubrique;
            switch ((string)mCbRubrique.SelectedItem)
            {
                case Variables:
                    rubrique = new SituatVariablesControl(SaisieDao.Instance.Variables.ToList());
                    break;
                case Cheminement:
                    // With no controller, which the parameter documents as the control-mode case,
                    // the path shown is the one SaisieDao holds.
                    CheminementCalcule cheminement = mControleurCheminement == null ? SaisieDao.Instance.CheminementCourant : mControleurCheminement.CheminementCourant;
                    rubrique = new SituatCheminementsControl(cheminement);
                    break;
                case TestsEchoues:
                    rubrique = new SituatTestsEchouesControl(SaisieDao.Instance.SaisieEnCours);
                    break;
                default:
                    rubrique = new SituatProjetControl(ModelMetierDao.Instance.ProjetSaisieCourant);
                    break;
            }
            // The list is copied before disposing because a disposed child leaves the panel's
            // collection, and that collection must not change while it is being enumerated.
            foreach (Control ancienne in mPanelRubrique.Controls.Cast<Control>().ToList())
            {
                ancienne.Dispose();
            }
            mPanelRubrique.Controls.Clear();
            rubrique.Dock = DockStyle.Fill;
            mPanelRubrique.Controls.Add(rubrique);
        }
    }
}
