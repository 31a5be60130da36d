/*
 * Drives entry of one placement on the trial grid in two modes: AfficheIndividu places individuals
 * inside a unit plot, and AfficheObjetMetier places plot units inside a block, either by choosing
 * a treatment or by jumping to an already placed unit from the list. Coordinates come from the
 * embedded XYControl, which checks them through a SpatialisationPositionControler created on each
 * display. The list and the buttons built by creerBoutonControleur then lead to validerCreation,
 * which hands the result to ControleurSpatialisation. ControleurSpatialisation must be assigned
 * before either Affiche method, since it is copied into each new BoutonControleur and is required
 * for any creation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Spatialisation
{
    public partial class IndividuPuControl : UserControl
    {
        /// <summary>
        /// Unit being filled: a PUIndividuel in individual mode, an AbstractBloc in plot mode, cast
        /// back to the matching type when creating.
        /// </summary>
        private UniteDeParcours mParent;
        /// <summary>
        /// Treatments still to place, sorted. It is null in individual mode, which is how
        /// mXyControl_ValidePosition tells the modes apart; row i of the list is element i when the
        /// checkbox is cleared.
        /// </summary>
        private List<Traitement> mTraitementsNonSpatialises;
        /// <summary>
        /// Already placed units, sorted, indexed by the selected row when the spatialised checkbox
        /// is checked.
        /// </summary>
        private List<ParcelleUnitaire> mPuSpatialises;
        /// <summary>
        /// Rebuilt on every Affiche call for the new parent and shared with mXyControl, which uses
        /// it to check coordinates.
        /// </summary>
        private SpatialisationPositionControler mSpatialisationPositionControler;
        /// <summary>
        /// Replaced by each creerBoutonControleur call and null until the first Affiche call.
        /// </summary>
        private BoutonControleur mBoutonControleur;

        public IndividuPuControl()
        {
            InitializeComponent();

            mXyControl.ValidePosition += mXyControl_ValidePosition;
            // Cancel in the coordinate entry acts like the back action, but only once buttons
            // exist.
            mXyControl.Cancel += delegate(Object source, EventArgs e)
            {
                if (mBoutonControleur != null)
                {
                    mBoutonControleur.OnRetour();
                }
            };

            // changement de mode
            mListeChoixControl.mChkSpatialise.Visible = true;
            mListeChoixControl.mChkSpatialise.Enabled = true;
            // Toggling the checkbox swaps the list between treatments to place and units already
            // placed.
            mListeChoixControl.mChkSpatialise.CheckStateChanged += mChkSpatialise_CheckStateChanged;
        }
        
        /// <summary>
        /// Checked means the user only jumps to a placed unit, so coordinates and validate are
        /// disabled. The list is refilled first so that row indices match the newly chosen source
        /// list.
        /// </summary>
        void mChkSpatialise_CheckStateChanged(object sender, EventArgs e)
        {
            remplirListeTraitement();
            if (mXyControl.Visible)
            {
                bool enable = !mListeChoixControl.mChkSpatialise.Checked;
                mXyControl.ChangeEnable(enable);
                mBoutonControleur.BtnValider.Enabled = enable;               
            }            
            mBoutonControleur.EnableButton(!mListeChoixControl.mChkSpatialise.Checked);            
        }

        /// <summary>
        /// In individual mode an accepted position is final and creates the individual at once. In
        /// plot mode focus moves to the list so a treatment can be picked before anything is
        /// created.
        /// </summary>
        void mXyControl_ValidePosition(object sender, EventArgs e)
        {
            if (mTraitementsNonSpatialises == null)
            {
                Control_ValiderValeur(this, EventArgs.Empty);
            }
            else
            {
                // afficher la liste
                mListeChoixControl.Focus();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            mBoutonControleur.HandleKeyPress(this, e);
        }

        private void Control_ValiderValeur(object sender, EventArgs e)
        {
            validerCreation(null);
        }

        /// <summary>
        /// Shared by the validate button and the two anomaly buttons, which pass their anomaly
        /// type; a plain validation passes null. Coordinates stay 0,0 when the XY entry is
        /// disabled, as for non-surface blocks. An enabled list means plot mode, and the selected
        /// row index picks either the placed unit to show or the treatment to place. A disabled
        /// list means individual mode.
        /// </summary>
        private void validerCreation(TypeAnomalie? typeAnomalie)
        {
            // Nothing can be created before an Affiche call has set the position controller and
            // the controller has been assigned.
            if (ControleurSpatialisation == null || mSpatialisationPositionControler == null)
            {
                return;
            }

            int x = 0;
            int y = 0;
            if (mXyControl.IsEnabled())
            {
                // Validation here may ask questions, and any rejection stops before the list is
                // read or anything is created.
                bool isOk = mXyControl.ValiderPosition(true);
                if (!isOk)
                {
                    return; 
                }
                x = mXyControl.XValue;
                y = mXyControl.YValue;
            }

            if (mListeChoixControl != null && mListeChoixControl.Enabled)
            {
                // Without a valid selected row nothing is created.
                bool isOk = mListeChoixControl.Valider();
                if (isOk)
                {
                    int pos = mListeChoixControl.IndiceValeur;
                    if (mListeChoixControl.mChkSpatialise.Checked)
                    {
                        // aller a la vue
                        ControleurSpatialisation.GoToView(mPuSpatialises[pos]);                                                
                    }
                    else
                    {
                        // création d'un parcelle unitaire
                        if(mTraitementsNonSpatialises != null)
                        {
                            ControleurSpatialisation.ValidateSelectionTraitement(this.mParent as AbstractBloc, mTraitementsNonSpatialises[pos], x, y, typeAnomalie);                            
                        }
                    }
                }
            }
            else
            {
                // creation d'un individu simple
                ControleurSpatialisation.CreateIndividu(mParent as PUIndividuel, x, y, typeAnomalie);
            }
        }

        private void AnomalieTraitement_Click(object sender, EventArgs e)
        {
            validerCreation(TypeAnomalie.IndividuMauvaisTraitement);
        }

        private void PuManquante_Click(object sender, EventArgs e)
        {
            validerCreation(TypeAnomalie.IndividuManquant);
        }
        
        /// <summary>
        /// Receives every creation, view change and excluded-zone request. It is copied into each
        /// new BoutonControleur, so it must be set before the Affiche methods.
        /// </summary>
        internal ControleurSpatialisation ControleurSpatialisation
        {
            get;
            set;
        }

        /// <summary>
        /// Hiding and disabling the list is what makes validerCreation create individuals. The
        /// expected index is the NbPuZheInconnuSaisie count plus one. With NbIndividus 5, a count
        /// of 3 shows Individu 4/5, while a count of 5 gives 6 &gt; 5, so entry is marked complete
        /// and disabled. NbIndividus 0 means no limit, and the label then shows the index alone.
        /// </summary>
        public void AfficheIndividu(PUIndividuel parent, bool incrementXYAuto)
        {
            bool completed = false;

            mSpatialisationPositionControler = new SpatialisationPositionControler(parent);
            mLblAbstractBloc.Text = "Pu " + parent.Numero + " ( " + parent.Traitement.Nom + ")";
            mTraitementsNonSpatialises = null;
            mParent = parent; 
            mListeChoixControl.Enabled = false;
            mListeChoixControl.Visible = false;
            int numeroIndividuAttendu = SpatialisationUtil.NbPuZheInconnuSaisie(parent) + 1;
            if (parent.NbIndividus > 0)
            {
                if (numeroIndividuAttendu > parent.NbIndividus)
                {
                    mXyControl.MessageInfo("Tous les individus sont spatialisés.");
                    completed = true;
                }
                else
                {
                    if (incrementXYAuto)
                    {
                        mXyControl.IncrementeToggleValue();
                    }
                    mXyControl.MessageInfo("Individu " + numeroIndividuAttendu + "/" + parent.NbIndividus);
                }
            }
            else
            {
                if (incrementXYAuto)
                {
                    mXyControl.IncrementeToggleValue();
                }
                mXyControl.MessageInfo("Individu " + numeroIndividuAttendu);
            }

            mXyControl.ChangeEnable(true);
            mXyControl.Visible = true;
            mXyControl.SpatialisationPositionControler = mSpatialisationPositionControler;
            mXyControl.SpatialisationPositionControler = mSpatialisationPositionControler;            

            // The buttons must exist before the completed state disables them, because each call
            // replaces the BoutonControleur.
            creerBoutonControleur(false);
            if (completed)
            {
                mBoutonControleur.EnableButton(false);
                mBoutonControleur.BtnValider.Enabled = false;
                mXyControl.ChangeEnable(false);
            } 
            mXyControl.Focus();
        }
        
        // construit les boutons
        private void creerBoutonControleur(bool modeParcelle)
        {                                    
            // Each call builds a new BoutonControleur on the parent's parent and adds anomaly
            // buttons. Plot mode always gets Anomalie Trait., plus PU Manquante only for surface
            // blocks; individual mode gets both of its buttons. The panel is made two rows high
            // and raised by about one row: for a 40-pixel button, plot mode gives 82 pixels raised
            // 42, and individual mode gives 84 raised 45.
            mBoutonControleur
                = new BoutonControleur((mParent.Parent as UniteDeParcours),
                                        mPanelButtons,
                                        true);

            mBoutonControleur.ValiderValeur += Control_ValiderValeur;
            mBoutonControleur.ControleurSpatialisation = this.ControleurSpatialisation;
            mListeChoixControl.BoutonControleur = mBoutonControleur;

            Button btnPuManquante = null;
            Button btnErreurTraitement = null;
            List<Button> boutons = new List<Button>();

            if (modeParcelle)
            {
                btnErreurTraitement = mBoutonControleur.CreerBouton("Anomalie Trait.", Color.Black);
                btnErreurTraitement.Click += AnomalieTraitement_Click;
                boutons.Add(btnErreurTraitement);

                if (SpatialisationUtil.IsSurfacique(mParent))
                {
                    btnPuManquante = mBoutonControleur.CreerBouton("PU Manquante", Color.Black);
                    btnPuManquante.Click += PuManquante_Click;
                    boutons.Add(btnPuManquante);
                }

                //redimentionnement du pannel
                mPanelButtons.Height = (btnErreurTraitement.Height * 2) + 2;
                mPanelButtons.Top -= btnErreurTraitement.Height + 2;
            }
            else
            {
                // mode individu                
                btnPuManquante = mBoutonControleur.CreerBouton("Ind. Manquant", Color.Black);
                btnPuManquante.Click += PuManquante_Click;
                boutons.Add(btnPuManquante);

                btnErreurTraitement = mBoutonControleur.CreerBouton("Trait. Faux", Color.Black);
                btnErreurTraitement.Click += AnomalieTraitement_Click;
                boutons.Add(btnErreurTraitement);


                //redimentionnement du pannel
                mPanelButtons.Height = btnPuManquante.Height * 2 + 4;
                mPanelButtons.Top -= btnPuManquante.Height + 5;
            }           
            mBoutonControleur.FillBoutons(boutons.ToArray()); 
            
            // cas particulier des pu avec traitement faux on ne peut pas mettre d'individu manquant
            if (!modeParcelle && SpatialisationUtil.IsTraitementFaux(mParent as ParcelleUnitaire, false))
            {
                // Validate is disabled as well, so no individual at all can be created in such a
                // unit from this control.
                btnPuManquante.Enabled = false;
                mBoutonControleur.BtnValider.Enabled = false;
            }            
        }

        /// <summary>
        /// Both lists are sorted in place before remplirListeTraitement, so a selected row indexes
        /// the same element later in validerCreation; the caller's lists are reordered too. With no
        /// placed unit, the checkbox is forced off and disabled. Surface blocks show the coordinate
        /// entry with the list stacked below it; otherwise the list moves up into that space.
        /// </summary>
        public void AfficheObjetMetier(AbstractBloc parent, List<Traitement> traitementsNonSpatialises, List<ParcelleUnitaire> puSpatialises, bool incrementXYAuto)
        {
            mSpatialisationPositionControler = new SpatialisationPositionControler(parent);
            mParent = parent;
            mTraitementsNonSpatialises = traitementsNonSpatialises;
            mPuSpatialises = puSpatialises;

            mLblAbstractBloc.Text = parent.GetType().Name + " " + parent.Numero;

            mListeChoixControl.ListeOnlySelection = true;
            
            if (mTraitementsNonSpatialises != null)
            {
                mTraitementsNonSpatialises.Sort(new TraitementComparator());
            }

            if(mPuSpatialises != null)
            {
                mPuSpatialises.Sort(new PuComparator());
            }
            
            if (mPuSpatialises.Count == 0)
            {                
                mListeChoixControl.mChkSpatialise.Enabled = false;
                mListeChoixControl.mChkSpatialise.Checked = false;
            }

            bool isPositional = SpatialisationUtil.IsSurfacique(parent);
            mXyControl.ChangeEnable(isPositional);
            mXyControl.Visible = isPositional;

            remplirListeTraitement();
            creerBoutonControleur(true);
            if (isPositional)
            {
                // on deselectionne les objets metiers spatialisées
                mListeChoixControl.ClearSelection();

                // mode positionnel
                mXyControl.SpatialisationPositionControler = mSpatialisationPositionControler;
                if (incrementXYAuto)
                {
                    mXyControl.IncrementeToggleValue();
                }
                mListeChoixControl.Top = mXyControl.Bottom + 2;
                FormUtil.DonneFocusAvecTimer(mXyControl);
            }
            else
            {
                mListeChoixControl.Top = mXyControl.Top + 2;
                FormUtil.DonneFocusAvecTimer(mListeChoixControl);
            }
            // Computed last because creerBoutonControleur moves the button panel's Top. The list
            // fills the gap down to the panel, with a 2-pixel margin.
            mListeChoixControl.Height = mPanelButtons.Top - mListeChoixControl.Top - 2;
        }

        /// <summary>
        /// Rows keep the order of the source list, so row i is element i. Placed units are shown as
        /// name(number), and a null source gives an empty list.
        /// </summary>
        private void remplirListeTraitement()
        {
            List<string> items = new List<string>();
            bool affichetraitement = !mListeChoixControl.mChkSpatialise.Checked;

            if (affichetraitement)
            {
                if(mTraitementsNonSpatialises != null)
                {
                    foreach (var t in mTraitementsNonSpatialises)
                    {
                        items.Add(t.Nom);
                    }
                }
            }
            else
            {
                // on affiche les puSpatilalisés
                if(mPuSpatialises != null)
                {
                    foreach (var pu in mPuSpatialises)
                    {
                        // affiche : traitement normal  (numero PU)
                        items.Add(pu.Traitement.Nom + "(" + pu.Numero + ")");
                    }
                }
            }

            mListeChoixControl.Remplir("Traitements ", items);
        }
        
        /// <summary>
        /// Sends focus to the input in use: the coordinates when visible, the list otherwise.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (mXyControl.Visible)
            {
                mXyControl.Focus();
            }
            else
            {
                mListeChoixControl.Focus();
            }
        }

        /// <summary>
        /// Adds an excluded zone to the current parent through the controller.
        /// </summary>
        private void mBtnZHE_Click(object sender, EventArgs e)
        {
            this.ControleurSpatialisation.AjouterZhe(this.mParent);
        }
    }
}
