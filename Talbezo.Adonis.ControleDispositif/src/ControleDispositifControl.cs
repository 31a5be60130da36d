/*
 * Provides the field screen for checking one plot object at a time against the layout defined at
 * the office. Init hands it a ControleurDispositif and selects one of two modes from
 * CheminementLibre. In a fixed route, Previous and Next step through the objects. In free mode,
 * the user types XY coordinates or scans a code, then validates. ControleObjetMetier refreshes the
 * screen for a given object: expected treatment, observed-treatment list, status colour and
 * message, and the direction-change marker. The Valider and anomaly buttons send the user's
 * verdict back to the controller, then passerAuSuivant prepares the next object according to the
 * mode.
 */
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Saisie;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Talbezo.Adonis.ControleDispositif
{
    public partial class ControleDispositifControl : UserControl, IRfidCodebarreIhm, IInformationMessage
    {
        #region VA privées
        /// <summary>
        /// Set only by Init, and every handler and ControleObjetMetier dereferences it, so Init
        /// must run before the control receives any user input.
        /// </summary>
        private ControleurDispositif mControleurDispositif;
        /// <summary>
        /// Replaced with a new list on every refresh and bound as the combo's data source; when
        /// filled from every dispositif of the project, a treatment name can appear more than once.
        /// </summary>
        private List<string> mNomTraitements;
        /// <summary>
        /// Created in Init and used by ControleObjetMetier to update the breadcrumb for each
        /// displayed object.
        /// </summary>
        private FilArianeHelper mFilArianeHelper;
        #endregion

        #region Constructeurs
        public ControleDispositifControl()
        {
            InitializeComponent();
           
            // The toolbar starts invalidated; a position typed and confirmed inside the XY control
            // runs the same check as the XY validation button.
            mSaisieBarreOutilControl.InvalideSaisie();
            mSaisieXY.ValidePosition += (source, e) => ValidePositionXY();
            mImgChangementDeDirection.Click += new EventHandler(mImgChangementDeDirection_Click);
            
        }

        #endregion
        private void mImgChangementDeDirection_Click(object sender, EventArgs e)
        {
            // Opens a modal dialog showing the previous and current object coordinates and the
            // relative displacement held by the controller's position controller; nothing is read
            // back from the dialog after it closes.
            ChgmtDirectionControl chgmtDirection = new ChgmtDirectionControl(mControleurDispositif.ControleurPosition.ObjetFeuillePrecedant1.X,
                                                                             mControleurDispositif.ControleurPosition.ObjetFeuillePrecedant1.Y,
                                                                             mControleurDispositif.ControleurPosition.ObjetFeuilleCourant.X, 
                                                                             mControleurDispositif.ControleurPosition.ObjetFeuilleCourant.Y,
                                                                             mControleurDispositif.ControleurPosition.DeplacementRelatifX,
                                                                             mControleurDispositif.ControleurPosition.DeplacementRelatifY);
            Talbezo.Adonis.Ihm.NonFullScreenForm chgmtDirectionForm = new Talbezo.Adonis.Ihm.NonFullScreenForm("Chgmt Direction", chgmtDirection, true)
            {
                OkButtonVisible = true
            };
            chgmtDirectionForm.ShowDialog();
            chgmtDirectionForm.Dispose();
        }
        public Talbezo.Adonis.Saisie.SaisieBarreOutilControl BarreOutilControl
        {
            get
            {
                return mSaisieBarreOutilControl;
            }
        }
        #region Méthodes Publiques
        /// <summary>
        /// Initialiser l'ihm 
        /// </summary>
        /// <param name="controleurDispositif"></param>
        internal void Init(ControleurDispositif controleurDispositif)
        {
            // The controller must be stored before ChangeDisponibiliteIHM, which reads its
            // CheminementLibre flag.
            this.mControleurDispositif = controleurDispositif;
            mFilArianeHelper = new FilArianeHelper();
            ChangeDisponibiliteIHM();

            mRfidCodebarre.Init(mSaisieBarreOutilControl, this);
            // A code refused by ValiderCodeBarreRfid cancels the event, which clears it.
            mRfidCodebarre.ValiderCodeBarreRfid += (sender, args) => args.Cancel = !ValiderCodeBarreRfid(args.Code);

            Talbezo.Adonis.Ihm.FormUtil.GereChangeFocusSurReturn(this);
            // Free mode enables coordinate entry and disables the treatment panel until a position
            // is validated; the fixed route does the reverse.
            bool activerIhmPosition = controleurDispositif.CheminementLibre;
            mSaisieXY.ChangeEnable(activerIhmPosition);
            mBtnValiderXY.Enabled = activerIhmPosition;
            mPanelTraitement.Enabled = !activerIhmPosition;
            mSaisieXY.Refresh();
            mBtnValiderXY.Refresh();
        }
        private bool ValiderCodeBarreRfid(string code)
        {
            // In free mode a scanned code moves the current position and always reports true; on a
            // fixed route the controller's check of the code against the route decides the result.
            if (mControleurDispositif.CheminementLibre)
            {
                mControleurDispositif.ChangerPostionCodeBarre(code);
            }
            else
            {
                return mControleurDispositif.VerifierCodebarre(code);
            }
            return true;
        }
        /// <summary>
        /// Valider la position saisie manuellement
        /// </summary>
        private void ValidePositionXY()
        {
            // Does nothing on a fixed route; in free mode the object at the typed coordinates
            // becomes current only if it exists and belongs to the route, otherwise a warning
            // names the coordinates.
            if (mControleurDispositif.CheminementLibre)
            {
                ObjetMetier objetMetier = ModelMetierServices.ChercheIndividuPuSurfacique(mSaisieXY.XValue, mSaisieXY.YValue);
                if (objetMetier != null)
                {
                    if (mControleurDispositif.ControleurCheminement.EstDansLeCheminement(objetMetier))
                    {
                        mControleurDispositif.ChangeObjetMetierCourant(objetMetier);
                    }
                    else
                    {
                        MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "L'objet présent en X={0}, Y={1} n'appartient pas au cheminement", objetMetier.X, objetMetier.Y),
                                        "Erreur position",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Aucun objet n'est présent en {0}, {1}", mSaisieXY.XValue, mSaisieXY.YValue),
                                    "Erreur position",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Changement de l'IHM en fonction des caractéristiques du cheminement
        /// </summary>
        internal void ChangeDisponibiliteIHM()
        {
            // Previous and Next only make sense on a fixed route, so they are hidden in free mode.
            bool cItinneraireLibre = mControleurDispositif.CheminementLibre;
            if (cItinneraireLibre)
            {
                mBtnPrecedent.Visible = false;
                mBtnSuivant.Visible = false;
            }
            else
            {
                mBtnPrecedent.Visible = true;
                mBtnSuivant.Visible = true;
            }
        }
        /// <summary>
        /// fonction permettant de controler si l'objet metier désigné est correct
        /// </summary>
        /// <param name="individuPuSufacique"></param>
        internal void ControleObjetMetier(ObjetMetier individuPuSufacique, bool changementDirection)
        {
            mFilArianeHelper.MettreAjourFilAriane(individuPuSufacique, mFilArianeControl);

            string cMessageBarreOutil = string.Empty;

            // A null object leaves the last coordinates in the XY fields, and the button handlers
            // later look the object up again from those fields.
            if (individuPuSufacique != null)
            {
                mSaisieXY.XValue = individuPuSufacique.X;
                mSaisieXY.YValue = individuPuSufacique.Y;
            }

            mTxtTraitementAttendu.Text = "";
            ObjetMetier objetMetier = individuPuSufacique;
            Dispositif nDispositif = null;

            // While an object is displayed, coordinate entry is locked and the treatment panel is
            // active, whatever the mode.
            mSaisieXY.ChangeEnable(false);
            mPanelTraitement.Enabled = true;
            mBtnValiderXY.Enabled = false;
            mSaisieXY.Refresh();
            mBtnValiderXY.Refresh();
            mLblStatus.ForeColor = Color.Black;

            bool bFlagElementDejaCtrl = false;

            // Climbs the parent chain until a Dispositif or the root is reached. Each
            // ParcelleUnitaire met overwrites the expected text, so the one closest to the
            // Dispositif wins. Example: individual → ParcelleUnitaire P → Dispositif D gives text
            // P's treatment and nDispositif D. With no Dispositif ancestor, nDispositif stays
            // null.
            while (nDispositif == null && objetMetier != null)
            {
                if (objetMetier is ParcelleUnitaire)
                {
                    mTxtTraitementAttendu.Text = ((ParcelleUnitaire)objetMetier).Traitement.Nom;
                }
                objetMetier = objetMetier.Parent;
                nDispositif = (objetMetier as Dispositif);
            }

            Anomalie nAnomalie = ControleurDispositif.ChercheAnomalie(individuPuSufacique);
            // A null dispositif fills the combo with treatments from every dispositif of the
            // current project; the expected treatment is then preselected.
            mettreAJourComboTraitement(nDispositif);
            mCmbTraitement.SelectedItem = mTxtTraitementAttendu.Text;
            if (nAnomalie != null)
            {
                // An existing anomaly colours the expected treatment coral and selects the
                // observed treatment it recorded; if reading that treatment throws, the exception
                // is swallowed and the expected treatment stays selected.
                mTxtTraitementAttendu.BackColor = Color.LightCoral;
                try
                {
                    mCmbTraitement.SelectedItem = nAnomalie.TraitementConstate.Nom;
                }
                catch
                {
                }
                // The status starts with the anomaly type and description, for example
                // "IndividuMauvaisTraitement:description".
                cMessageBarreOutil = nAnomalie.TypeAnomalie.ToString() + ":" + nAnomalie.Description;
                mLblStatus.ForeColor = Color.Red;
            }
            else
            {
                // Any stored measure for the object marks it as already controlled.
                IEnumerable<MesureVariable> liste = SaisieDao.Instance.GetMesureVariable(individuPuSufacique);
                if (liste != null && liste.Count() > 0)
                {
                    bFlagElementDejaCtrl = true;

                }
                if (bFlagElementDejaCtrl == true)
                {
                    // An already controlled object turns green; in free mode a message box also
                    // reports it.
                    mTxtTraitementAttendu.BackColor = Color.LightGreen;
                    if (mControleurDispositif.CheminementLibre)
                    {
                        MessageBox.Show("L'objet a déjà été controlé");
                    }
                    if (String.IsNullOrEmpty(cMessageBarreOutil) == true)
                    {
                        cMessageBarreOutil = "L'objet a déjà été controlé";
                        mLblStatus.ForeColor = Color.Blue;
                    }
                }
                else
                {
                    mTxtTraitementAttendu.BackColor = Color.LightSteelBlue;
                }
                // On this path Next is enabled only for an already controlled object, so an
                // unchecked one must be validated or flagged before moving on; the anomaly path
                // leaves Next unchanged.
                mBtnSuivant.Enabled = bFlagElementDejaCtrl;
            }
            
            // The dead check runs for every object and appends its text after any earlier status
            // on a new line, for example "IndividuMauvaisTraitement:description\nL'élément courant est mort".
            if(ModelMetierServices.EstMort(individuPuSufacique))
            {
                if(!String.IsNullOrEmpty(cMessageBarreOutil))
                {
                    cMessageBarreOutil += "\n";
                }

                cMessageBarreOutil += "L'élément courant est mort";
                MessageBox.Show("L'élément courant est mort");
                mLblStatus.ForeColor = Color.Red;
            }
            
            
            mLblStatus.Text = cMessageBarreOutil;

            //Changement de direction présent
            AfficheChangementDeDirection(changementDirection);
        }

        

        /// <summary>
        /// affiche l'image de changement de direction
        /// </summary>
        /// <param name="changementDirection"></param>
        private void AfficheChangementDeDirection(bool changementDirection)
        {
            // When shown, the marker also triggers the project's direction warning; clicking it
            // opens the direction-change dialog.
            mImgChangementDeDirection.Visible = changementDirection;
            if(changementDirection)
                ModelMetierServices.LanceAvertissement(ModelMetierDao.Instance.ProjetSaisieCourant.AvertissementDirection);
        }

        /// <summary>
        /// remplit le combo avec les traitements du dispositif ou tous les traitements du projet sinon
        /// </summary>
        /// <param name="dispositif"></param>
        private void mettreAJourComboTraitement(Dispositif dispositif)
        {
            // A fresh list is built and rebound each time, so the combo never keeps entries from
            // the previously displayed dispositif.
            mNomTraitements = new List<string>();
            if (dispositif != null)
            {
                foreach (Traitement traitement in dispositif.Protocoles.Traitements)
                {
                    mNomTraitements.Add(traitement.Nom);
                }
            }
            else
            {
                foreach (Dispositif dispositifTmp in ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs)
                {
                    foreach (Traitement traitement in dispositifTmp.Protocoles.Traitements)
                    {
                        mNomTraitements.Add(traitement.Nom);
                    }
                }
            }
            mCmbTraitement.DataSource = mNomTraitements;
        }

        /// <summary>
        /// Met à jour l'interface si les options rfid ou code bar change.
        /// </summary>
        public void MiseAjourCodebarreRfid()
        {
            mRfidCodebarre.MiseAjour(mControleurDispositif.RfidMode, mControleurDispositif.CodebarreMode);
            mRfidCodebarre.Focus();
        }
        #endregion
        #region Gestion évènements
        private void mBtnValider_Click(object sender, EventArgs e)
        {
            try
            {
                // The object is found again from the XY fields that ControleObjetMetier filled;
                // the run advances only if the controller accepts the selected treatment. Any
                // exception is shown as a warning and the position is kept.
                int x = mSaisieXY.XValue;
                int y = mSaisieXY.YValue;
                ObjetMetier objet = ModelMetierServices.ChercheIndividuPuSurfacique(x, y);
                if (verifierTraitement(objet))
                {
                    passerAuSuivant();
                }
            }
            catch (Exception excep)
            {
                MessageBox.Show("Erreur lors du controle:" + excep.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void passerAuSuivant()
        {
            // On a fixed route the controller moves forward, and a false result disables Next. In
            // free mode the screen returns to position entry, with focus on the scanner when
            // visible.
            if (!mControleurDispositif.CheminementLibre)
            {
                // Because the negation binds first, this reads as "ControleSuivant returned
                // false".
                if (!mControleurDispositif.ControleSuivant(true) == true)
                {
                    mBtnSuivant.Enabled = false;
                }
                mBtnPrecedent.Enabled = true;
            }
            else
            {
                mTxtTraitementAttendu.BackColor = Color.LightSteelBlue;
                mTxtTraitementAttendu.Text = "";
                mPanelTraitement.Enabled = false;
                mSaisieXY.ChangeEnable(true);
                mBtnValiderXY.Enabled = true;
                mSaisieXY.Refresh();
                mBtnValiderXY.Refresh();
                if (mRfidCodebarre.Visible)
                    mRfidCodebarre.Focus();
                else
                    mSaisieXY.Focus();
            }
        }
        /// <summary>
        /// Controle le traitement saisi avec l'objet métier
        /// </summary>
        /// <param name="objetMetierCourant"></param>
        private bool verifierTraitement(ObjetMetier objetMetierCourant)
        {
            // With no observed treatment selected, nothing is sent to the controller and the
            // caller does not advance.
            if (mCmbTraitement.SelectedIndex == -1)
            {
                return false;
            }
            // The expected text is refreshed from the ParcelleUnitaire found for the object; the
            // controller's verdict on the selected name decides whether the caller advances.
            ParcelleUnitaire parcelleUnitaire = ModelMetierServices.ChercheParent<ParcelleUnitaire>(objetMetierCourant);
            if (parcelleUnitaire != null)
            {
                mTxtTraitementAttendu.Text = parcelleUnitaire.Traitement.Nom; ;
            }
            return mControleurDispositif.ControleObjetMetier(objetMetierCourant, mCmbTraitement.SelectedItem.ToString());
        }

        /// <summary>
        /// Affiche un message dans une MessageBox
        /// </summary>
        /// <param name="message"></param>
        /// <param name="warn"></param>
        public void AfficheMessage(string message, bool warn)
        {
            // The warn flag does not change the dialog, which always shows the Information icon.
            MessageBox.Show(message,
                                               "Information",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Information);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                // Focus goes to coordinate entry when it is enabled, otherwise to the treatment
                // panel; checking for disposed controls and catching all exceptions keep a late
                // focus event from failing.
                if (this.IsDisposed)
                    return;
                base.OnGotFocus(e);
                if (mSaisieXY.IsEnabled())
                    mSaisieXY.Focus();
                else
                {
                    if (!mPanelTraitement.IsDisposed)
                        mPanelTraitement.Focus();
                }
            }
            catch
            {
            }
        }

        private void mBtnSuivant_Click(object sender, EventArgs e)
        {
            // Moving forward makes a previous object exist, so Previous is re-enabled; a false
            // result means no next object, so Next is disabled.
            if (mControleurDispositif.ControleSuivant(true) == false)
            {
                mBtnSuivant.Enabled = false;
            }
            mBtnPrecedent.Enabled = true;
        }

        private void mBtnPrecedent_Click(object sender, EventArgs e)
        {
            // The controller's result when moving back decides whether Previous stays usable; Next
            // is always re-enabled after a step back.
            mBtnPrecedent.Enabled = mControleurDispositif.ControleSuivant(false);
            mBtnSuivant.Enabled = true;
        }
        #endregion
        /// <summary>
        /// Click sur le bouton "Individu Manquant"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnIndividuManquant_Click(object sender, EventArgs e)
        {
            // The anomaly is recorded for the object at the typed coordinates, and the screen
            // advances only if the controller reports it recorded; unknown coordinates only show a
            // warning.
            int x = mSaisieXY.XValue;
            int y = mSaisieXY.YValue;
            ObjetMetier objet = ModelMetierServices.ChercheIndividuPuSurfacique(x, y);

            if (objet != null)
            {
                if (mControleurDispositif.EnregistrerAnomalie(objet, TypeAnomalie.IndividuManquant))
                {
                    passerAuSuivant();
                }
            }
            else
            {
                MessageBox.Show("Les coordonnées XY saisies ne sont pas présentes dans le dispositif défini au bureau.",
                                "Erreur coordonnées XY",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Click sur le bouton "Mauvais traitement"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnMauvaisTraitement_Click(object sender, EventArgs e)
        {
            // Works like the missing-individual button but records a wrong-treatment anomaly; the
            // observed treatment selected in the combo is not passed here.
            int x = mSaisieXY.XValue;
            int y = mSaisieXY.YValue;
            ObjetMetier objet = ModelMetierServices.ChercheIndividuPuSurfacique(x, y);

            if (objet != null)
            {
                if (mControleurDispositif.EnregistrerAnomalie(objet, TypeAnomalie.IndividuMauvaisTraitement))
                {
                    passerAuSuivant();
                }
            }
            else
            {
                MessageBox.Show("Les coordonnées XY saisies ne sont pas présentes dans le dispositif défini au bureau.",
                                "Erreur coordonnées XY",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Fait la validation de la position saisie.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnValiderXY_Click(object sender, EventArgs e)
        {

            // Runs the same check as confirming a position inside the XY control.
            ValidePositionXY();
        }
    }
}
