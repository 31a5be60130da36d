/*
 * Runs one field session at a time in a single tabbed window. OnLoad calls Start(true), which
 * clears the previous controllers, shows the splash and the home screen, empties the tabs and arms
 * mTimer. The timer tick then calls StartIhmApplication, which builds the controllers and tabs for
 * the chosen TypeSaisie and subscribes the shortcut handlers. Which controller fields are non-null
 * tells the menu handlers which mode is active. Quitting, ending and suspending all save through
 * Sauver; ending and suspending then empty the session and call Start(false).
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talbezo.Adonis.Accueil;
using Talbezo.Adonis.ControleDispositif;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Ihm.AdonisTerrain;
using Talbezo.Adonis.Ihm.Graph;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Saisie;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Statistiques;
using Talbezo.Adonis.Spatialisation;
using Talbezo.Adonis.SuiviSaisie;
using Talbezo.Adonis.Variables;
using Talbezo.Adonis.Visualisation;
using IxroVex.Keyboard;
#endregion

namespace AdonisTerrain
{
    /// <summary>
    /// Controleur principal des composants de l'application
    /// </summary>
    public class AdonisFormPrincipale : Form
    {
        #region Variables motifs
        /// <summary>
        /// Statistics controller, rebuilt by ajouterPagesSaisie in the entry and spatialisation
        /// modes only.
        /// </summary>
        private ControleurStatistiques mControleurStats;
        /// <summary>
        /// Non-null in normal, SDC and spatialisation modes. In spatialisation mode it sits beside
        /// mControleurSpatialisation, so several handlers act on both.
        /// </summary>
        private ControleurSaisie mControleurSaisie;
        /// <summary>
        /// Non-null only in control mode; mMenuItemStopSaisie_Click checks it first to pick the
        /// control path.
        /// </summary>
        private ControleurDispositif mControleurDispositif;
        private ControleurSpatialisation mControleurSpatialisation;
        #endregion
        /// <summary>
        /// Created by Start and closed at the end of StartIhmApplication, so it stays up while the
        /// tabs are built.
        /// </summary>
        Splash mSplash;

        #region Composants
        private IContainer components;
        private TabControl mTabControl;
        private TabPage mTabPageSaisie;
        private TabPage mTabPageSpatial;
        private TabPage mTabPageVisu;
        private TabPage mTabPageSituation;
        private TabPage mTabPageParam;
        private TabPage mTabPageStats;
        private TabPage mTabPageGraph;
        private GraphControl mGraphControl;
        private SaisieTerrainControl mSaisieTerrainControl;
        private VisualisationControle mVisualisationControle;
        private GlobalParamControl mParamControl;
        private SituationContole mSituationControl;
        private MainMenu mMainMenu;
        private MenuItem menuItem;
        private MenuItem mMenuItemStopSaisie;
        private MenuItem mMenuQuit;
        private MenuItem menuItem2;
        private MenuItem mMenuItemParamFilAriane;
        private MenuItem menuItem4;
        private SpatialisationControl mSpatialisationControl;
        private MenuItem menuItemSauver;
        private MenuItem menuItemSuspendre;
        private MenuItem menuItem1;
        private TabPage mTabPageControle;
        private ControleDispositifControl mControleDispositifControl;
        private StatistiqueControl mStatistiqueControl;
        private MenuItem menuItem3;
        private MenuItem mMenuItemRaccourcis;
        private MenuItem mMenuItemVersion;
        private TabPage mTabRecapSpatialisation;
        private RecapitulatifControl mRecapitulatifControl;
        /// <summary>
        /// Fires once after Start has finished, then StartIhmApplication turns it off again.
        /// </summary>
        private System.Windows.Forms.Timer mTimer;
        private MenuItem mMenuItemImprimerSaisie;
        private MenuItem menuItem5;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur 
        /// </summary>
        public AdonisFormPrincipale()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // TabStop is kept false while the Saisie or Controle tab is active; the tab-change
            // handler turns it back on for the other tabs.
            this.mTabControl.TabStop = false;
            // Any exception from showing the keyboard indicator is ignored, so construction still
            // continues.
            try
            {
                Keyboard.ShowIndicator();
            }
            catch (Exception)
            {
            }
            // Binds the shared graph controller to this form's graph control before any session
            // starts; Start later only clears it.
            GraphControleur.Instance.Init(mGraphControl);
        }
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // First start goes through the login path; later restarts call Start(false).
            Start(true);
        }

        #region FormPrincipaleExec
        /// <summary>
        /// Refreshes the content of the newly selected tab from the current controllers, then
        /// forces a repaint.
        /// </summary>
        private void mTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TabPages.Clear in Start can leave no selection, so an empty control or an index of
            // -1 is ignored.
            if (mTabControl.SelectedIndex < 0 || mTabControl.TabPages.Count == 0)
            {
                return;
            }
            // The cursor is restored after the catch, so it comes back even when a refresh throws.
            Cursor curseurSauve = Cursor.Current;
            TabPage tab = mTabControl.TabPages[mTabControl.SelectedIndex];
            try
            {
                this.mTabControl.TabStop = true;
                Cursor.Current = Cursors.WaitCursor;
                if (tab == mTabPageVisu)
                {

                    // Visualisation is redrawn for the path levels computed by the entry
                    // controller.
                    mVisualisationControle.MettreAjour(mControleurSaisie.CheminementTypeUniteParcours);

                }
                else if (tab == mTabPageSaisie)
                {

                    this.mTabControl.TabStop = false;
                    // The unit types to enter are recomputed before focus is returned to the entry
                    // control.
                    mControleurSaisie.CalculeTypeUnitesParcoursAvecVariablesMetadonneesASaisir();
                    mSaisieTerrainControl.Focus();
                    FormUtil.DonneFocusAvecTimer(mSaisieTerrainControl);

                }
                else if (tab == mTabPageControle)
                {

                    this.mTabControl.TabStop = false;
                    mControleDispositifControl.Focus();
                    FormUtil.DonneFocusAvecTimer(mControleDispositifControl);

                }
                else if (tab == mTabPageGraph)
                {
                    // The graph is told whether the session is a spatialisation one before it is
                    // refreshed.
                    GraphControleur.Instance.ModeSpatialisation = (AccueilControleur.Instance.TypeSaisieCourant == TypeSaisie.SaisieIdentite);
                    // The argument is true only in entry mode, when the path is free and no business
                    // object is current.
                    GraphControleur.Instance.MettreAJour(mControleurSaisie != null && mControleurSaisie.CheminementLibre && mControleurSaisie.ObjetMetierCourant == null);

                }
                else if (tab == mTabPageSpatial)
                {
                    // SafeMode runs only in spatialisation mode, and only when the spatialisation
                    // controller is not waiting for an entry.
                    if (mControleurSpatialisation != null && !mControleurSpatialisation.ModeAttenteSaisie)
                    {
                        mControleurSaisie.SafeMode();
                    }

                }
                else if (tab == mTabPageSituation)
                {

                    bool modeSpatialisation = (AccueilControleur.Instance.TypeSaisieCourant == TypeSaisie.SaisieIdentite);
                    if (mControleurSaisie != null)
                    {
                        // Control mode has no entry controller, so the situation view then starts
                        // with a null path controller.
                        mSituationControl.Initialise(mControleurSaisie.ControleurCheminement, modeSpatialisation);
                    }
                    else
                    {
                        mSituationControl.Initialise(null, modeSpatialisation);
                    }

                }
                else if (tab == mTabRecapSpatialisation)
                {
                    mRecapitulatifControl.MettreAJour();
                }

            }
            catch (Exception ex)
            {
                // Errors are shown as a warning and the tab stays selected.
                MessageBox.Show("Erreur:\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            Cursor.Current = curseurSauve;

            // For the graph, pending messages are pumped for about 800 ms, based on
            // Environment.TickCount, before the panel is marked for recalculation and redrawn.
            if (tab == mTabPageGraph)
            {
                int debut = Environment.TickCount;
                while ((Environment.TickCount - debut) < 800)
                {
                    Application.DoEvents();
                }
                this.mGraphControl.GraphPanel.RecalculeContenu = true;
                this.mGraphControl.Invalidate();
                this.mGraphControl.Refresh();
            }

            // Every tab is repainted at once, whether or not its refresh succeeded.
            tab.Invalidate();
            tab.Refresh();
        }

        #endregion

        #region Evenements formulaire
        /// <summary>
        /// Answering Yes saves through Sauver and lets the form close; No cancels the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (MessageBox.Show("Etes-vous sûr de vouloir quitter l'application?", "Adonis", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                Sauver();
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion



        #region Executions menus
        private void mMenuQuit_Click(object sender, EventArgs e)
        {
            // Close goes through OnClosing, so quitting from the menu also asks for confirmation
            // and saves.
            Close();
        }

        /// <summary>
        /// Ends the session for good once the user confirms, then restarts without login. The
        /// wording comes from the mode: control first, then spatialisation, then plain entry.
        /// </summary>
        private void mMenuItemStopSaisie_Click(object sender, EventArgs e)
        {
            string msg = "Etes-vous sûr de vouloir arrêter {0}?\nSa reprise ne sera pas possible.";
            string mode = "";
            if (mControleurDispositif != null)
            {
                mode = "le contrôle";
            }
            else if (mControleurSpatialisation != null)
            {
                mode = "la spatialisation";
                // Recap des spatialisations en attente
                TextBox box = new TextBox();
                box.ReadOnly = true;
                box.Multiline = true;
                box.AcceptsReturn = true;
                box.ScrollBars = ScrollBars.Both;
                box.Size = new Size(350, 350);
                box.Text = mControleurSpatialisation.RecapSpatialisation();
                NonFullScreenForm form = new NonFullScreenForm("Récap. Spatialisation", box, true);
                form.OkButtonVisible = true;
                form.ShowDialog();
            }
            else
            {
                // Example: three objects still to enter puts the warning line in front of the
                // question.
                if (SaisieDao.Instance.NombreObjetsMetierRestantASaisir != 0)
                {
                    msg = "Attention tous les éléments n'ont pas été saisis!\n" + msg;
                }
                mode = "la saisie";
            }
            string question = string.Format(CultureInfo.CurrentCulture, msg, mode);
            if (MessageBox.Show(question, "Adonis", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {


                // TermineControle or TermineSaisie can return false to refuse the close, and then
                // nothing is saved or restarted.
                bool fermerSaisie = true;
                if (mControleurDispositif != null)
                {
                    fermerSaisie = mControleurDispositif.TermineControle();
                }
                else
                {
                    if (mControleurSpatialisation != null)
                    {
                        // In spatialisation mode the spatialisation is ended first, then the entry
                        // controller decides.
                        mControleurSpatialisation.TermineSpatialisation();
                    }
                    if (mControleurSaisie != null)
                    {
                        fermerSaisie = mControleurSaisie.TermineSaisie();
                    }
                }
                if (fermerSaisie)
                {
                    // The session is closed before it is saved, and emptied only after saving.
                    SaisieDao.Instance.FermerSaisie();
                    Sauver();
                    SaisieDao.Instance.ViderSaisie();
                    Start(false);
                }
            }
        }
        /// <summary>
        /// Each live controller pushes its pending state before the two DAOs save; null controllers
        /// are skipped.
        /// </summary>
        private void Sauver()
        {
            if (mControleurSaisie != null)
            {
                mControleurSaisie.MettreAjourAvantSauvegarde();
            }
            if (mControleurDispositif != null)
            {
                mControleurDispositif.MettreAjourAvantSauvegarde();
            }
            SaisieDao.Instance.Sauver();
            ModelMetierDao.Instance.SauverObjetModifie();

        }

        /// <summary>
        /// In spatialisation mode both controllers are configured; the message appears only when
        /// neither exists, as in control mode.
        /// </summary>
        private void mMenuItemParamFilAriane_Click(object sender, EventArgs e)
        {
            try
            {

                if (mControleurSaisie != null)
                {
                    mControleurSaisie.ConfigureFilAriane();
                }
                if (mControleurSpatialisation != null)
                {
                    mControleurSpatialisation.ConfigureFilAriane();
                }
                if (mControleurSaisie == null && mControleurSpatialisation == null)
                {
                    MessageBox.Show("Non disponible dans ce mode");
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("Erreur lors de la configuration du fil d'ariane:" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Demarer l'IHM


        /// <summary>
        /// Tears down the current session and shows the home screen; the tabs are built later by
        /// the timer.
        /// </summary>
        private void Start(bool avecLogin)
        {
            // ajouter pour redémarrer correctement loggin
            SuiviSaisieManager.Instance.Enable = false;

            //dispose sinon il y a fuite de memoire
            if (mControleurSpatialisation != null)
            {
                // Controllers are cleared before the references are dropped.
                mControleurSpatialisation.Clear();
                mControleurSpatialisation = null;
            }
            if (mControleurSaisie != null)
            {
                mControleurSaisie.Clear();
                mControleurSaisie = null;
            }
            mControleurSaisie = null;
            mControleurDispositif = null;
            mControleurSpatialisation = null;

            // Interface d'attente
            mSplash = new Talbezo.Adonis.Ihm.AdonisTerrain.Splash();
            // Owning the splash keeps it tied to this form while the main window is disabled.
            mSplash.Owner = this;
            mSplash.Show();


            // A false result from the home screen ends the application.
            if (AccueilControleur.Instance.AfficheAccueil(avecLogin))
            {
                // The form stays disabled with an empty tab control until StartIhmApplication
                // turns it back on.
                Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
                GraphControleur.Instance.Clear();
                mTabControl.SelectedIndexChanged -= mTabControl_SelectedIndexChanged;
                mTabControl.TabPages.Clear();
                mTabControl.SelectedIndexChanged += mTabControl_SelectedIndexChanged;

                mTimer.Enabled = true;
            }
            else
            {
                Application.Exit();
            }

        }

        /// <summary>
        /// Builds the tabs and controllers for the mode picked on the home screen, subscribes the
        /// shortcuts, then closes the splash and turns the form back on.
        /// </summary>
        private void StartIhmApplication()
        {
            // Stopping the timer first makes this run only once per Start.
            mTimer.Enabled = false;

            TypeSaisie ts = AccueilControleur.Instance.ResultatAccueil;
            switch (ts)
            {
                case TypeSaisie.NouvelleSaisie:
                case TypeSaisie.RepriseSaisie:

                ajouterPagesSaisie(false);
                // Index 0 is the Saisie tab, because ajouterPagesSaisie always adds it first.
                this.mTabControl.SelectedIndex = 0;
                FormUtil.DonneFocusAvecTimer(mSaisieTerrainControl);
                break;
                case TypeSaisie.SaisieIdentite:
                // Created before ajouterPagesSaisie, but linked to the entry controller only after
                // that call has created it.
                mControleurSpatialisation = new ControleurSpatialisation(mSpatialisationControl);
                mRecapitulatifControl.ControleurSpatialisation = mControleurSpatialisation;
                ajouterPagesSaisie(true);
                mControleurSpatialisation.ControleurSaisie = mControleurSaisie;
                mControleurSpatialisation.InitSituationControl(this.mSituationControl);
                // Spatialisation always adds the graph tab, so posGraph is 1 here.
                int posGraph = this.mTabControl.TabPages.IndexOf(mTabPageGraph);
                // Recap goes in first and Spatial then takes the same index, so the order is
                // Graph, Spatial, Recap. Selecting posGraph + 1, which is 2, opens Spatial.
                this.mTabControl.TabPages.Insert(posGraph + 1, this.mTabRecapSpatialisation);
                this.mTabControl.TabPages.Insert(posGraph + 1, this.mTabPageSpatial);
                this.mTabControl.SelectedIndex = posGraph + 1;
                FormUtil.DonneFocusAvecTimer(mSpatialisationControl);
                break;
                case TypeSaisie.Controle:

                // Control mode shows only Graph and Controle, so index 1 selects Controle.
                mControleurDispositif = new ControleurDispositif();
                mControleurDispositif.DemarreControle(this.mControleDispositifControl);
                this.mTabControl.TabPages.Add(mTabPageGraph);
                this.mTabControl.TabPages.Add(mTabPageControle);
                this.mTabControl.SelectedIndex = 1;
                break;
                default:
                Application.Exit();
                break;
            }

            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SHOW_SAISIE, gestion_FonctionnaliteSaisie);
            // Control mode has no statistics tab, so its shortcut is not subscribed.
            if (ts != TypeSaisie.Controle)
            {
                RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SHOW_STATS, gestion_FonctionnaliteStatisitiques);
            }
            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SUSP_SAISIE, gestion_FonctionnaliteSuspendreSaisie);
            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SHOW_MAP, gestion_FonctionnaliteGraphique);
            RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.TOGGLE_ONGLET, gestion_FonctionnaliteChangeOnglet);
            // Attaching the form lets the shortcut manager act on this form's keys.
            RaccourcisManager.Instance.AttacheFormulaire(this);

            if (mSplash != null)
            {
                mSplash.Close();
            }
            mSplash = null;
            Enabled = true;
            Cursor.Current = Cursors.Default;
            Activate();

        }
        /// <summary>
        /// Creates the entry controller and adds the entry tabs in the order Saisie, Graph, Visu,
        /// Situat, Stats, Param.
        /// </summary>
        private void ajouterPagesSaisie(bool modeSpatialisation)
        {
            mControleurSaisie = new ControleurSaisie();
            mControleurSaisie.DemarreSaisie(mSaisieTerrainControl, modeSpatialisation);
            mVisualisationControle.InitialiseNiveauParcours(mControleurSaisie.TypeUnitesParcoursAvecVariables);
            this.mTabControl.TabPages.Add(mTabPageSaisie);
            // The graph tab is always added in spatialisation mode; otherwise it is added only
            // when the current project does not hide it.
            if (modeSpatialisation || !ModelMetierDao.Instance.ProjetSaisieCourant.GraphInvisible)
            {
                this.mTabControl.TabPages.Add(mTabPageGraph);
            }
            this.mTabControl.TabPages.Add(mTabPageVisu);
            this.mTabControl.TabPages.Add(mTabPageSituation);
            this.mTabControl.TabPages.Add(mTabPageStats);
            this.mTabControl.TabPages.Add(mTabPageParam);
            // The statistics controller comes last, because it needs the entry controller's
            // current path.
            mControleurStats = new ControleurStatistiques(mStatistiqueControl, mControleurSaisie.ControleurCheminement.CheminementCourant);
        }

        // Gestion des raccourcis
        #region Evenements de gestion des raccourcis
        private void gestion_FonctionnaliteGraphique(object sender, RaccourcisEventArgs racArgs)
        {
            // The graph shortcut selects the Graph tab when it is present.
            gereSelectionTab(mTabPageGraph, racArgs);
        }

        private void gestion_FonctionnaliteSaisie(object sender, RaccourcisEventArgs racArgs)
        {
            // The entry shortcut selects the Saisie tab when it is present.
            gereSelectionTab(mTabPageSaisie, racArgs);
        }

        private void gestion_FonctionnaliteStatisitiques(object sender, RaccourcisEventArgs racArgs)
        {
            // The statistics shortcut selects the Stats tab when it is present.
            gereSelectionTab(mTabPageStats, racArgs);
        }

        /// <summary>
        /// Selects the target tab only when it is present and not already active.
        /// </summary>
        private void gereSelectionTab(TabPage tabASelectionner, RaccourcisEventArgs racArgs)
        {
            TabPage tabSelectionne = this.mTabControl.TabPages[this.mTabControl.SelectedIndex];
            if (tabSelectionne != tabASelectionner && this.mTabControl.TabPages.Contains(tabASelectionner))
            {
                this.mTabControl.SelectedIndex = this.mTabControl.TabPages.IndexOf(tabASelectionner);
                // Propagation stops only when a switch happened. Otherwise, for example when the
                // Saisie tab is missing in control mode, the key goes on to other handlers.
                racArgs.StopPropagation = true;
            }
        }

        /// <summary>
        /// Asks for confirmation, then suspends the same way as the Interrompre menu item.
        /// </summary>
        private void gestion_FonctionnaliteSuspendreSaisie(object sender, RaccourcisEventArgs racArgs)
        {
            string mes = "Etes-vous sûr de vouloir suspendre le travail en cours?";
            if (MessageBox.Show(mes, "Adonis", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                menuItemSuspendre_Click(this, EventArgs.Empty);
            }
            // The key is consumed whatever the answer.
            racArgs.StopPropagation = true;
        }
        private void gestion_FonctionnaliteChangeOnglet(object sender, RaccourcisEventArgs racArgs)
        {
            // Example with six tabs: index 5 gives 6 % 6 = 0, so the cycle wraps to the first tab.
            int i = mTabControl.SelectedIndex + 1;
            i = i % (this.mTabControl.TabPages.Count);
            mTabControl.SelectedIndex = i;

            racArgs.StopPropagation = true;
        }
        #endregion
        #endregion

        #region Gestion de la sauvegarde
        /// <summary>
        /// Saves through Sauver, then reports that the save is done.
        /// </summary>
        private void menuItemSauver_Click(object sender, EventArgs e)
        {
            Sauver();
            MessageBox.Show("Sauvegarde terminée.", "Adonis", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Unlike mMenuItemStopSaisie_Click, this neither ends the controllers nor closes the
        /// session; it only saves, empties and restarts.
        /// </summary>
        private void menuItemSuspendre_Click(object sender, EventArgs e)
        {
            Sauver();
            //Recuperer la session après la sauvegarde 
            SaisieDao.Instance.ViderSaisie();
            Start(false);
        }

        #endregion
        private void mMenuItemVersion_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Adonis version " + AdonisVersion.VersionCourante + ".", "Version");
        }

        /// <summary>
        /// Runs the deferred interface build that Start set up.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            StartIhmApplication();
        }

        /// <summary>
        /// Shows the shortcut settings in a dialog, then saves the shortcuts whatever the outcome.
        /// </summary>
        private void mMenuItemRaccourcis_Click(object sender, EventArgs e)
        {
            RaccourcisConfigControle controle = new RaccourcisConfigControle();
            Talbezo.Adonis.Ihm.NonFullScreenForm form = new Talbezo.Adonis.Ihm.NonFullScreenForm("Paramètrage des raccourcis ariane", controle, true);
            form.ShowDialog();
            RaccourcisManager.Instance.Sauver();
            form.Dispose();
        }

        private void mMenuItemImprimerSaisie_Click(object sender, EventArgs e)
        {
            // Toggles the menu check mark and mirrors it into SuiviSaisieManager.
            mMenuItemImprimerSaisie.Checked = !mMenuItemImprimerSaisie.Checked;
            SuiviSaisieManager.Instance.Enable = mMenuItemImprimerSaisie.Checked;
        }

        private void menuItem_Popup(object sender, EventArgs e)
        {
            // Start turns the manager off, so the check mark is synced each time the menu opens.
            mMenuItemImprimerSaisie.Checked = SuiviSaisieManager.Instance.Enable;
        }

        /// <summary>
        /// Releases the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Every page is added at design time; Start clears them all and each mode adds back only
        /// the pages it uses. The 800 ms timer interval set here is the delay before
        /// StartIhmApplication runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.mTabControl = new TabControl();
            this.mTabPageSaisie = new TabPage();
            this.mSaisieTerrainControl = new SaisieTerrainControl();
            this.mTabPageGraph = new TabPage();
            this.mGraphControl = new GraphControl();
            this.mTabPageControle = new TabPage();
            this.mControleDispositifControl = new ControleDispositifControl();
            this.mTabPageSpatial = new TabPage();
            this.mSpatialisationControl = new SpatialisationControl();
            this.mTabRecapSpatialisation = new TabPage();
            this.mRecapitulatifControl = new RecapitulatifControl();
            this.mTabPageVisu = new TabPage();
            this.mVisualisationControle = new VisualisationControle();
            this.mTabPageSituation = new TabPage();
            this.mSituationControl = new SituationContole();
            this.mTabPageStats = new TabPage();
            this.mStatistiqueControl = new StatistiqueControl();
            this.mTabPageParam = new TabPage();
            this.mParamControl = new GlobalParamControl();
            this.mMainMenu = new MainMenu();
            this.menuItem = new MenuItem();
            this.mMenuItemVersion = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.mMenuItemParamFilAriane = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.mMenuItemRaccourcis = new MenuItem();
            this.mMenuItemImprimerSaisie = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.menuItem5 = new MenuItem();
            this.mMenuItemStopSaisie = new MenuItem();
            this.menuItemSuspendre = new MenuItem();
            this.menuItem1 = new MenuItem();
            this.mMenuQuit = new MenuItem();
            this.menuItemSauver = new MenuItem();
            this.mTimer = new System.Windows.Forms.Timer();
            this.mTabControl.SuspendLayout();
            this.mTabPageSaisie.SuspendLayout();
            this.mTabPageGraph.SuspendLayout();
            this.mTabPageControle.SuspendLayout();
            this.mTabPageSpatial.SuspendLayout();
            this.mTabRecapSpatialisation.SuspendLayout();
            this.mTabPageVisu.SuspendLayout();
            this.mTabPageSituation.SuspendLayout();
            this.mTabPageStats.SuspendLayout();
            this.mTabPageParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabPageSaisie);
            this.mTabControl.Controls.Add(this.mTabPageGraph);
            this.mTabControl.Controls.Add(this.mTabPageControle);
            this.mTabControl.Controls.Add(this.mTabPageSpatial);
            this.mTabControl.Controls.Add(this.mTabRecapSpatialisation);
            this.mTabControl.Controls.Add(this.mTabPageVisu);
            this.mTabControl.Controls.Add(this.mTabPageSituation);
            this.mTabControl.Controls.Add(this.mTabPageStats);
            this.mTabControl.Controls.Add(this.mTabPageParam);
            this.mTabControl.Dock = DockStyle.Fill;
            this.mTabControl.Location = new Point(0, 0);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new Size(480, 536);
            this.mTabControl.TabIndex = 0;
            this.mTabControl.SelectedIndexChanged += new EventHandler(this.mTabControl_SelectedIndexChanged);
            // 
            // mTabPageSaisie
            // 
            this.mTabPageSaisie.Controls.Add(this.mSaisieTerrainControl);
            this.mTabPageSaisie.Location = new Point(0, 0);
            this.mTabPageSaisie.Name = "mTabPageSaisie";
            this.mTabPageSaisie.Size = new Size(480, 492);
            this.mTabPageSaisie.Text = "Saisie";
            // 
            // mSaisieTerrainControl
            // 
            this.mSaisieTerrainControl.Dock = DockStyle.Fill;
            this.mSaisieTerrainControl.Location = new Point(0, 0);
            this.mSaisieTerrainControl.Name = "mSaisieTerrainControl";
            this.mSaisieTerrainControl.Size = new Size(480, 492);
            this.mSaisieTerrainControl.TabIndex = 0;
            // 
            // mTabPageGraph
            // 
            this.mTabPageGraph.Controls.Add(this.mGraphControl);
            this.mTabPageGraph.Location = new Point(0, 0);
            this.mTabPageGraph.Name = "mTabPageGraph";
            this.mTabPageGraph.Size = new Size(472, 498);
            this.mTabPageGraph.Text = "Graph";
            // 
            // mGraphControl
            // 
            this.mGraphControl.Dock = DockStyle.Fill;
            this.mGraphControl.Location = new Point(0, 0);
            this.mGraphControl.Name = "mGraphControl";
            this.mGraphControl.Size = new Size(472, 498);
            this.mGraphControl.TabIndex = 0;
            // 
            // mTabPageControle
            // 
            this.mTabPageControle.Controls.Add(this.mControleDispositifControl);
            this.mTabPageControle.Location = new Point(0, 0);
            this.mTabPageControle.Name = "mTabPageControle";
            this.mTabPageControle.Size = new Size(472, 498);
            this.mTabPageControle.Text = "Controle";
            // 
            // mControleDispositifControl
            // 
            this.mControleDispositifControl.Dock = DockStyle.Fill;
            this.mControleDispositifControl.Location = new Point(0, 0);
            this.mControleDispositifControl.Name = "mControleDispositifControl";
            this.mControleDispositifControl.Size = new Size(472, 498);
            this.mControleDispositifControl.TabIndex = 0;
            // 
            // mTabPageSpatial
            // 
            this.mTabPageSpatial.BackColor = Color.White;
            this.mTabPageSpatial.Controls.Add(this.mSpatialisationControl);
            this.mTabPageSpatial.Location = new Point(0, 0);
            this.mTabPageSpatial.Name = "mTabPageSpatial";
            this.mTabPageSpatial.Size = new Size(472, 498);
            this.mTabPageSpatial.Text = "Spatial";
            // 
            // mSpatialisationControl
            // 
            this.mSpatialisationControl.BackColor = Color.White;
            this.mSpatialisationControl.Dock = DockStyle.Fill;
            this.mSpatialisationControl.Location = new Point(0, 0);
            this.mSpatialisationControl.Name = "mSpatialisationControl";
            this.mSpatialisationControl.Size = new Size(472, 498);
            this.mSpatialisationControl.TabIndex = 0;
            // 
            // mTabRecapSpatialisation
            // 
            this.mTabRecapSpatialisation.Controls.Add(this.mRecapitulatifControl);
            this.mTabRecapSpatialisation.Location = new Point(0, 0);
            this.mTabRecapSpatialisation.Name = "mTabRecapSpatialisation";
            this.mTabRecapSpatialisation.Size = new Size(472, 498);
            this.mTabRecapSpatialisation.Text = "Recap";
            // 
            // mRecapitulatifControl
            // 
            this.mRecapitulatifControl.Dock = DockStyle.Fill;
            this.mRecapitulatifControl.Location = new Point(0, 0);
            this.mRecapitulatifControl.Name = "mRecapitulatifControl";
            this.mRecapitulatifControl.Size = new Size(472, 498);
            this.mRecapitulatifControl.TabIndex = 0;
            // 
            // mTabPageVisu
            // 
            this.mTabPageVisu.Controls.Add(this.mVisualisationControle);
            this.mTabPageVisu.Location = new Point(0, 0);
            this.mTabPageVisu.Name = "mTabPageVisu";
            this.mTabPageVisu.Size = new Size(472, 498);
            this.mTabPageVisu.Text = "Visu";
            // 
            // mVisualisationControle
            // 
            this.mVisualisationControle.Dock = DockStyle.Fill;
            this.mVisualisationControle.Location = new Point(0, 0);
            this.mVisualisationControle.Name = "mVisualisationControle";
            this.mVisualisationControle.Size = new Size(472, 498);
            this.mVisualisationControle.TabIndex = 0;
            // 
            // mTabPageSituation
            // 
            this.mTabPageSituation.Controls.Add(this.mSituationControl);
            this.mTabPageSituation.Location = new Point(0, 0);
            this.mTabPageSituation.Name = "mTabPageSituation";
            this.mTabPageSituation.Size = new Size(472, 498);
            this.mTabPageSituation.Text = "Situat";
            // 
            // mSituationControl
            // 
            this.mSituationControl.Dock = DockStyle.Fill;
            this.mSituationControl.Location = new Point(0, 0);
            this.mSituationControl.Name = "mSituationControl";
            this.mSituationControl.Size = new Size(472, 498);
            this.mSituationControl.TabIndex = 1;
            // 
            // mTabPageStats
            // 
            this.mTabPageStats.BackColor = Color.FromArgb(64, 64, 128);
            this.mTabPageStats.Controls.Add(this.mStatistiqueControl);
            this.mTabPageStats.Location = new Point(0, 0);
            this.mTabPageStats.Name = "mTabPageStats";
            this.mTabPageStats.Size = new Size(472, 498);
            this.mTabPageStats.Text = "Stats";
            // 
            // mStatistiqueControl
            // 
            this.mStatistiqueControl.Dock = DockStyle.Fill;
            this.mStatistiqueControl.Location = new Point(0, 0);
            this.mStatistiqueControl.Name = "mStatistiqueControl";
            this.mStatistiqueControl.Size = new Size(472, 498);
            this.mStatistiqueControl.TabIndex = 0;
            // 
            // mTabPageParam
            // 
            this.mTabPageParam.Controls.Add(this.mParamControl);
            this.mTabPageParam.Location = new Point(0, 0);
            this.mTabPageParam.Name = "mTabPageParam";
            this.mTabPageParam.Size = new Size(472, 498);
            this.mTabPageParam.Text = "Param";
            // 
            // mParamControl
            // 
            this.mParamControl.Dock = DockStyle.Fill;
            this.mParamControl.Location = new Point(0, 0);
            this.mParamControl.Name = "mParamControl";
            this.mParamControl.Size = new Size(472, 498);
            this.mParamControl.TabIndex = 0;
            // 
            // mMainMenu
            // 
            this.mMainMenu.MenuItems.Add(this.menuItem);
            this.mMainMenu.MenuItems.Add(this.menuItemSauver);
            // 
            // menuItem
            // 
            this.menuItem.MenuItems.Add(this.mMenuItemVersion);
            this.menuItem.MenuItems.Add(this.menuItem2);
            this.menuItem.MenuItems.Add(this.mMenuItemImprimerSaisie);
            this.menuItem.MenuItems.Add(this.menuItem4);
            this.menuItem.MenuItems.Add(this.menuItem5);
            this.menuItem.MenuItems.Add(this.mMenuItemStopSaisie);
            this.menuItem.MenuItems.Add(this.menuItemSuspendre);
            this.menuItem.MenuItems.Add(this.menuItem1);
            this.menuItem.MenuItems.Add(this.mMenuQuit);
            this.menuItem.Text = "Menu";
            this.menuItem.Popup += new EventHandler(this.menuItem_Popup);
            // 
            // mMenuItemVersion
            // 
            this.mMenuItemVersion.Text = "Version...";
            this.mMenuItemVersion.Click += new EventHandler(this.mMenuItemVersion_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.mMenuItemParamFilAriane);
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.mMenuItemRaccourcis);
            this.menuItem2.Text = "Paramètres";
            // 
            // mMenuItemParamFilAriane
            // 
            this.mMenuItemParamFilAriane.Text = "Fil d'ariane";
            this.mMenuItemParamFilAriane.Click += new EventHandler(this.mMenuItemParamFilAriane_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // mMenuItemRaccourcis
            // 
            this.mMenuItemRaccourcis.Text = "Raccourcis";
            this.mMenuItemRaccourcis.Click += new EventHandler(this.mMenuItemRaccourcis_Click);
            // 
            // mMenuItemImprimerSaisie
            // 
            this.mMenuItemImprimerSaisie.Text = "Imprimer saisie";
            this.mMenuItemImprimerSaisie.Click += new EventHandler(this.mMenuItemImprimerSaisie_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // mMenuItemStopSaisie
            // 
            this.mMenuItemStopSaisie.Text = "Clôturer";
            this.mMenuItemStopSaisie.Click += new EventHandler(this.mMenuItemStopSaisie_Click);
            // 
            // menuItemSuspendre
            // 
            this.menuItemSuspendre.Text = "Interrompre";
            this.menuItemSuspendre.Click += new EventHandler(this.menuItemSuspendre_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // mMenuQuit
            // 
            this.mMenuQuit.Text = "Quitter Adonis";
            this.mMenuQuit.Click += new EventHandler(this.mMenuQuit_Click);
            // 
            // menuItemSauver
            // 
            this.menuItemSauver.Text = "Sauver";
            this.menuItemSauver.Click += new EventHandler(this.menuItemSauver_Click);
            // 
            // mTimer
            // 
            this.mTimer.Interval = 800;
            this.mTimer.Tick += new EventHandler(this.mTimer_Tick);
            // 
            // AdonisFormPrincipale
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(480, 536);
            this.Controls.Add(this.mTabControl);
            this.KeyPreview = true;
            this.Location = new Point(0, 52);
            this.Menu = this.mMainMenu;
            this.MinimizeBox = false;
            this.Name = "AdonisFormPrincipale";
            this.Text = "Adonis";
            this.mTabControl.ResumeLayout(false);
            this.mTabPageSaisie.ResumeLayout(false);
            this.mTabPageGraph.ResumeLayout(false);
            this.mTabPageControle.ResumeLayout(false);
            this.mTabPageSpatial.ResumeLayout(false);
            this.mTabRecapSpatialisation.ResumeLayout(false);
            this.mTabPageVisu.ResumeLayout(false);
            this.mTabPageSituation.ResumeLayout(false);
            this.mTabPageStats.ResumeLayout(false);
            this.mTabPageParam.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
