/*
 * Runs the field data entry screen: a strip that identifies the current object (X/Y coordinates, a
 * unit-of-route number, or an RFID/barcode code), a breadcrumb, and a central area that shows
 * either the measurement list or a tabular view. Init must receive the ControleurSaisie before any
 * method that reads mControleurSaisie is called. The controller pushes objects in through
 * AfficheObjetMetier and RafraichirVariables, and this control calls back through
 * ChangeObjetMetierCourant and ValideObjetSuivant. mAttenteSaisieXY switches between waiting for a
 * location (ModeAttenteCoordonnee) and entering measures (ModeSaisie), and the validate button,
 * the Return key and focus handling all branch on it. mSaisieLocalisationCourante records which
 * location widget currently sits in the identification panel.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Ihm.FilAriane;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using System.Linq;

namespace Talbezo.Adonis.Saisie
{
    public partial class SaisieTerrainControl : UserControl, IInformationMessage, IRfidCodebarreIhm
    {
        #region Attributs privés
        /// <summary>
        /// Assigned only by Init. ModeSaisie, AfficheVariables, ModeAttenteCoordonnee and the
        /// validation handlers read it directly, so Init has to run before any of them.
        /// </summary>
        private ControleurSaisie mControleurSaisie;
        /// <summary>
        /// Created in the constructor but not added to any container there; ChangeModeSaisie swaps
        /// it in and out of mPanelIdentification in place of mSaisieXY.
        /// </summary>
        private SaisieUniteParcours mSaisieUniteParcours;
        /// <summary>
        /// Together with the next field, holds the coordinates of the last childless object shown
        /// by AfficheObjetMetier, copied into mSaisieXY at the same time.
        /// </summary>
        private int mXIndividuPuSurfaciqueCourant;
        private int mYIndividuPuSurfaciqueCourant;
        /// <summary>
        /// Created in the constructor right after InitializeComponent, so it already exists when
        /// the designer's Dispose calls its Dispose.
        /// </summary>
        private ControleurMesureVariableList mMesureVariableListControleur;
        /// <summary>
        /// Created lazily by SwitchFormulaireTabulaire and kept afterwards; a non-null Parent means
        /// it is currently placed in mPanelCentral, which is the test used everywhere for "tabular
        /// view is showing".
        /// </summary>
        private SaisieTabulaireControl mSaisieTabulaireControl;
        /// <summary>
        /// True while the screen waits for a location (set by ModeAttenteCoordonnee), false once
        /// ModeSaisie runs; it decides what validation does, whether incoming X/Y values are
        /// accepted and where focus goes.
        /// </summary>
        private bool mAttenteSaisieXY;
        private FilArianeHelper mFilArianeHelper;
        /// <summary>
        /// Always either mSaisieXY or mSaisieUniteParcours; ChangeModeSaisie compares against it to
        /// avoid removing and re-adding the same control.
        /// </summary>
        private Control mSaisieLocalisationCourante;
        #endregion
        #region constructeur

        public SaisieTerrainControl()
        {
            InitializeComponent();

            // La barre d'outil ne doit pas recevoir le focus pour ne pas entrer en conflit avec le clavier du re-capteur
            // et le rfid/code barre
            this.mBarreOutilControl.TabStop = false;
            
           
            // Built before any event is wired, since the list panel's events and Dispose both rely
            // on it being present.
            this.mMesureVariableListControleur = new ControleurMesureVariableList(this.mPanelMesureVariableListe, this, false);
            
            // The list panel's own validation event goes through the same handler as the validate
            // button, so both paths share the location-or-next-object logic.
            this.mPanelMesureVariableListe.ValideMesures += (source, e) => this.mBtnValider_Click(source, e);
            this.mBtnValider.TabStop = true;
            // Validating the X/Y widget triggers the coordinate lookup in ValiderPositionXY.
            this.mSaisieXY.ValidePosition += (source, e) => this.ValiderPositionXY();
            this.mBarreOutilControl.MetadonneClick += (source, e) => this.AfficheMetadonneObjetMetier();
            this.mBarreOutilControl.ModeAffichageChange += (source, e) => this.SwitchFormulaireTabulaire();
            this.mBtnValider.TabStop = false;

             // Given exactly the bounds of mSaisieXY so that swapping the two widgets in
             // ChangeModeSaisie leaves the identification strip's layout unchanged.
             this.mSaisieUniteParcours = new SaisieUniteParcours();
             this.mSaisieUniteParcours.Location = this.mSaisieXY.Location;
             this.mSaisieUniteParcours.Height = this.mSaisieXY.Height;
             this.mSaisieUniteParcours.Width = this.mSaisieXY.Width;
             this.mSaisieUniteParcours.ValidePosition += new EventHandler(this.mSaisieUniteParcours_ValidePosition);

             // A new level in the toolbar both refreshes the tabular view (when shown) and picks
             // the matching location widget.
             this.mBarreOutilControl.NiveauChange += (source, evt) => this.ChangeCheminementUnite(this.mBarreOutilControl.Niveau);

             this.mBtnCheminPrecedent.Click += new EventHandler(this.mBtnCheminPrecedent_Click);

             this.mRfidCodebarre.Init(this.mBarreOutilControl, this);

             // The event is cancelled whenever ValiderCodeBarreRfid returns false, that is when
             // the code is unknown, inconsistent, or the user declines to continue.
             this.mRfidCodebarre.ValiderCodeBarreRfid += (object sender, RfidCodebarreControl.ValiderCodeBarreRfidEventArgs args) =>
             {
                 args.Cancel = ! this.ValiderCodeBarreRfid(args.Code);
             };

            // Matches the designer layout, where mSaisieXY is the widget initially placed in
            // mPanelIdentification.
            this.mSaisieLocalisationCourante = this.mSaisieXY;

            this.Focus();
        }

        /// <summary>
        /// The tabular view is refreshed for the new level only while it is displayed; the location
        /// widget is switched in every case.
        /// </summary>
        private void ChangeCheminementUnite(TypeUniteParcours typeUniteParcours)
        {
            if (this.mSaisieTabulaireControl != null && this.mSaisieTabulaireControl.Parent != null)
            {
                this.mSaisieTabulaireControl.AfficheObjetMetiers(typeUniteParcours);
            }
            this.ChangeModeSaisie(typeUniteParcours);
        }
        #endregion

        #region Propriétés

        internal SaisieBarreOutilControl BarreOutilControl
        {
            get { return this.mBarreOutilControl; }
        }

        internal IEnumerable<IMesureVariablePanel> MesureVariablePanels
        {
            get
            {
                return this.mPanelMesureVariableListe.MesureVariablePanels;
            }
        }

        /// <summary>
        /// Reports whether the user edited the measurement list; ValidationRequise uses it to
        /// decide if going back needs validation.
        /// </summary>
        internal bool PanelMesureVariableListeChange
        {
            get
            {
                return this.mPanelMesureVariableListe.Changed;
            }
        }

        internal bool AttenteSaisieXY
        {
            get
            {
                return this.mAttenteSaisieXY;
            }
        }

        #endregion

        #region Méthodes internes

        /// <summary>
        /// A null objetMetier means there is no current object: the previous-path button and
        /// direction button are hidden, a prompt is shown, and mesures is forced to null so the
        /// list displays nothing and AfficheVariables skips its "no variable" message.
        /// </summary>
        internal void AfficheObjetMetier(ObjetMetier objetMetier, IList<MesureVariable> mesures
            , IList<MesureVariable> mesuresPrechargees)
        {
            //Procedure d'affichage de l'objet espère sur chemin, et d'affichage des variables à valuer.
            this.SuspendLayout();
            if (objetMetier == null)
            {
                mesures = null;
                this.mBtnCheminPrecedent.Visible = false;
                this.AfficheMessage("Veuillez entrer une coordonnée", false);
                this.AfficheChangementDeDirection(false);
            }
            else
            {
                // Switches to entry mode before filling the screen, so the location widgets are
                // disabled and the metadata button enabled for the new object.
                this.ModeSaisie();

                // A childless object is the leaf of the hierarchy: its coordinates are shown in
                // the X/Y widget, for example an object at X=3, Y=7 displays 3 and 7. For an
                // object with children the X/Y widget is hidden instead.
                if (objetMetier.Fils == null || objetMetier.Fils.Count == 0)
                {
                    this.mFilArianeControl.Clear();
                    this.mXIndividuPuSurfaciqueCourant = objetMetier.X;
                    this.mYIndividuPuSurfaciqueCourant = objetMetier.Y;
                    this.mSaisieXY.XValue = this.mXIndividuPuSurfaciqueCourant;
                    this.mSaisieXY.YValue = this.mYIndividuPuSurfaciqueCourant;
                    this.mSaisieXY.Visible = true;
                }
                else
                {
                    this.mSaisieXY.Visible = false;
                }

                // Rebuilds the breadcrumb from the object; this clears it again, so the Clear in
                // the leaf branch above has no lasting effect of its own.
                this.MettreAjourFilAriane(objetMetier);

                //Btn chemin precedent visible si le chemine n'est pas une selection libre unitaire parcours selon le sens du chemin.
                this.mBtnCheminPrecedent.Visible = !this.mControleurSaisie.CheminementLibre;
            }

            //Charger l'objet metier dans la liste des mesure variables/valeurs à acquérir.
            //Et Fixer la position du focus sur le 1er element du formulaire.
            this.mMesureVariableListControleur.Change(objetMetier, mesures, mesuresPrechargees);

            // Runs after the list controller's Change so the panel displays the lists the
            // controller has just loaded and then sets focus.
            this.AfficheVariables(mesures, mesuresPrechargees);

            this.mBarreOutilControl.UpdateTypeCheminement();

            // Mise à jour de la case de sélection libre d'unité de parcours
            // dans le cas ou on a sélectionné un nouveau n° d'unité parcours
            if (objetMetier != null && this.mSaisieLocalisationCourante == this.mSaisieUniteParcours)
            {
                // When the unit-number widget is active, it is updated to the number of the unit
                // of its type that contains the new object, keeping the entry box in step with
                // navigation.
                ObjetMetier objetMetierUniteParcours = ModelMetierServices.ChercheUniteParcours(this.mSaisieUniteParcours.TypeUniteParcours, objetMetier);
                this.mSaisieUniteParcours.Valeur = objetMetierUniteParcours.Numero;
            }

            // Paired with the SuspendLayout at the top; both the null and non-null branches reach
            // it.
            this.ResumeLayout();
        }

        private void ChangeModeSaisie(TypeUniteParcours typeUniteParcours)
        {
            Control saisiePanel = null;
            // Because && binds tighter than ||, the X/Y widget is chosen for Individu at any time,
            // and for Parcelle only when ModePuSurfacique is on; Parcelle with ModePuSurfacique
            // off, and every other level, get the unit-number widget.
            if (typeUniteParcours == TypeUniteParcours.Individu || typeUniteParcours == TypeUniteParcours.Parcelle && ModelMetierDao.Instance.ModePuSurfacique)
            {
                saisiePanel = this.mSaisieXY;
            }
            else
            {
                saisiePanel = this.mSaisieUniteParcours;
                this.mSaisieUniteParcours.TypeUniteParcours = typeUniteParcours;
                // Defaults the number to 1, then replaces it with the number of the enclosing unit
                // of that type when a current object exists.
                this.mSaisieUniteParcours.Valeur = 1;

                if (this.mControleurSaisie.ObjetMetierCourant != null)
                {
                    ObjetMetier objet = ModelMetierServices.ChercheUniteParcours(typeUniteParcours, this.mControleurSaisie.ObjetMetierCourant);
                    this.mSaisieUniteParcours.Valeur = objet.Numero;
                }
            }


            // The previous widget is only removed from the panel, not disposed, so it can be added
            // back on a later level change.
            if (saisiePanel != this.mSaisieLocalisationCourante)
            {
                this.mPanelIdentification.Controls.Remove(this.mSaisieLocalisationCourante);
                this.mPanelIdentification.Controls.Add(saisiePanel);
                saisiePanel.Visible = true;
            }

            this.mSaisieLocalisationCourante = saisiePanel;
        }

        /// <summary>
        /// Red text flags an error, black text a normal step message; each call replaces the
        /// previous text.
        /// </summary>
        public void AfficheMessage(string message, bool warn)
        {
            //Affiche le message de l'etape courante ou des erreurs si warn.
            if (warn)
            {
                this.mLblInformation.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.mLblInformation.ForeColor = System.Drawing.Color.Black;
            }

            this.mLblInformation.Text = message;
        }

        /// <summary>
        /// Ignored outside the waiting-for-location mode, so X/Y values pushed from outside cannot
        /// overwrite the widget while measures are being entered. ChoisirPosition behaves the same
        /// way.
        /// </summary>
        internal void ChangeSaisieXYCourant(int x, int y)
        {
            //De l'etape à l'etape valider coordonnee clavier
            if (this.mAttenteSaisieXY)
            {
                this.mSaisieXY.XValue = x;
                this.mSaisieXY.YValue = y;
            }
        }

        public void AfficheVariables(IEnumerable<MesureVariable> mesures, IList<MesureVariable> mesuresPrechargees)
        {
            //Procedure d'affichage des listes d'objet metier soit par rapport à l'etape en cours.
            this.mPanelMesureVariableListe.Visible = true;
            this.mPanelMesureVariableListe.AfficheVariables(mesures, mesuresPrechargees);

            // In guided routing with the RFID/barcode entry visible, focus goes to it so the next
            // scan lands there; otherwise the list panel takes focus.
            if (this.mRfidCodebarre.Visible && ! this.mControleurSaisie.CheminementLibre)
            {
                //Si il y a une saisie code barre/rfid  et que l'on est en cheminement alors on place le focus sur la saisie code barre/Rfid
                this.mRfidCodebarre.Focus();
            }
            else
            {
                //On place le focus dans le panel pour que le titre des variables s'affiche sous windows mobile.
                this.mPanelMesureVariableListe.Focus();
            }

            // Only an empty, non-null list triggers the message; null means no current object.
            // Count() enumerates the sequence since mesures is only an IEnumerable.
            if (mesures != null && mesures.Count() == 0 && !this.mAttenteSaisieXY)
            {
                string message = "Aucune variable n'est définie pour ";
                if (this.mControleurSaisie.ObjetMetierCourant != null)
                {
                    // Builds for example "Aucune variable n'est définie pour le niveau:Individu"
                    // when a current object exists.
                    message += "le niveau:" + this.mControleurSaisie.ObjetMetierCourant.TypeUnite.ToString();
                }
                else
                {
                    message += "l'élément courant.";
                }
                message += "\nVeuillez valider pour continuer la saisie.";

                // When the current object is reported dead, a "Replanter" button is placed on the
                // list panel at (20, 80), 120 by 60; clicking it runs GestionCodeEtat.Replanter on
                // the current object and then removes the button from the panel.
                bool estMort = ModelMetierServices.EstMort(this.mControleurSaisie.ObjetMetierCourant);
                this.mPanelMesureVariableListe.AfficheInformation(message);

                if (estMort)
                {
                    Button btnReplanter = new Button();
                    btnReplanter.Left = 20;
                    btnReplanter.Top = 80;
                    btnReplanter.Width = 120;
                    btnReplanter.Height = 60;
                    btnReplanter.Text = "Replanter";
                    btnReplanter.Click += (source, args) => 
                    {
                        GestionCodeEtat.Replanter(this.mPanelMesureVariableListe, this.mControleurSaisie.ObjetMetierCourant);
                        this.mPanelMesureVariableListe.Controls.Remove(btnReplanter);
                    };
                    btnReplanter.Parent = this.mPanelMesureVariableListe;
                }

                this.mPanelMesureVariableListe.Refresh();
            }
            else if (this.mControleurSaisie.ObjetMetierCourant != null && this.mSaisieTabulaireControl != null
                && this.mSaisieTabulaireControl.Parent != null)
            {
                //En mode tabulaire afficher le bon element de la liste
                this.mSaisieTabulaireControl.EditObjetMetier(this.mControleurSaisie.ObjetMetierCourant);
            }
        }

        /// <summary>
        /// The panel receives the lists to add and the previous variable; the tabular view, if it
        /// exists, is told which variable is now current; focus returns to the list either way.
        /// </summary>
        internal void RafraichirVariables(IList<MesureVariable> mesuresAAJouter,
            List<MesureVariable> mesuresPrechargeesAAjouter, Variable variablePrecedente, Variable variableCourante)
        {
            this.mPanelMesureVariableListe.RafraichirVariables(mesuresAAJouter, mesuresPrechargeesAAjouter, variablePrecedente);
            if (this.mSaisieTabulaireControl != null && variableCourante != null)
            {
                this.mSaisieTabulaireControl.VariableChanged(variableCourante);
            }

            this.mPanelMesureVariableListe.Focus();
        }

        internal void Init(ControleurSaisie controleurSaisie, FilArianeHelper filArianeHelper)
        {
            //Procedure texte d'initialisation des listes d 'objet metierr
            this.mControleurSaisie = controleurSaisie;

            this.mFilArianeHelper = filArianeHelper;


            //Reset du mode de saisie tabulaire
            if (this.mSaisieTabulaireControl != null && this.mSaisieTabulaireControl.Parent != null)
            {
                this.mSaisieTabulaireControl = null;
                this.SwitchFormulaireTabulaire();                
            }

            // Must come after the controller is stored, because waiting mode calls
            // mControleurSaisie.ChangeObjetMetierCourant(null, true).
            this.ModeAttenteCoordonnee(false);

            // Stays true until DemarrageTermine is called, marking the startup phase for the list
            // controller.
            this.mMesureVariableListControleur.DemarrageEnCours = true;
            this.mMesureVariableListControleur.Clear();
            this.mFilArianeControl.Clear();
        }

        internal void DemarrageTermine()
        {
            this.mMesureVariableListControleur.DemarrageEnCours = false;
        }

        internal void LimiteXY(int minX, int minY, int maxX, int maxY)
        {
            // A minimum of -1 on either axis disables the X/Y widget entirely and skips setting
            // limits.
            if(minX == -1 || minY == -1)
            {
                this.mSaisieXY.ChangeEnable(false);
                this.mSaisieXY.Refresh();
                return;
            }

            // Note the argument order: the widget takes both X bounds first, then both Y bounds,
            // unlike this method's own parameter order.
            this.mSaisieXY.Limite(minX, maxX, minY, maxY);
        }

        public void ModeAttenteCoordonnee(bool handleModeAuto)
        {
            //Procedure d'affichage de l'interface de saisie de coordonnees cartesiennes
            this.mBtnCheminPrecedent.Visible = false;
            // With handleModeAuto, the X/Y widget first tries to advance its toggled value; if
            // that returns true the new position is validated at once and the full waiting-mode
            // setup below is skipped. With handleModeAuto false the setup always runs.
            bool affichageModeAuto = handleModeAuto;
            if (affichageModeAuto)
            {
                affichageModeAuto = this.mSaisieXY.IncrementeToggleValue();
                if (affichageModeAuto)
                {                    
                    this.ValiderPositionXY();
                }
            }

            if (!affichageModeAuto)
            {
                // Updated first because the RFID/barcode visibility decides the position and width
                // of the X/Y widget.
                this.MiseAjourCodebarreRfid();

                this.mAttenteSaisieXY = true;
                this.mSaisieXY.ChangeEnable(true);
                this.mSaisieXY.ChangeMode(false);
                this.mSaisieXY.Refresh();
                this.mSaisieUniteParcours.Enabled = true;
                this.mSaisieUniteParcours.Refresh();

                // Route-type selection is allowed only while waiting for a location, and metadata
                // only once an object is being entered; ModeSaisie does the reverse.
                this.mBarreOutilControl.EnableTypeCheminement(true);
                this.mBarreOutilControl.EnableMetadonnees(false);

                // Clears the controller's current object so no measures remain attached while a
                // new location is awaited.
                this.mControleurSaisie.ChangeObjetMetierCourant(null, true);
                this.mPanelMesureVariableListe.AfficheInformation("Veuillez saisir une coordonnée X, Y.");
                this.mPanelMesureVariableListe.AfficheVariables(null, null);
                this.mSaisieXY.EnableChangeMode(this.mControleurSaisie.CheminementLibre);

                if (this.mRfidCodebarre.Visible)
                {
                    this.mRfidCodebarre.Focus();
                }
                else
                {
                    this.mSaisieXY.Focus();
                    this.mSaisieUniteParcours.Focus();
                }

                // The tabular view is told too, but only if it was created and not disposed.
                if (this.mSaisieTabulaireControl != null && ! this.mSaisieTabulaireControl.IsDisposed)
                {
                    this.mSaisieTabulaireControl.ModeAttenteCoordonnee();
                }
            }
        }

        /// <summary>
        /// Disables both location widgets and shows for example "Saisie - Individu 12" when the
        /// controller has a current object, or an empty message otherwise.
        /// </summary>
        public void ModeSaisie()
        {
            //Mode saisie, on cache les composantes pour la saisie des X et Y.
            this.mAttenteSaisieXY = false;
            this.mSaisieXY.ChangeEnable(false);
            this.mSaisieXY.Refresh();
            this.mSaisieUniteParcours.Enabled = false;
            this.mSaisieUniteParcours.Refresh();


            //Mode selection libre
            this.mBarreOutilControl.EnableTypeCheminement(false);
            this.mBarreOutilControl.EnableMetadonnees(true);

			if (this.mControleurSaisie.ObjetMetierCourant != null)
            {
                this.AfficheMessage("Saisie - " + this.mControleurSaisie.ObjetMetierCourant.TypeUnite + " " + this.mControleurSaisie.ObjetMetierCourant.Numero, false); 
            }
            else
            {
                this.AfficheMessage("", false);
            }

        }

        /// <summary>
        /// Clears first so the helper always starts from an empty breadcrumb; relies on the helper
        /// supplied to Init.
        /// </summary>
        internal void MettreAjourFilAriane(ObjetMetier objetMetier)
        {
            this.mFilArianeControl.Clear();
            this.mFilArianeHelper.MettreAjourFilAriane(objetMetier, this.mFilArianeControl);
        }

        #endregion

        #region Gestionnaires Evenements

        /// <summary>
        /// Looks up the unit by the widget's type and number. Three outcomes: unknown number, a
        /// unit outside the current route, or success, which switches to entry mode and makes it
        /// the current object.
        /// </summary>
        private void mSaisieUniteParcours_ValidePosition(object sender, EventArgs e)
        {
            ObjetMetier objet = ModelMetierServices.ChercheUniteParcours(this.mSaisieUniteParcours.TypeUniteParcours, this.mSaisieUniteParcours.Valeur);
            string erreur = null;

            if (objet != null)
            {
                if (this.mControleurSaisie.EstDansLeCheminement(objet))
                {
                    //Valider la position
                    this.ModeSaisie();
                    this.mControleurSaisie.ChangeObjetMetierCourant(objet, true);
                   
                }
                else
                {
                    erreur = string.Format(CultureInfo.CurrentCulture, "L'objet '{0}' ID={1} n'appartient pas au cheminement", this.mSaisieUniteParcours.TypeUniteParcours, this.mSaisieUniteParcours.Valeur);
                }
            }
            else
            {
                erreur = string.Format(CultureInfo.CurrentCulture, "Aucun '{0}' n'est présent associé à l'id {1}", this.mSaisieUniteParcours.TypeUniteParcours, this.mSaisieUniteParcours.Valeur);
            }


            // On error the screen returns to waiting mode, and the red label is written last so it
            // is the text left on screen.
            if (erreur != null)
            {
                System.Windows.Forms.MessageBox.Show(erreur, "Erreur position", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.ModeAttenteCoordonnee(false);
                this.AfficheMessage("Identifiant erronnés", true);
            }

        }

        /// <summary>
        /// Moves to the next object of the route, but only after the current measures pass
        /// validation; when there is no next object the widget's next button is disabled.
        /// </summary>
        private void mSaisieUniteParcours_ValidePositionSuivante(object sender, EventArgs e)
        {
            ObjetMetier objet = CheminementService.ObjetMetierSuivant(this.mControleurSaisie.ObjetMetierCourant);
            if (objet != null)
            {
                bool changed;
                if (this.ValiderChangement(true, out changed))
                {
                    this.mControleurSaisie.ChangeObjetMetierCourant(objet, true);
                    this.mSaisieUniteParcours.EnablePrecedent = true;
                }
            }
            else
            {
                this.mSaisieUniteParcours.EnableSuivant = false;
            }
        }

        /// <summary>
        /// In waiting mode this validates the location through whichever widget is active;
        /// otherwise it validates the measures and asks the controller to move forward. e may be
        /// null when called from the Return key handler, and is not read.
        /// </summary>
        private void mBtnValider_Click(object sender, EventArgs e)
        {
            //On valide si saisie coordonnee clavier on change de mode sinon on change d'etape.

            if (this.mAttenteSaisieXY)
            {
                if (this.mSaisieUniteParcours == this.mSaisieLocalisationCourante)
                {
                    this.mSaisieUniteParcours_ValidePosition(this.mSaisieUniteParcours, System.EventArgs.Empty); 
                }
                else
                {
                    this.ValiderPositionXY();
                }
            }
            else
            {
                bool changed;
                if (this.ValiderChangement(true, out changed))
                {
                    // ValidationRequise(true) always returns true, so any existing tabular control
                    // has its current edit finished here.
                    if (this.mSaisieTabulaireControl != null && this.ValidationRequise(true))
                    {
                        this.mSaisieTabulaireControl.TermineEditionEncours();
                    }

                    // changed is forced to true when the panel reports a newly changed measure
                    // even if the list controller did not, so the controller is told to treat the
                    // object as modified.
                    if (!changed && this.mPanelMesureVariableListe.NewMesureChanged)
                    {
                        changed = true;
                    }

                    this.mControleurSaisie.ValideObjetSuivant(true, changed);
                }
            }

            //RAZ pour le controle rfid
            if (this.mRfidCodebarre != null)
            {
                this.mRfidCodebarre.Clear();
            }
        }

        /// <summary>
        /// Going back validates only when the list was edited; with no edits ValiderChangement
        /// returns true with changed false and the move happens directly.
        /// </summary>
        private void mBtnCheminPrecedent_Click(object sender, EventArgs e)
        {
            bool changed;
            if (this.ValiderChangement(false, out changed))
            {
                this.mControleurSaisie.ValideObjetSuivant(false, changed);
            }
        }
        #endregion
        #region méthodes privées

        /// <summary>
        /// Returns true when moving forward or when the list was edited; for example going back
        /// with no edits gives false.
        /// </summary>
        internal bool ValidationRequise(bool modeSuivant)
        {
            if (this.mPanelMesureVariableListe.Changed || modeSuivant)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// changed is assigned on both branches: by the list controller when validation runs,
        /// otherwise false, with isValide left true.
        /// </summary>
        private bool ValiderChangement(bool modeSuivant, out bool changed)
        {
            bool isValide = true;
            if (this.ValidationRequise(modeSuivant))
            {
                isValide = this.mMesureVariableListControleur.ValideMesuresCourantes(this.MesureVariablePanels, out changed);
            }
            else
            {
                //Dans tous les autres cas
                changed = false;
            }
            return isValide;
        }

        internal void ChoisirPosition(int x, int y)
        {
            if (this.mAttenteSaisieXY)
            {
                this.mSaisieXY.XValue = x;
                this.mSaisieXY.YValue = y;
            }
        }

        /// <summary>
        /// Returns whether the action that triggered the scan may go ahead. In waiting mode the
        /// code identifies the object to open; on a leaf object it is checked against or associated
        /// with that object's stored code; on any other level it is refused.
        /// </summary>
        internal bool ValiderCodeBarreRfid(string code)
        {
          bool nextActionRequested = true;
          if (this.mAttenteSaisieXY)
          {
            ObjetMetier individu = ModelMetierServices.ChercheIndividuPuSurfacique(code);
            if (individu != null)
            {
                    // If the object found is in the collection returned by ObjetMetierSaisies, the
                    // user must confirm; answering No leaves nextActionRequested false and skips
                    // the selection.
                    ICollection<ObjetMetier> lRemanentsSaisie = SaisieDao.Instance.ObjetMetierSaisies();
                    if(lRemanentsSaisie != null && lRemanentsSaisie.Contains(individu))
                    {
                        nextActionRequested = System.Windows.Forms.MessageBox.Show("Attention l'élément a déjà été saisie.\nVoulez vous continuer?", "Déjà saisie", MessageBoxButtons.YesNo, MessageBoxIcon.Question)== DialogResult.Yes;
                    }
                    if(nextActionRequested)
                    {
                            // Same selection path as a typed X/Y position: the object must belong
                            // to the route, and on success the unit at the toolbar's level becomes
                            // current.
                            string erreur = this.validerSaisieModeLibre(individu);
            
                            if (erreur != null)
                            {
                System.Windows.Forms.MessageBox.Show(erreur, "Erreur identification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.ModeAttenteCoordonnee(false);
                            this.AfficheMessage("Coordonnées erronnées", true);
                            }
                    }
            }
            else
            {
                // An unknown code returns to waiting mode with a red "Code inconnu" and cancels
                // the action.
                System.Windows.Forms.MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Aucun objet n'est associé avec le code {0}", code), "Erreur position", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ModeAttenteCoordonnee(false);
                        this.AfficheMessage("Code inconnu", true);
                        nextActionRequested = false;
            }
          }
          else if(this.mControleurSaisie.ObjetFeuilleCourant != null 
              && this.mControleurSaisie.ObjetMetierCourant == this.mControleurSaisie.ObjetFeuilleCourant )
          {
            // Only Individu and PUSurfacique carry a code; any other leaf type leaves codeCourant
            // null and is treated as having no code.
            Individu individuCourant = this.mControleurSaisie.ObjetFeuilleCourant as Individu;
            PUSurfacique puSurfaceCourant = this.mControleurSaisie.ObjetFeuilleCourant as PUSurfacique;
            string codeCourant = null;

            if (individuCourant != null)
            {
              codeCourant = individuCourant.IdRFIDCodeBarre;
            }
            else if (puSurfaceCourant != null)
            {
              codeCourant = puSurfaceCourant.IdRFIDCodeBarre;
            }

            if (string.IsNullOrEmpty(codeCourant))
            {
              // When the leaf has no code yet, a code that already belongs to some object is
              // refused, since one code cannot identify two objects.
              ObjetMetier individu = ModelMetierServices.ChercheIndividuPuSurfacique(code);
              if (individu != null)
              {
                System.Windows.Forms.MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "L'élément courant n'a pas de code associé. \nLe code saisie correspond à l'élément courant présent en ({0}, {1}) et ne peux pas être associé à l'élément courant", individu.X, individu.Y), "Erreur Identification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.AfficheMessage("Code incohérent", true);
                nextActionRequested = false;
              }
              else
              {
                // Declining the association leaves nextActionRequested true, so the action
                // continues without a code being stored.
                if (System.Windows.Forms.MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "L'élément courant n'a pas de code associé.\nVoulez vous lui associer le code saisie:{0}", code), "CodeBarre Association", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                  if (individuCourant != null)
                  {
                    individuCourant.IdRFIDCodeBarre = code;
                  }
                  else if (puSurfaceCourant != null)
                  {
                    puSurfaceCourant.IdRFIDCodeBarre = code;
                  }
              // The association is saved at once through EnregistreObjetModifie on the leaf
              // object.
              ModelMetierDao.Instance.EnregistreObjetModifie(this.mControleurSaisie.ObjetFeuilleCourant);
                  this.AfficheMessage("Code associé", false);
                }
              }
            }
            else
            {
              // string.Equals is ordinal and case-sensitive, so "AB12" and "ab12" count as
              // different codes.
              if (!code.Equals(codeCourant))
              {
                System.Windows.Forms.MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Le code de l'élément courant ({0}) est différent du code saisie {1}", codeCourant, code), "Erreur Identification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.AfficheMessage("Code incohérent", true);
                nextActionRequested = false;
              }
              else
              {
                this.AfficheMessage("Code correct", false);
                // A matching code is confirmed by a message and a system beep.
                System.Media.SystemSounds.Beep.Play();
              }
            }
          }
          else
            {
                string message = string.Format(CultureInfo.CurrentCulture, "Impossible d'effectuer le contrôle de code barre/RFID sur un élément de type {0}", this.mControleurSaisie.ObjetMetierCourant.TypeUnite);
                System.Windows.Forms.MessageBox.Show(message, "Erreur Identification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                nextActionRequested = false;
          }

          return nextActionRequested;
        }

        /// <summary>
        /// Looks up the object at the widget's X/Y; on success the widget is switched to its other
        /// mode, on failure it is reset before the warning and the screen returns to waiting mode.
        /// </summary>
        private void ValiderPositionXY()
        {
            int x = this.mSaisieXY.XValue;
            int y = this.mSaisieXY.YValue;
            string erreurPosition = null;

            ObjetMetier individu = ModelMetierServices.ChercheIndividuPuSurfacique(x, y);

            if(individu != null)
            {
                erreurPosition = this.validerSaisieModeLibre(individu);
            }
            else
            {
                erreurPosition = string.Format(CultureInfo.CurrentCulture, "Aucun individu n'est présent en X={0}, Y={1}", x, y);
            }

            if (erreurPosition != null)
            {
                this.mSaisieXY.ChangeMode(false);
                System.Windows.Forms.MessageBox.Show(erreurPosition, "Erreur position", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.ModeAttenteCoordonnee(false);
                this.AfficheMessage("Coordonnées erronnées", true);
            }
            else
            {                
                this.mSaisieXY.ChangeMode(true);
            }
        }

        /// <summary>
        /// Returns null on success and an error text otherwise. On success the current object
        /// becomes the unit at the toolbar's level that contains the found object, for example the
        /// parcel holding that individual when the level is Parcelle.
        /// </summary>
        private string validerSaisieModeLibre(ObjetMetier individu)
        {
            string erreur = null;
            if (this.mControleurSaisie.EstDansLeCheminement(individu))
            {
                ObjetMetier uniteParcours = ModelMetierServices.ChercheUniteParcours(this.mBarreOutilControl.Niveau, individu);
                //Valider la position
                this.ModeSaisie();
                this.mControleurSaisie.ChangeObjetMetierCourant(uniteParcours, true);
                if (this.mRfidCodebarre != null && this.mRfidCodebarre.Visible)
                {
                    this.mRfidCodebarre.Focus();
                }

            }
            else
            {
                erreur = string.Format(CultureInfo.CurrentCulture, "L'objet présent en X={0}, Y={1} n'appartient pas au cheminement", individu.X, individu.Y);
            }
            return erreur;
        }

        /// <summary>
        /// Lets the user choose which enclosing unit's metadata to manage, starting from the leaf
        /// object or, failing that, the current object. Any exception, including a duplicate
        /// identifier rejected by Dictionary.Add, ends in an error message box.
        /// </summary>
        private void AfficheMetadonneObjetMetier()
        {
            //Gestion des erruers inconnus
            try
            {
                if (this.mControleurSaisie == null)
                {
                    return;
                }

                ObjetMetier objetMetierCentral = this.mControleurSaisie.ObjetFeuilleCourant;
                if (objetMetierCentral == null)
                {
                    objetMetierCentral = this.mControleurSaisie.ObjetMetierCourant;
                }

                if (objetMetierCentral == null)
                {
                    return;
                }

                ComboBox w_Combobox = new ComboBox();
                w_Combobox.BackColor = System.Drawing.Color.White;
                w_Combobox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
                w_Combobox.Name = "comboBox1";
                w_Combobox.Size = new System.Drawing.Size(300, 40);
                w_Combobox.TabIndex = 1;

                Dictionary<string, ObjetMetier> lDico = new Dictionary<string, ObjetMetier>();
                // One entry per available level that has a unit containing the object; the
                // dictionary maps each displayed identifier back to its unit.
                foreach (TypeUniteParcours typeUniteParcours in UniteParcoursServices.UniteParcoursDisponibles)
                {

                    ObjetMetier objetMetier = ModelMetierServices.ChercheUniteParcours(typeUniteParcours, objetMetierCentral);
                    if (objetMetier != null)
                    {
                        string w_Identifiant = UniteParcoursServices.GetIdentifiantLong(typeUniteParcours);
                        lDico.Add(w_Identifiant, objetMetier);
                        w_Combobox.Items.Add(w_Identifiant);
                    }
                }
                w_Combobox.SelectedItem = UniteParcoursServices.GetIdentifiantLong(TypeUniteParcours.Individu);
                NonFullScreenForm w_FormUniteDeParcours = new NonFullScreenForm("Unite de Parcours", w_Combobox, true);
                w_FormUniteDeParcours.OkButtonVisible = true;
                w_FormUniteDeParcours.ShowDialog();

                ObjetMetier objetMetier1;

                // The null check on SelectedItem comes before TryGetValue, which would throw on a
                // null key.
                string w_IdentifiantChoisi = (string) w_Combobox.SelectedItem;
                if (w_Combobox.SelectedItem != null && lDico.TryGetValue(w_IdentifiantChoisi, out objetMetier1))
                {
                    ControleurMetadonnee.Instance.DemarrerGestionMetadonnee(objetMetier1);
                }   
                // The font is read before the combo box is disposed so it can be released
                // afterwards.
                System.Drawing.Font w_Font = w_Combobox.Font;
                w_FormUniteDeParcours.Dispose();
                w_Combobox.Dispose();
                w_Font.Dispose();
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erreur inconnue:" + ex.Message);
            }
        }

        /// <summary>
        /// Toggles between form and tabular layouts. Form mode shows the identification strip,
        /// shrinks the central panel by its height and puts the RFID entry back at (2, 2). Tabular
        /// mode hides the strip, grows the central panel by the same height and moves the RFID
        /// entry to this control's top-right, level with the breadcrumb.
        /// </summary>
        private void SwitchFormulaireTabulaire()
        {
            this.SuspendLayout();
            // Removes both the list panel and any tabular view; each branch then adds back what it
            // needs.
            this.mPanelCentral.Controls.Clear();

            if (this.mBarreOutilControl.AffichageFormulaire)
            {
                if(!this.mPanelIdentification.Visible)
                {
                this.mPanelIdentification.Visible = true;
                // With the designer sizes (strip at Top 119, height 55) going back to form mode
                // puts the central panel at Top 174 and subtracts 55 from its height, undoing the
                // +55 added in tabular mode.
                this.mPanelCentral.Top = this.mPanelIdentification.Bottom;
                    this.mPanelCentral.Height = this.mPanelCentral.Height - this.mPanelIdentification.Height;
                    this.mRfidCodebarre.Left = 2;
                    this.mRfidCodebarre.Top = 2;
                    this.mPanelIdentification.Controls.Add(this.mRfidCodebarre);
                }
                this.mPanelCentral.Controls.Add(this.mPanelMesureVariableListe);

                this.mPanelMesureVariableListe.Width = this.mPanelCentral.Width;
                this.mPanelMesureVariableListe.Height = this.mPanelCentral.Height;
                this.mPanelMesureVariableListe.Left = 0;
                this.mPanelMesureVariableListe.Top = 0;
                this.mPanelMesureVariableListe.AutoScroll = true;
                this.mPanelMesureVariableListe.Visible = true;
            }
            else
            {
                if (this.mPanelIdentification.Visible)
                {
                    this.mPanelCentral.Top = this.mPanelIdentification.Top;
                    this.mPanelCentral.Height = this.mPanelCentral.Height + this.mPanelIdentification.Height;
                    this.mPanelIdentification.Visible = false;
                    this.mRfidCodebarre.Left = this.Width - this.mRfidCodebarre.Width - 2;
                    this.mRfidCodebarre.Top = this.mFilArianeControl.Top;
                    this.Controls.Add(this.mRfidCodebarre);
                    // Index 0 puts the RFID entry at the front of the z-order so it stays above
                    // the breadcrumb it now overlaps.
                    this.Controls.SetChildIndex(this.mRfidCodebarre, 0);
                }
                // The list strip gets 251 pixels per variable but never less than the central
                // panel's width: 3 variables give 753, while 1 variable gives 251, widened to 480
                // with the designer width.
                this.mPanelMesureVariableListe.Width = 251 * SaisieDao.Instance.SaisieEnCours.Variables.Count;
                if (this.mPanelMesureVariableListe.Width < this.mPanelCentral.Width)
                {
                    this.mPanelMesureVariableListe.Width = this.mPanelCentral.Width;
                }
                this.mPanelMesureVariableListe.Height = 44;
                this.mPanelMesureVariableListe.Left = 0;
                this.mPanelMesureVariableListe.Top = 0;
                this.mPanelMesureVariableListe.AutoScroll = false;
            }
            // Called in both modes so the panel lays out its entries to match the toolbar's
            // current choice.
            this.mPanelMesureVariableListe.ModeFormulaire(this.mBarreOutilControl.AffichageFormulaire);

            if (!this.mBarreOutilControl.AffichageFormulaire)
            {
                Cursor.Current = Cursors.WaitCursor;
                // The tabular control is built once and reused; Init discards it when a new
                // controller arrives.
                if (this.mSaisieTabulaireControl == null)
                {
                    this.mSaisieTabulaireControl = new SaisieTabulaireControl();
                    this.mSaisieTabulaireControl.Dock = DockStyle.Fill;
                    this.mSaisieTabulaireControl.Init(this.mControleurSaisie, this.mPanelMesureVariableListe);
                }

                this.mSaisieTabulaireControl.AfficheObjetMetiers(this.mControleurSaisie.CheminementTypeUniteParcours);
                Cursor.Current = Cursors.Default;

                this.mPanelCentral.Controls.Add(this.mSaisieTabulaireControl);
                if (this.mControleurSaisie.ObjetMetierCourant != null)
                {
                    this.mSaisieTabulaireControl.EditObjetMetier(this.mControleurSaisie.ObjetMetierCourant);
                }
            }

            this.ResumeLayout();
            this.mPanelMesureVariableListe.Focus();
        }

        private void mPanelMesureVariableListe_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Return anywhere in the list acts like the validate button; Handled stops further
            // processing of the key.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                this.mBtnValider_Click(this, null);
            }
        }

        /// <summary>
        /// The RFID/barcode entry's visibility follows the controller's RFID and barcode modes, and
        /// the X/Y widget fills the rest of the strip: with the entry's Right at 79 and a width of
        /// 480, X/Y gets Left 79 and Width 399.
        /// </summary>
        public void MiseAjourCodebarreRfid()
        {
            this.mRfidCodebarre.MiseAjour(this.mControleurSaisie.RfidMode, this.mControleurSaisie.CodebarreMode);
            this.mSaisieXY.Left = 0;
            if (this.mRfidCodebarre.Visible)
            {
                this.mSaisieXY.Left = this.mRfidCodebarre.Right;
            }
            this.mSaisieXY.Width = this.Width - this.mSaisieXY.Left - 2;
        }
        #endregion

        /// <summary>
        /// Forwards focus to the location widgets while waiting for a location, otherwise to the
        /// measurement list. The disposed check comes first, and any exception raised while moving
        /// focus is discarded.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                if (this.IsDisposed)
                {
                    return;
                }

                base.OnGotFocus(e);
                if (this.mAttenteSaisieXY)
                {
                    this.mPanelIdentification.Focus();

                    this.mSaisieXY.Focus();
                    this.mSaisieUniteParcours.Focus();
                }
                else if (!this.mPanelMesureVariableListe.IsDisposed)
                {
                    this.mPanelCentral.Focus();
                    this.mPanelMesureVariableListe.Focus();
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Shows or hides the direction-change button; showing it also raises the current project's
        /// direction warning through LanceAvertissement.
        /// </summary>
        internal void AfficheChangementDeDirection(bool changement)
        {
            this.mBtnChangementDeDirection.Visible = changement;

            if(changement)
            {
                ModelMetierServices.LanceAvertissement(ModelMetierDao.Instance.ProjetSaisieCourant.AvertissementDirection);
            }
        }

        /// <summary>
        /// Opens a modal dialog with the previous and current leaf coordinates and the relative
        /// displacement from the position controller, then disposes the form and the control once
        /// it closes.
        /// </summary>
        private void mBtnChangementDeDirection_Click(object sender, EventArgs e)
        {
            ChgmtDirectionControl changement = new ChgmtDirectionControl(this.mControleurSaisie.ControleurPosition.ObjetFeuillePrecedant1.X
                , this.mControleurSaisie.ControleurPosition.ObjetFeuillePrecedant1.Y
                , this.mControleurSaisie.ControleurPosition.ObjetFeuilleCourant.X
                , this.mControleurSaisie.ControleurPosition.ObjetFeuilleCourant.Y
                , this.mControleurSaisie.ControleurPosition.DeplacementRelatifX
                , this.mControleurSaisie.ControleurPosition.DeplacementRelatifY);

            NonFullScreenForm formChangement = new NonFullScreenForm("Chgmt Direction", changement, true);
            formChangement.OkButtonVisible = true;
            formChangement.ShowDialog();
            formChangement.Dispose();
            changement.Dispose();
        }

        /// <summary>
        /// The same flag both allows the X/Y widget to change mode and sets that mode.
        /// </summary>
        internal void CheminementChange(bool CheminementLibre)
        {
            this.mSaisieXY.EnableChangeMode(CheminementLibre);
            this.mSaisieXY.ChangeMode(CheminementLibre);
        }
    }
}
