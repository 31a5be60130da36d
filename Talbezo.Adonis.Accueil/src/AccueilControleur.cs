/*
 * Runs the start-up wizard through one shared controller. AfficheAccueil builds a fresh form, its
 * page controls and two menu items, shows the form modally, and frees them all when it closes.
 * menuSuivant_Click picks the next page from whichever page is current and pushes the page it left
 * onto a stack that menuRetour_Click pops to go back. Opening an entry session loads the chosen
 * project, creates or resumes the session, sets the success flag and closes the form. Import and
 * export instead show a progress page, advanced by callbacks, that ends on a result page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Communication;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Accueil
{
    /// <summary>
    /// There is only one instance, built by the private constructor into mInstance. Its fields
    /// outlive each AfficheAccueil call, so every call must reset whatever the previous run left
    /// behind.
    /// </summary>
    public sealed class AccueilControleur: IDisposable
    {
        #region Interface

        /// <summary>
        /// Returns the same field as TypeSaisieCourant. The value stays readable after the form has
        /// been disposed, because Dispose does not clear it.
        /// </summary>
        public TypeSaisie ResultatAccueil { get { return    mTypeSaisie; } }

        public static AccueilControleur Instance { get { return mInstance; } }

        public TypeSaisie TypeSaisieCourant { get { return mTypeSaisie; } }

        /// <summary>
        /// Set when Suivant leaves the project page. It stays null until a project is picked and is
        /// not cleared by Dispose.
        /// </summary>
        public DescripteurProjetSaisie ProjetSaisieAOuvrir { get { return mProjetSaisie; } }


        /// <summary>
        /// Blocks in ShowDialog until the form closes. Returns true only if TraiteOuvertureSaisie
        /// ran and closed the form; closing the form any other way, or finishing a transfer,
        /// returns false. When avecLogin is false the authentication is reset and the form opens
        /// directly on the entry-type page.
        /// </summary>
        public bool AfficheAccueil(bool avecLogin)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The singleton keeps the flag and the back stack from the previous run, so both
                // start clean here.
                mApplicationOk = false;
                mControlesPrecedent.Clear();

                mAccueilForm = new AccueilForm();

                mAccueilAuthentificationControl = new AccueilAuthentificationControl();
                // Only the authentication page gets the form at creation. The entry-type page is
                // initialised each time it becomes the current page.
                mAccueilAuthentificationControl.Init(mAccueilForm); 
                
                mAccueilTypeSaisieControl = new AccueilTypeSaisieControl();
                mChoixProjetControl = new ChoixProjetControl();
                mChoixCheminementControl = new ChoixCheminementControl();
                mTransfertControl = new TransfertControl();

                mMenuRetour = new MenuItem();
                mMenuRetour.Text = "Retour";
                // Retour starts disabled because the back stack is empty.
                mMenuRetour.Enabled = false;
                mMenuRetour.Click += new EventHandler(menuRetour_Click);
                
                mMenuSuivant = new MenuItem();
                mMenuSuivant.Click += new EventHandler(menuSuivant_Click);
                mMenuSuivant.Text = "Suivant";

                // KeyPreview lets the form see Enter before the focused control, so Enter acts as
                // Suivant, but only while Suivant is enabled.
                mAccueilForm.KeyPreview = true;
                mAccueilForm.KeyPress +=
                    delegate(object source, KeyPressEventArgs args)
                    {
                        if (args.KeyChar == '\r' &&
                            mMenuSuivant.Enabled)
                        {
                            menuSuivant_Click(mMenuSuivant, EventArgs.Empty);
                        }
                    };
                // A successful login is the event that moves the wizard from the authentication
                // page to the entry-type page. menuSuivant_Click has no branch for the
                // authentication page.
                mAccueilAuthentificationControl.ConnectionRealisee +=
                    delegate(object sender, EventArgs e)
                    {
                        selectTypeSaisie();
                    };
                // Loads the project lists before any page asks for them. TraiteImport calls it
                // again so that an imported project appears in the lists.
                ProjetSaisieManager.Instance.Init();
                

                mAccueilForm.SelectControl(mAccueilAuthentificationControl,
                                           mAccueilAuthentificationControl.Titre);

                Cursor.Current = Cursors.Default;
                // Without login, the entry-type page is selected and initialised here, because the
                // Suivant handler that would normally call Init is not involved.
                if (!avecLogin)
                {
                    AuthentificationDao.Instance.Reset();
                    selectTypeSaisie();
                    mAccueilTypeSaisieControl.Init();
                }
                mAccueilForm.ShowDialog();
            }
            finally
            {
                // Runs even if ShowDialog throws, so the pages and menu items are always freed.
                // The singleton itself is reused by the next call.
                Dispose();
            }
            return mApplicationOk;
        }

        /// <summary>
        /// Shows the entry-type page and makes sure the Retour and Suivant items are on the menu.
        /// The Contains check keeps the items from being added twice if this runs again on the same
        /// form. Retour is disabled because this page is the root of the back stack.
        /// </summary>
        void selectTypeSaisie()
        {
            mAccueilForm.SelectControl(mAccueilTypeSaisieControl,
                                       mAccueilTypeSaisieControl.Titre);
            if (!mAccueilForm.Menu.MenuItems.Contains(mMenuSuivant))
            {
                mAccueilForm.Menu.MenuItems.Add(mMenuRetour);
                mAccueilForm.Menu.MenuItems.Add(mMenuSuivant);
            }
            mMenuRetour.Enabled = false;
            mMenuSuivant.Enabled = true;
        }

        /// <summary>
        /// Remembers the page being left, moves to the next page according to that page, then
        /// updates the back stack and Retour. Some branches return early and leave the stack
        /// untouched.
        /// </summary>
        void menuSuivant_Click(object sender, EventArgs e)
        {
            try
            {
                // Suivant is re-enabled up front. Only the project page with nothing selected
                // turns it off again.
                mMenuSuivant.Enabled = true;
                Control controlCourant = mAccueilForm.ControlCourant;

                if (controlCourant == mAccueilTypeSaisieControl)
                {
                    mTypeSaisie = mAccueilTypeSaisieControl.TypeSaisieCourant;
                    // Transfer mode goes to the transfer page. mModeTransfert then makes the
                    // project page export the chosen project instead of opening it.
                    if (mTypeSaisie == TypeSaisie.Transfert)
                    {
                        mModeTransfert = true;
                        mAccueilForm.SelectControl(mTransfertControl, mTransfertControl.Titre);
                    }
                    else
                    {
                        mModeTransfert = false;
                        Cursor.Current = Cursors.WaitCursor;

                        // The project list shown depends on the chosen entry type.
                        mChoixProjetControl.InitProjets(
                            ProjetSaisieManager.Instance.GetProjetSaisie(mTypeSaisie));
                        mAccueilForm.SelectControl(mChoixProjetControl, mChoixProjetControl.Titre);

                        Cursor.Current = Cursors.Default;
                    }
                }
                else if (controlCourant == mChoixProjetControl)
                {
                    mProjetSaisie = mChoixProjetControl.ProjetDeSaisieAOuvrir;
                    // With nothing selected, Suivant is disabled and the method returns before the
                    // stack update, so the page and the back stack stay as they are. Retour
                    // re-enables Suivant.
                    if (mProjetSaisie == null)
                    {
                        mMenuSuivant.Enabled = false;
                        return;
                    }
                    if (!mModeTransfert)
                    {
                        // New, resumed and control entries show the route page only when the
                        // project has at least one route. Other types open the session directly.
                        if (mTypeSaisie == TypeSaisie.NouvelleSaisie ||
                            mTypeSaisie == TypeSaisie.RepriseSaisie ||
                            mTypeSaisie == TypeSaisie.Controle)
                        {
                            if (mProjetSaisie.Cheminements != null &&
                                mProjetSaisie.Cheminements.Count > 0)
                            {
                                mChoixCheminementControl.InitCheminements(mProjetSaisie.Cheminements);
                                mAccueilForm.SelectControl(mChoixCheminementControl, mChoixCheminementControl.Titre);
                            }
                            else
                            {
                                TraiteOuvertureSaisie();
                            }
                        }
                        else
                        {
                            TraiteOuvertureSaisie();
                        }
                    }
                    else
                    {
                        // Returns early so the back stack is not touched. TraiteExport sets the
                        // menus itself.
                        TraiteExport();
                        return;
                    }
                }
                else if (controlCourant == mChoixCheminementControl)
                {
                    TraiteOuvertureSaisie();
                }
                else if (controlCourant == mTransfertControl)
                {
                    // Import skips the project page entirely. Export goes to the project page,
                    // whose list is requested with mTypeSaisie, which is Transfert at this point.
                    if (mTransfertControl.IsImport)
                    {
                        TraiteImport();
                        return;
                    }
                    mChoixProjetControl.InitProjets(
                        ProjetSaisieManager.Instance.GetProjetSaisie(mTypeSaisie));
                    mAccueilForm.SelectControl(mChoixProjetControl, mChoixProjetControl.Titre);

                }
                else if (controlCourant == mResultatTransfert)
                {
                    // On the result page, Suivant (labelled "Terminer") returns to the entry-type
                    // page and restores the "Suivant" label.
                    mAccueilForm.SelectControl(mAccueilTypeSaisieControl,
                                               mAccueilTypeSaisieControl.Titre);
                    mMenuSuivant.Text = "Suivant";
                }
                // The entry-type page is initialised each time it becomes current, whichever
                // branch led to it.
                if (mAccueilForm.ControlCourant == mAccueilTypeSaisieControl)
                {
                    mAccueilTypeSaisieControl.Init();
                }

                // Pushes the page just left only when the page changed and the new page is neither
                // the authentication page nor the entry-type page; otherwise the stack is cleared.
                // Example: type→project pushes the type page and project→route pushes the project
                // page, so Retour from the route page shows the project page, then the type page.
                if (controlCourant != mAccueilForm.ControlCourant &&
                    mAccueilForm.ControlCourant != mAccueilAuthentificationControl &&
                    mAccueilForm.ControlCourant != mAccueilTypeSaisieControl)
                {
                    mControlesPrecedent.Push(controlCourant);
                }
                else
                {
                    mControlesPrecedent.Clear();
                }
                // Retour is enabled only when there is a page to go back to and the result page is
                // not showing.
                mMenuRetour.Enabled = mControlesPrecedent.Count > 0 &&
                    mAccueilForm.ControlCourant != mResultatTransfert;
            }
            catch (OutOfMemoryException)
            {
                // Out of memory: the user is warned and the whole application exits.
                MessageBox.Show("Attention l'appareil n'a plus de mémoire. Adonis va être fermé pour libérer des ressources.\r\n" +
                				"Veuillez relancer l'application.",
                                "Adonis Erreur", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Cursor.Current = Cursors.Default;
                Application.Exit();
            }
            catch (Exception ex)
            {
                // Any other failure leaves the wizard on the page it was on. The back-stack update
                // was skipped by the exception.
                MessageBox.Show("Attention erreur inconnue: " + ex.Message + ". \r\n" +
                				"Veuillez ré-essayer ou fermer l'application.",
                                "Adonis Erreur", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Cursor.Current = Cursors.Default;
            }
            
        }

        /// <summary>
        /// Requires mProjetSaisie to be set. It loads the project file, updates the current user
        /// and creates or resumes the session. It then sets the success flag and closes the form,
        /// so ShowDialog returns and AfficheAccueil returns true. An exception here reaches the
        /// handlers in menuSuivant_Click with the flag still false.
        /// </summary>
        void TraiteOuvertureSaisie()
        {
            Cursor.Current = Cursors.WaitCursor;
            ModelMetierDao.Instance.Chargement(mProjetSaisie.Fichier);
            
            AuthentificationDao.Instance.MajUtilisateurCourant();

            Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement.CheminementCalcule cheminement = null;
            // The route comes from the route page when it was shown, except for spatialisation,
            // which always passes a null route.
            if (mAccueilForm.ControlCourant == mChoixCheminementControl &&
                mTypeSaisie != TypeSaisie.SaisieIdentite)
            {
                cheminement = mChoixCheminementControl.CheminementCalculeAOuvrir;
            }

            if (mTypeSaisie == TypeSaisie.NouvelleSaisie)
            {
                SaisieDao.Instance.CreerNouvelleSaisie(cheminement);
            }
            else if (mTypeSaisie == TypeSaisie.RepriseSaisie)
            {
                SaisieDao.Instance.ReprendreSaisie(cheminement);
            }
            else if (mTypeSaisie == TypeSaisie.SaisieIdentite || mTypeSaisie == TypeSaisie.Controle)
            {
                // Spatialisation and control start a new session when the project's current
                // session is not yet initialised, and resume it otherwise.
                if(mProjetSaisie.Saisie.StatutSaisieEnCours == StatutSaisie.NON_COMMENCEE)
                    SaisieDao.Instance.CreerNouvelleSaisie(cheminement);
                else
                    SaisieDao.Instance.ReprendreSaisie(cheminement);
            }
            mApplicationOk = true;

            Cursor.Current = Cursors.Default;
            mAccueilForm.Close();
        }

        /// <summary>
        /// Pops the previous page and shows it with the title from IAccueilContenu, or an empty
        /// title if the page does not implement it. Suivant gets back its "Suivant" label and is
        /// enabled. Retour stays enabled while pages remain on the stack.
        /// </summary>
        void menuRetour_Click(object sender, EventArgs e)
        {
            if (mControlesPrecedent.Count > 0)
            {
                mMenuSuivant.Text = "Suivant";
                Control control = mControlesPrecedent.Pop();

                IAccueilContenu iacontenu = control as IAccueilContenu;

                string titreControl = "";
                if(iacontenu != null)
                    titreControl = iacontenu.Titre;

                mAccueilForm.SelectControl(control, titreControl);

                mMenuSuivant.Enabled = true;
                mMenuRetour.Enabled = mControlesPrecedent.Count > 0;
            }
        }

        #region Export
        /// <summary>
        /// The transfer page chooses export to a file or through the network base station. If
        /// neither option is set, nothing happens and the project page stays shown. If
        /// InitialiseExport fails, the wizard returns to the transfer page. On success, the result
        /// page ends with Suivant labelled "Terminer" and Retour disabled, so the only way on is
        /// back to the entry-type page.
        /// </summary>
        void TraiteExport()
        {
            try
            {
                IBureauExport bureau = null;
                if (mTransfertControl.TypeFichier)
                {
                    bureau = new BureauExportFichier();
                }
                else if (mTransfertControl.TypeStationAccueil)
                {
                    bureau = new BureauImportExportReseau();
                }

                if (bureau != null)
                {
                    mResultatTransfert = new ResultatTransfert(true);
                    // The work runs on the UI thread. DoEvents lets the form repaint between steps
                    // so the progress page updates.
                    Application.DoEvents();
                    DescripteurProjetSaisie projet = mChoixProjetControl.ProjetDeSaisieAOuvrir;
                    if (projet != null)
                    {
                        mAccueilForm.SelectControl(mResultatTransfert,
                                                   "Export status");
                        Application.DoEvents();
                        if (bureau.InitialiseExport(projet.Nom))
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            mResultatTransfert.PhaseSuivante();
                            Application.DoEvents();
                            // Each callback from the manager advances the progress page by one
                            // phase and repaints it.
                            int nbSaisiesExportees = ProjetSaisieManager.Instance.ExporteVersBureau(bureau, projet,
                                delegate(object source, EventArgs arg)
                                    {
                                        mResultatTransfert.PhaseSuivante();
                                        Application.DoEvents();
                                    });
                            Cursor.Current = Cursors.Default;
                            mResultatTransfert.AfficheResultatExport(projet, nbSaisiesExportees);
                            mMenuSuivant.Text = "Terminer";
                            mMenuRetour.Enabled = false;
                        }
                        else 
                        {
                            mAccueilForm.SelectControl(mTransfertControl, mTransfertControl.Titre);    
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message includes the messages of every nested inner exception.
                MessageBox.Show("Une erreur est survenue pendant l'exportation du projet:" +
                             getExceptionMessage(ex),
                             "Export impossible",
                             MessageBoxButtons.OK,
					         MessageBoxIcon.Warning,
					         MessageBoxDefaultButton.Button1);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends each inner exception's message recursively, one per line. An outer "A" wrapping
        /// an inner "B" gives "A\nB".
        /// </summary>
        string getExceptionMessage(Exception e)
        {
            string sMessage = e.Message;
            if (e.InnerException != null)
            {
                sMessage += "\n" + getExceptionMessage(e.InnerException);
            }
            return sMessage;
        }
        #endregion

        #region Import
        /// <summary>
        /// Mirrors TraiteExport but starts the progress page one phase ahead and catches nothing
        /// itself, so its exceptions reach the handlers in menuSuivant_Click. After the import, the
        /// project lists are reloaded so the new project can be chosen.
        /// </summary>
        void TraiteImport()
        {
            IBureauImport bureau = null;
            if(mTransfertControl.TypeFichier)
            {
                bureau = new BureauImportFichier();
            }
            else if(mTransfertControl.TypeStationAccueil)
            {
                bureau = new BureauImportExportReseau();   
            }

            if(bureau != null)
            {
                mResultatTransfert = new ResultatTransfert();
                mResultatTransfert.PhaseSuivante();
                mAccueilForm.SelectControl(mResultatTransfert, "Import status");
                Application.DoEvents();
                if (bureau.InitialiseImport())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.ProjetDeSaisie projet = ProjetSaisieManager.Instance.ImportDepuisBureau(bureau,
                    delegate(object source, EventArgs arg)
                    {
                        mResultatTransfert.PhaseSuivante();
                        Application.DoEvents();
                    });

                    mResultatTransfert.AfficheResultatImport(projet);
                    Cursor.Current = Cursors.Default;
                    mMenuRetour.Enabled = true;
                    mMenuSuivant.Enabled = true;
                    // The import ends with Suivant labelled "Terminer" and Retour left disabled,
                    // as for export.
                    mMenuSuivant.Text = "Terminer";
                    mMenuRetour.Enabled = false;
                    ProjetSaisieManager.Instance.Init();
                    projet = null;
                }
                else
                {
                    mAccueilForm.SelectControl(mTransfertControl, mTransfertControl.Titre);
                }
            }
        }
        #endregion
        #endregion

        #region Implémentation

        #region Constructeur
        /// <summary>
        /// Private, so mInstance is the only instance.
        /// </summary>
        AccueilControleur()
        {
        }
        #endregion

        #region Interface IDisposable
        /// <summary>
        /// Frees the form, every page and both menu items, then nulls them so the next
        /// AfficheAccueil builds new ones. The outer check makes a second call do nothing. The
        /// entry type, the chosen project and the back stack are kept.
        /// </summary>
        public void Dispose()
        {
            if (mAccueilForm != null)
            {
            	if(mAccueilForm != null)
            		mAccueilForm.Dispose();
            	
            	if(mAccueilTypeSaisieControl != null)
            		mAccueilTypeSaisieControl.Dispose();
            	
            	if(mAccueilAuthentificationControl != null)
            		mAccueilAuthentificationControl.Dispose();
            	
            	if(mChoixProjetControl != null)
            		mChoixProjetControl.Dispose();
            	
            	if(mTransfertControl != null)
            		mTransfertControl.Dispose();
            	
            	if(mResultatTransfert != null)
            		mResultatTransfert.Dispose();
            	
            	if(mMenuRetour != null)
            		mMenuRetour.Dispose();
            	
            	if(mMenuSuivant != null)
            		mMenuSuivant.Dispose();
                
            	if(mChoixCheminementControl != null)
            		mChoixCheminementControl.Dispose();	
            		
                mAccueilForm = null;
                mAccueilTypeSaisieControl = null;
                mAccueilAuthentificationControl = null;
                mChoixProjetControl = null;
                mResultatTransfert = null;
                mTransfertControl = null;
                mMenuRetour = null;
                mMenuSuivant = null;
                mChoixCheminementControl = null;
            }
        }
        #endregion

        #region Données
        #region Données membres
        /// <summary>
        /// Created once, when the type is first used.
        /// </summary>
        static AccueilControleur mInstance = new AccueilControleur();
        TypeSaisie mTypeSaisie = TypeSaisie.NonDefini;
        DescripteurProjetSaisie mProjetSaisie;
        AccueilTypeSaisieControl mAccueilTypeSaisieControl;
        AccueilAuthentificationControl mAccueilAuthentificationControl;
        ChoixProjetControl mChoixProjetControl;
        TransfertControl mTransfertControl;
        ResultatTransfert mResultatTransfert;
        ChoixCheminementControl mChoixCheminementControl;
            
        AccueilForm mAccueilForm;
        MenuItem mMenuRetour;
        MenuItem mMenuSuivant;

        /// <summary>
        /// Pages to return to with Retour, the most recent on top. Cleared whenever the wizard
        /// reaches the authentication or entry-type page.
        /// </summary>
        Stack<Control> mControlesPrecedent = new Stack<Control>();

        /// <summary>
        /// Set each time Suivant leaves the entry-type page. It decides whether the project page
        /// exports or opens.
        /// </summary>
        bool mModeTransfert = false;

        /// <summary>
        /// True only after TraiteOuvertureSaisie has opened a session. AfficheAccueil returns this
        /// value.
        /// </summary>
        bool mApplicationOk = false;
        #endregion

        #endregion

        #endregion
    }
}
