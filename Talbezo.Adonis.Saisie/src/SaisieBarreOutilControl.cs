/*
 * Toolbar for data entry. It switches between form and list display, toggles RFID or barcode
 * reading on an AbstractRFidCodebarreControleur, lets the user pick the route level from that
 * controller's unit types, and opens the metadata. Button clicks and keyboard shortcuts registered
 * with RaccourcisManager reach the same handlers, and the results are raised to the host through
 * MetadonneClick, NiveauChange and ModeAffichageChange. Init supplies the controllers; until then
 * ChangeRfid, ChangeCodebarre and UpdateTypeCheminement return early. The RFID and barcode modes
 * are kept apart: switching one on first switches the other off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Saisie
{
    public class SaisieBarreOutilControl : UserControl
    {
        /// <summary>
        /// These events are raised only when they have subscribers; the host reacts to the metadata
        /// button, a level change and a display-mode switch.
        /// </summary>
        public event EventHandler MetadonneClick;
        public event EventHandler NiveauChange;
        public event EventHandler ModeAffichageChange;

        #region Variable locale

        private IContainer components;

        /// <summary>
        /// Image de bouton de la barre d'outils
        /// </summary>
        private ImageButtonControl mImgBtnCheminement;
        private ImageButtonControl mImgBtnCodebarre;
        private ImageButtonControl mImgBtnRFID;
        private ComboBox mCbNiveauCheminement;
        private Button mBtnModeAffichage;
        private ImageButtonControl mBtnMeta;

        /// <summary>
        /// Both controllers stay null until Init, and the mode-switch and level methods test
        /// mControleurSaisie before using it.
        /// </summary>
        private AbstractRFidCodebarreControleur mControleurSaisie;
        private ControleurCheminement mControleurCheminement;
        #endregion

        #region Propriété
        /// <summary>
        /// Niveau du cheminement à saisir. 
        /// Il peut être modifier par la saisie ou la spatialisation.
        /// </summary>
        public TypeUniteParcours Niveau { get; private set; }
        /// <summary>
        /// Affichage en mode formulaire :<c>true</c> ou liste déroulante : <c>false</c>
        /// </summary>
        internal bool AffichageFormulaire { get; private set;}
        /// <summary>
        /// Bouton du cheminement
        /// </summary>
        public ImageButtonControl BtnCheminement
        {
            get { return this.mImgBtnCheminement; }
        }

        /// <summary>
        /// Bouton du rfid
        /// </summary>
        internal ImageButtonControl BtnRfid
        {
            get { return this.mImgBtnRFID; }
        }
        #endregion


        public SaisieBarreOutilControl()
        {
            InitializeComponent();
            this.mBtnMeta.Image = AdonisConfiguration.Instance.MetadonneImage;
            // A click forwards the button's own sender. The OPEN_META shortcut passes mBtnMeta as
            // the sender, so handlers see the same source either way.
            this.mBtnMeta.Click += (source, args) =>
            {
                if (this.MetadonneClick != null)
                    this.MetadonneClick(source, args);
            };

            // The button text names the mode a click switches to: in form mode it reads "Tab", in
            // list mode "Form". This overrides the designer's "Form".
            AffichageFormulaire = true;
            mImgBtnCheminement.Toggle = true;
            mBtnModeAffichage.Text = "Tab";
            attacheEvenement();
        }

        #region gestion des événements


        private void attacheEvenement()
        {
            this.mBtnModeAffichage.Click += (source, args) =>
            {
                // The mode flag is flipped and the label updated before ModeAffichageChange is
                // raised, so handlers read the new AffichageFormulaire.
                AffichageFormulaire = !AffichageFormulaire;
                if (AffichageFormulaire)
                {
                    this.mBtnModeAffichage.Text = "Tab";
                }
                else
                {
                    this.mBtnModeAffichage.Text = "Form";
                }
                if (this.ModeAffichageChange != null)
                    this.ModeAffichageChange(this, EventArgs.Empty);
            };

            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.OPEN_META, (source, eventArg) =>
                {
                    // The shortcut acts only when the button is enabled and visible, so
                    // EnableMetadonnees(false) and InvalideSaisie turn it off as well.
                    if (this.mBtnMeta.Enabled && this.mBtnMeta.Visible && this.MetadonneClick != null)
                    {
                        this.MetadonneClick(this.mBtnMeta, EventArgs.Empty);
                    }
                });


            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SWITCH_SAISIE, (source, eventArg) =>
            {
                if (this.mBtnModeAffichage.Enabled && this.mBtnModeAffichage.Visible && this.ModeAffichageChange != null)
                {
                    // PerformClick reuses the click handler above, so the shortcut and a click
                    // behave the same. The shortcut also needs a ModeAffichageChange subscriber.
                    this.mBtnModeAffichage.PerformClick();
                }
            });
            this.mImgBtnCodebarre.Click += (source, args) => this.ChangeCodebarre();
            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SWITCH_CODEBARRE, (sourece, eventArg) =>
            {
                //evite de changer le mode codebarre si il n'est pas visible.
                if (this.mImgBtnCodebarre.Visible)
                {
                    this.ChangeCodebarre();
                    // StopPropagation is set only when the button is visible and the switch
                    // actually ran.
                    eventArg.StopPropagation = true;
                }
            });

            this.mImgBtnRFID.Click += (source, args) => this.ChangeRfid();
            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SWITCH_RFID, (sourece, eventArg) =>
            {
                if (this.mImgBtnRFID.Visible)
                {
                    this.ChangeRfid();
                    eventArg.StopPropagation = true;
                }
            });
        }
        #endregion


        #region Méthode d'initialisation

        /// <summary>
        /// Invalide la saisie car un dispositif obligatoire est manque
        /// </summary>
        public void InvalideSaisie()
        {
            // Hides every control except the RFID, barcode and route buttons and packs those three
            // to the left. At design sizes, RFID sits at 2, barcode at 54 (RFID ends at 52, plus
            // 2) and route at 108 (barcode ends at 104, plus 4), and the message starts 10 past
            // the route button and fills the rest of the width.
            this.mBtnModeAffichage.Visible = false;
            this.mBtnMeta.Visible = false;
            this.mCbNiveauCheminement.Visible = false;

            this.mImgBtnRFID.Left = 2;
            this.mImgBtnCodebarre.Left = this.mImgBtnRFID.Right + 2;
            this.mImgBtnCheminement.Left = this.mImgBtnCodebarre.Right + 4;

            Label message = new Label(); 
            message.Text = "Contrôle dispositif";
            message.Height = this.Height;
            message.Left = this.mImgBtnCheminement.Right + 10;
            message.Width = this.Width - message.Left;
            message.ForeColor = Color.Blue;
            this.Controls.Add(message);
        }

        /// <summary>
        /// Changement de mode rfid : utiliser en cas d'événement
        /// </summary>
        private void ChangeRfid()
        {
            // Nothing happens while the button is disabled or before Init has supplied a
            // controller.
            if (!mImgBtnRFID.Enabled || this.mControleurSaisie == null)
                return;
            //gestion de deux mode simultanément pas possible pour le moment.
            if (this.mControleurSaisie != null && !this.mControleurSaisie.RfidMode && this.mControleurSaisie.CodebarreMode)
            {
                mImgBtnCodebarre.Pushed = this.mControleurSaisie.ChangeCodebarre();
            }
            mImgBtnRFID.Pushed = this.mControleurSaisie.ChangeRfid();
        }

        /// <summary>
        /// Changement de mode code barre : utiliser en cas d'événement
        /// </summary>
        private void ChangeCodebarre()
        {
            if (!mImgBtnCodebarre.Enabled || this.mControleurSaisie == null)
                return;
            //gestion de deux mode simultanément pas possible pour le moment.
            if (this.mControleurSaisie != null && this.mControleurSaisie.RfidMode && !this.mControleurSaisie.CodebarreMode)
            {
                mImgBtnRFID.Pushed = this.mControleurSaisie.ChangeRfid();
            }
            mImgBtnCodebarre.Pushed = this.mControleurSaisie.ChangeCodebarre();
        }

        public void Init(AbstractRFidCodebarreControleur controleurSaisie, ControleurCheminement controleurCheminement, bool modeSpatialisation)
        {
            mControleurSaisie = controleurSaisie;
            mControleurCheminement = controleurCheminement;
            // Both controllers are stored before UpdateTypeCheminement, which reads both. In
            // spatialisation mode the display switch is disabled.
            UpdateTypeCheminement();
            mBtnModeAffichage.Enabled = !modeSpatialisation;
        }


        internal void EnableTypeCheminement(bool enable)
        {
            this.mCbNiveauCheminement.Enabled = enable;
        }

        internal void EnableMetadonnees(bool enable)
        {
            // Enabled and Visible change together, so a disabled metadata button also disappears.
            this.mBtnMeta.Enabled = enable;
            this.mBtnMeta.Visible = enable;
        }

        /// <summary>
        /// Met à jour la liste des type cheminement actif pour les niveau de saisie.
        /// </summary>
        internal void UpdateTypeCheminement()
        {
            // Before Init this does nothing. Clearing the items resets SelectedIndex to -1, which
            // the change handler ignores.
            if (mControleurSaisie == null)
                return;
            //ajout de l'ensemble des type d'unité de parcours pour la comboBox
            mCbNiveauCheminement.Items.Clear();
            if (this.mControleurSaisie.TypeUnitesParcoursAvecVariables != null)
            {
                // The identifiers are added in the order of TypeUnitesParcoursAvecVariables, so a
                // combo index maps straight back to a type in the change handler.
                foreach (TypeUniteParcours type in this.mControleurSaisie.TypeUnitesParcoursAvecVariables)
                {
                    mCbNiveauCheminement.Items.Add(UniteParcoursServices.GetIdentifiant(type));
                }
                // Niveau is assigned only after this selection. The selection change can therefore
                // already update Niveau and raise NiveauChange when the route's level differs from
                // the previous one.
                mCbNiveauCheminement.SelectedItem = UniteParcoursServices.GetIdentifiant(mControleurCheminement.CheminementTypeUniteParcours);
                Niveau = mControleurCheminement.CheminementTypeUniteParcours;
            }                      
        }

        #endregion

        #region Gestionde l'événement

        private void mCbNiveauCheminement_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event fires only on a real change of level; choosing the level already held does
            // nothing.
            if (this.mControleurSaisie.TypeUnitesParcoursAvecVariables != null && this.mCbNiveauCheminement.SelectedIndex >= 0 && Niveau != this.mControleurSaisie.TypeUnitesParcoursAvecVariables[this.mCbNiveauCheminement.SelectedIndex])
            {
                Niveau = this.mControleurSaisie.TypeUnitesParcoursAvecVariables[this.mCbNiveauCheminement.SelectedIndex];
                if (NiveauChange != null)
                    this.NiveauChange(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Code généré par le Concepteur Windows Form


        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container if one exists, then lets the base class dispose the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne pas modifier 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieBarreOutilControl));
            this.mImgBtnCheminement = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mImgBtnCodebarre = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mImgBtnRFID = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.mCbNiveauCheminement = new System.Windows.Forms.ComboBox();
            this.mBtnModeAffichage = new System.Windows.Forms.Button();
            this.mBtnMeta = new Talbezo.Adonis.Ihm.ImageButtonControl();
            this.SuspendLayout();
            // 
            // mImgBtnCheminement
            // 
            this.mImgBtnCheminement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mImgBtnCheminement.Image = ((System.Drawing.Image)(resources.GetObject("mImgBtnCheminement.Image")));
            this.mImgBtnCheminement.ImagePushed = ((System.Drawing.Image)(resources.GetObject("mImgBtnCheminement.ImagePushed")));
            this.mImgBtnCheminement.Location = new System.Drawing.Point(214, 1);
            this.mImgBtnCheminement.Name = "mImgBtnCheminement";
            this.mImgBtnCheminement.Size = new System.Drawing.Size(55, 40);
            this.mImgBtnCheminement.TabIndex = 11;
            this.mImgBtnCheminement.TabStop = false;
            this.mImgBtnCheminement.Text = "imageButtonControl1";
            // 
            // mImgBtnCodebarre
            // 
            this.mImgBtnCodebarre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mImgBtnCodebarre.Image = ((System.Drawing.Image)(resources.GetObject("mImgBtnCodebarre.Image")));
            this.mImgBtnCodebarre.Location = new System.Drawing.Point(145, 1);
            this.mImgBtnCodebarre.Name = "mImgBtnCodebarre";
            this.mImgBtnCodebarre.Size = new System.Drawing.Size(50, 40);
            this.mImgBtnCodebarre.TabIndex = 10;
            this.mImgBtnCodebarre.TabStop = false;
            this.mImgBtnCodebarre.Text = "imageButtonControl1";
            this.mImgBtnCodebarre.Toggle = true;
            // 
            // mImgBtnRFID
            // 
            this.mImgBtnRFID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mImgBtnRFID.Image = ((System.Drawing.Image)(resources.GetObject("mImgBtnRFID.Image")));
            this.mImgBtnRFID.Location = new System.Drawing.Point(89, 1);
            this.mImgBtnRFID.Name = "mImgBtnRFID";
            this.mImgBtnRFID.Size = new System.Drawing.Size(50, 40);
            this.mImgBtnRFID.TabIndex = 9;
            this.mImgBtnRFID.TabStop = false;
            this.mImgBtnRFID.Text = "imageButtonControl1";
            this.mImgBtnRFID.Toggle = true;
            // 
            // mCbNiveauCheminement
            // 
            this.mCbNiveauCheminement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCbNiveauCheminement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.mCbNiveauCheminement.Location = new System.Drawing.Point(280, 1);
            this.mCbNiveauCheminement.Name = "mCbNiveauCheminement";
            this.mCbNiveauCheminement.Size = new System.Drawing.Size(105, 41);
            this.mCbNiveauCheminement.TabIndex = 7;
            this.mCbNiveauCheminement.TabStop = false;
            this.mCbNiveauCheminement.SelectedIndexChanged += new System.EventHandler(this.mCbNiveauCheminement_SelectedIndexChanged);
            // 
            // mBtnModeAffichage
            // 
            this.mBtnModeAffichage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mBtnModeAffichage.BackColor = System.Drawing.Color.LavenderBlush;
            this.mBtnModeAffichage.Location = new System.Drawing.Point(9, 1);
            this.mBtnModeAffichage.Name = "mBtnModeAffichage";
            this.mBtnModeAffichage.Size = new System.Drawing.Size(75, 40);
            this.mBtnModeAffichage.TabIndex = 6;
            this.mBtnModeAffichage.TabStop = false;
            this.mBtnModeAffichage.Text = "Form";
            // 
            // mBtnMeta
            // 
            this.mBtnMeta.Location = new System.Drawing.Point(392, 1);
            this.mBtnMeta.Name = "mBtnMeta";
            this.mBtnMeta.Size = new System.Drawing.Size(62, 41);
            this.mBtnMeta.TabIndex = 12;
            this.mBtnMeta.TabStop = false;
            this.mBtnMeta.Text = "imageButtonControl1";
            // 
            // SaisieBarreOutilControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.mBtnMeta);
            this.Controls.Add(this.mImgBtnCheminement);
            this.Controls.Add(this.mImgBtnCodebarre);
            this.Controls.Add(this.mImgBtnRFID);
            this.Controls.Add(this.mCbNiveauCheminement);
            this.Controls.Add(this.mBtnModeAffichage);
            this.Name = "SaisieBarreOutilControl";
            this.Size = new System.Drawing.Size(480, 43);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
