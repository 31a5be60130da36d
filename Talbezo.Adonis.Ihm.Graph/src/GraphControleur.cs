/*
 * Builds and maintains the on-screen graph of business objects on a GraphPanel, and tracks which
 * object is currently being entered. Init wires two toolbar buttons, a one-shot tooltip timer and
 * the current-node event; MettreAJour sizes the grid cells and, when needed, rebuilds the nodes
 * through CreerGraphDispositif and the recursive CreerObjetGraphique. Two dictionaries map nodes
 * to objects and objects to nodes; every node creation writes both, and Clear, delete and
 * CreerGraphDispositif reset or prune them together. ChangeIndividuPUCourant moves a marker image
 * between rectangles, records visited objects and keeps one link from the previous node to the
 * current one. Clear and MettreAJour use the panel and button set by Init, so Init must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.ModeleMetier.NGraphique;
using System.Collections;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.Services.Dao;
using System.Windows.Forms;
using Talbezo.Adonis.Services;
using System.IO;
using Talbezo.Adonis.Services.Parameters;
using System.Drawing.Imaging;
using System.Globalization;
using Rectangle = System.Drawing.Rectangle;


namespace Talbezo.Adonis.Ihm.Graph
{
    public class GraphControleur
    {
        /// <summary>
        /// Relative path that AjouteFlecheNord combines with the DAO's current directory before
        /// checking that the file exists.
        /// </summary>
        private static readonly string FLECHE_NORD = Path.Combine("images", "flecheNord.png");
        
        /// <summary>
        /// Node-to-object map, kept in step with the reverse map below; nodes without an entry,
        /// such as the north arrow, get no tooltip and cannot enable the entry button.
        /// </summary>
        private Dictionary<Noeud, ObjetMetier> mGraphMetierDico = new Dictionary<Noeud, ObjetMetier>();
        /// <summary>
        /// Object-to-node map, used to find the node of the object being entered and to prune
        /// subtrees in spatialisation mode.
        /// </summary>
        private Dictionary<ObjetMetier, Noeud> mMetierGraphDico = new Dictionary<ObjetMetier, Noeud>();
        /// <summary>
        /// Objects already visited; outside spatialisation mode their rectangles are drawn with an
        /// ellipse. Clear replaces it with an empty list, InitialiseObjetsDejaParcourus with a copy
        /// of the given sequence.
        /// </summary>
        private List<ObjetMetier> mIndividuPuParcourus = new List<ObjetMetier>();

        /// <summary>
        /// Context menu used as a tooltip; ShowTooltip refills it and the node-change handler
        /// empties it.
        /// </summary>
        private ContextMenu mContextMenuTooltip = new ContextMenu();
        /// <summary>
        /// Delays the tooltip after the current node changes; its Tick handler disables it, so each
        /// change shows the tooltip at most once.
        /// </summary>
        private Timer mTimerTooltip = new Timer();


        /// <summary>
        /// Private so that the only instance is the static one exposed by Instance.
        /// </summary>
        private GraphControleur()
        { }
        static private GraphControleur mInstance =  new GraphControleur();

        /// <summary>
        /// Carries the business object that the entry button asks listeners to open.
        /// </summary>
        public class SaisirObjetMetierEventArgs : EventArgs
        {
            private ObjetMetier objMetier;
            internal SaisirObjetMetierEventArgs(ObjetMetier obj )
            {
                this.objMetier = obj;
            }
            public ObjetMetier ObjetMetier
            {
                get {
                    return objMetier; 
                }
            }
        }
        /// <summary>
        /// Raised only by the entry button, and only for an object with a TypeUnite and no
        /// children.
        /// </summary>
        public event EventHandler<SaisirObjetMetierEventArgs> SaisirObjetMetier;

        public static GraphControleur Instance
        {
            get
            {
                return mInstance;
            }
        }
        public GraphControl GraphControl
        {
            get
            {
                return mGraphControl;
            }
        }
        /// <summary>
        /// Each call subscribes to the panel event again and adds two more toolbar buttons, so a
        /// single call per control is expected.
        /// </summary>
        public void Init(GraphControl graph)
        {
            
            mGraphControl = graph;
            mGraphPanel = graph.GraphPanel;
            mGraphPanel.NoeudCourantChange += new EventHandler(mGraphPanel_NoeudCourantChange );
            mGraphPanel.Grille.TailleBordure = GraphConfiguration.TailleBordureGrille;
            mGraphPanel.Grille.TailleCaseX = GraphConfiguration.TailleCaseX;
            mGraphPanel.Grille.TailleCaseY = GraphConfiguration.TailleCaseY;
            mGraphiquePositionCouranteImage = AdonisConfiguration.Instance.GraphiquePositionCouranteImage;
            ImageButtonControl image = mGraphControl.AddToolBarButton(mGraphiquePositionCouranteImage);
            // Centers the view on the node being entered, or on the root when no entry is in
            // progress.
            image.Click += delegate(object source, EventArgs e)
            {
                if (mNoeudEnCoursDeSaisie != null)
                {
                    mGraphPanel.ShowNoeud(mNoeudEnCoursDeSaisie);
                }
                else
                {
                    mGraphPanel.ShowNoeud(mGraphPanel.Root);
                }
            };
            // 600 ms between a node change and the tooltip.
            mTimerTooltip.Interval = 600;
            mTimerTooltip.Tick += delegate(object source, EventArgs args)
                { 
                    // Disabled before showing so the tooltip does not reappear on the next tick.
                    mTimerTooltip.Enabled = false;
                    ShowTooltip(); 
                };
            mSaisieAllerAImage = AdonisConfiguration.Instance.AllerSaisieLibre;
            buttonAllerASaisie = mGraphControl.AddToolBarButton(mSaisieAllerAImage);
            buttonAllerASaisie.Enabled = false;
            // Starts disabled; mGraphPanel_NoeudCourantChange enables it when the current node is
            // a mapped leaf with a TypeUnite.
            buttonAllerASaisie.Click += delegate(object source, EventArgs e)
            {
                if (SaisirObjetMetier != null)
                {
                    if (mGraphPanel.NoeudCourant != null)
                    {
                        // The button is only enabled after the handler found this node in the map,
                        // so the lookup relies on that check having passed.
                        ObjetMetier laParecelle = mGraphMetierDico[mGraphPanel.NoeudCourant];
                        if (laParecelle != null && laParecelle.TypeUnite != null)
                        {
                            // A null or empty child list both count as a leaf.
                            if (laParecelle.Fils == null || laParecelle.Fils.Count == 0)
                            {
                                SaisirObjetMetier(this, new SaisirObjetMetierEventArgs(laParecelle));
                            }
                        }
                    }
                }
            };

        }

        /// <summary>
        /// The service is consulted when styling nodes to gray out objects outside the current
        /// cheminement; until it is set, nothing is grayed.
        /// </summary>
        public void InitCheminement(CheminementService cheminementService)
        {
            mCheminementService = cheminementService;
        }

        private GraphPanel mGraphPanel;
        private GraphControl mGraphControl;
        /// <summary>
        /// Resets the tooltip, restarts the timer only when a node is selected, and recomputes
        /// whether the entry button may be used.
        /// </summary>
        void mGraphPanel_NoeudCourantChange(object sender, EventArgs e)
        {
            mContextMenuTooltip.MenuItems.Clear();
            mTimerTooltip.Enabled = (mGraphPanel.NoeudCourant != null);
            bool enabled = false;
            // Set by the last MettreAJour call; when false the button stays disabled whatever node
            // is selected.
            if( mEnableSaisieFromNodePosition )
            {
                if (mGraphPanel.NoeudCourant != null && mGraphMetierDico.ContainsKey(mGraphPanel.NoeudCourant) )
                {
                    ObjetMetier laParecelle = mGraphMetierDico[mGraphPanel.NoeudCourant];
                    if (laParecelle != null && laParecelle.TypeUnite != null)
                    {
                        if (laParecelle.Fils == null || laParecelle.Fils.Count == 0)
                        {
                            enabled = true;
                        }
                    }
                }
            }
            buttonAllerASaisie.Enabled = enabled;
            // Forces an immediate repaint of the button so its new state shows at once.
            buttonAllerASaisie.Refresh();
        }


        /// <summary>
        /// Example: X=3, Y=5 inside Bloc number 2 gives "X,Y_(3, 5) B_2"; without a Bloc ancestor
        /// only the coordinates remain.
        /// </summary>
        private string getLabelForTooltip(ObjetMetier obj)
        {
            string laChaine = String.Format("X,Y_({0}, {1})",
               obj.X,
               obj.Y);

            // afficher le numero de bloc
            Bloc monblocparent = obj.ChercheParent<Bloc>();
            if (monblocparent != null)
            {
                laChaine += String.Format( " B_{0}" ,  monblocparent.Numero);
            }
            return laChaine;

        }
        /// <summary>
        /// Returns an empty string without a Bloc ancestor; otherwise " B_2", followed by " ID_x"
        /// when the bloc's Id is not empty.
        /// </summary>
        private string getLabelBlocForTooltip(ObjetMetier obj)
        {
            string laChaine ="";
            // afficher le numero de bloc
            Bloc monblocparent = obj.ChercheParent<Bloc>();
            if (monblocparent != null)
            {
                laChaine += String.Format( " B_{0}" ,  monblocparent.Numero);
                if( !String.IsNullOrEmpty( monblocparent.Id )) 
                    laChaine += String.Format( " ID_{0}" ,  monblocparent.Id );
            }

            return laChaine;
        }
        /// <summary>
        /// Shows one item with coordinates and bloc, plus a second item when a ParcelleUnitaire
        /// ancestor exists. Any exception is caught and ignored, so a failure simply shows nothing.
        /// </summary>
        private void ShowTooltip()
        {
            try
            {
                mContextMenuTooltip.MenuItems.Clear();
                if (mGraphPanel.NoeudCourant != null && mGraphMetierDico.ContainsKey(mGraphPanel.NoeudCourant))
                {
                    ObjetMetier laParecelle = mGraphMetierDico[mGraphPanel.NoeudCourant];
                    MenuItem laMenu = new MenuItem();
                    laMenu.Click += itemToolTip_Click;
                    laMenu.Text = getLabelForTooltip(laParecelle);
                    mContextMenuTooltip.MenuItems.Add(laMenu);
                    // The second item names the treatment's short name, or states that the parcel
                    // is not spatialised when it has no treatment.
                    ParcelleUnitaire p = laParecelle.ChercheParent<ParcelleUnitaire>();
                    if (p != null)
                    {
                        laMenu = new MenuItem();
                        if (p.Traitement != null)
                        {
                            laMenu.Text = "Trait:" + p.Traitement.NomCourt;
                        }
                        else
                        {
                            laMenu.Text = "Non spatialisé";
                        }
                        laMenu.Click += itemToolTip_Click;
                        mContextMenuTooltip.MenuItems.Add(laMenu);
                    }
                    // The menu opens at the point getGlobalPosition returns for the node, relative
                    // to the panel.
                    System.Drawing.Point pos = mGraphPanel.getGlobalPosition(mGraphPanel.NoeudCourant);
                    mContextMenuTooltip.Show(mGraphPanel, pos);
                }
            }
            catch (Exception)
            {
            }

        }
        #region retoumenu

        /// <summary>
        /// Liste du menu sur lequel on a cliqué.
        /// </summary>
        private void itemToolTip_Click(object sender, EventArgs e)
        {
            // Selecting a tooltip item only repaints the panel.
            mGraphPanel.Invalidate();
        }

        #endregion






        #region flechenord

        NoeudRectangle mFlechenord;
        private Bitmap mFlechenordBmp;
        /// <summary>
        /// Builds the north-arrow node but does not add it to the panel; CreerGraphDispositif adds
        /// it. No node is built without a current project and platform, unless the arrow is shown,
        /// both X and Y are positive and the image file exists.
        /// </summary>
        private void AjouteFlecheNord()
        {
            if (ModelMetierDao.Instance.ProjetSaisieCourant == null || ModelMetierDao.Instance.ProjetSaisieCourant.Plateforme == null)
            {
                // pas de structure partie saisie
                return;
            }
            FlecheNord f = ModelMetierDao.Instance.ProjetSaisieCourant.Plateforme.FlecheNord;
            var file = Path.Combine(ModelMetierDao.Instance.RepertoireCourant, GraphControleur.FLECHE_NORD);
            if (f != null && f.Afficher && f.X > 0 && f.Y > 0 && File.Exists(file))
            {
                // Kept in a field so Clear or CreerGraphDispositif can dispose of it when it is
                // replaced.
                mFlechenordBmp = new Bitmap(file);
                // Grid position converted to pixels; the node covers one cell, like an individual.
                Point p = GraphConfiguration.TransformeGrilleVersCoordonnee(f.X, f.Y);
                Rectangle pRectangle = new Rectangle();
                pRectangle.Location = p;
                pRectangle.Size = new Size(GraphConfiguration.TailleCaseX, GraphConfiguration.TailleCaseY);
                mFlechenord = new NoeudRectangle( "", pRectangle);
                mFlechenord.BackColor = Color.WhiteSmoke;
                mFlechenord.ImageAssocie = mFlechenordBmp;
            }
        }
        #endregion
        #region public void Clear()
        /// <summary>
        /// Resets all tracking state, disposes of the arrow bitmap and empties the panel. With both
        /// maps emptied, the next MettreAJour rebuilds the graph, which also puts the freshly built
        /// arrow node on the panel.
        /// </summary>
        public void Clear()
        {
            this.mGraphMetierDico = new Dictionary<Noeud, ObjetMetier>();
            this.mMetierGraphDico = new Dictionary<ObjetMetier, Noeud>();
            this.mIndividuPuParcourus = new List<ObjetMetier>();
            mObjetPrecedantSaisie = null;
            mObjetEnCoursDeSaisie = null;
            mNoeudEnCoursDeSaisie = null;
            this.mLienCheminOrigineDestination = null;
            this.mNoeudEnCoursDeSaisieAncienneImage = null;
            this.mFlechenord = null;
            if (mFlechenordBmp != null)
            {
                this.mFlechenordBmp.Dispose();
                this.mFlechenordBmp = null;
            }
            mGraphPanel.Clear();
            // Runs after the panel is cleared so the new arrow node is ready for the next rebuild.
            AjouteFlecheNord();
        }
        #endregion 


        /// <summary>
        /// Object entered before the current one; it is the origin of the link.
        /// </summary>
        private ObjetMetier mObjetPrecedantSaisie;
        private ObjetMetier mObjetEnCoursDeSaisie;
        private NoeudRectangle mNoeudEnCoursDeSaisie;
        private Lien mLienCheminOrigineDestination; 
        /// <summary>
        /// Image the current rectangle had before the marker replaced it, restored when the marker
        /// moves on.
        /// </summary>
        private Image mNoeudEnCoursDeSaisieAncienneImage;
        private Bitmap mGraphiquePositionCouranteImage;
        /// <summary>
        /// Example: entering A, then B, then C. After A, only A's rectangle carries the marker.
        /// After B, A is recorded as visited, gets an ellipse and refreshed colors, gets its image
        /// back, B gets the marker and a black link A→B is added. After C, the same link is moved
        /// to B→C.
        /// </summary>
        public void ChangeIndividuPUCourant(ObjetMetier objetCourant)
        {

            // Nothing to do when the same object is already shown with its marker.
            if (mObjetEnCoursDeSaisie == objetCourant && mNoeudEnCoursDeSaisie != null)
            {
                return;
            }
            // Captured before the swap below so the link can start from the old node.
            Noeud NoeudPrecedantDeSaisie = mNoeudEnCoursDeSaisie;
            Noeud noeud = null;
           
            if (mObjetEnCoursDeSaisie != objetCourant)
            {
                mObjetPrecedantSaisie = mObjetEnCoursDeSaisie;
                mObjetEnCoursDeSaisie = objetCourant;
                if (mObjetPrecedantSaisie != null && !mIndividuPuParcourus.Contains(mObjetPrecedantSaisie))
                {
                    mIndividuPuParcourus.Add(mObjetPrecedantSaisie);
                    if( mNoeudEnCoursDeSaisie !=null && ! this.ModeSpatialisation )
                        mNoeudEnCoursDeSaisie.AfficheEllipse = true;
                }
                if (mObjetPrecedantSaisie != null && mNoeudEnCoursDeSaisie != null)
                {
                    // mNoeudEnCoursDeSaisie still points at the previous object's rectangle here,
                    // so its label, colors and ellipse are refreshed.
                    MettreAjourIndividuZheGraphique(mObjetPrecedantSaisie, mNoeudEnCoursDeSaisie);
                }
            }
            // After a rebuild mNoeudEnCoursDeSaisie is null, so the previous node is looked up
            // through the map instead.
            if (mObjetPrecedantSaisie != null && NoeudPrecedantDeSaisie == null)
            {
                mMetierGraphDico.TryGetValue(mObjetPrecedantSaisie, out NoeudPrecedantDeSaisie);

            }
            
            if (mMetierGraphDico.TryGetValue(objetCourant, out noeud))
            {
                // Only rectangles receive the marker; an object drawn as a polygon leaves the
                // current marker where it is.
                NoeudRectangle noeudRect = noeud as NoeudRectangle;
                if (noeudRect != null && mNoeudEnCoursDeSaisie != noeudRect)
                {
                    if (mNoeudEnCoursDeSaisie != null)
                    {
                        // on change l'image par l'ancienne
                        mNoeudEnCoursDeSaisie.ImageAssocie = mNoeudEnCoursDeSaisieAncienneImage;
                    }
                    mNoeudEnCoursDeSaisieAncienneImage = noeudRect.ImageAssocie;
                    noeudRect.ImageAssocie = mGraphiquePositionCouranteImage;
                    mNoeudEnCoursDeSaisie = noeudRect;
                }
            }
            else if (mNoeudEnCoursDeSaisie != null)
            {
                mNoeudEnCoursDeSaisie.ImageAssocie = mNoeudEnCoursDeSaisieAncienneImage;
            }

            // The link is created once, then moved, and removed when either end is missing or both
            // ends are the same node.
            if (mLienCheminOrigineDestination == null)
            {
                // pas de lien 
                if (NoeudPrecedantDeSaisie != null && noeud != null && NoeudPrecedantDeSaisie != noeud)
                {
                    mLienCheminOrigineDestination = new Lien(mGraphPanel, NoeudPrecedantDeSaisie, noeud);
                    mLienCheminOrigineDestination.ForeColor = Color.Black  ;
                    mGraphPanel.AjouteLien(mLienCheminOrigineDestination);
                }
            }
            else if (NoeudPrecedantDeSaisie != null && noeud != null && NoeudPrecedantDeSaisie != noeud)
            {
                mLienCheminOrigineDestination.ChangeLien(NoeudPrecedantDeSaisie, noeud);
            }
            else
            {
                mGraphPanel.SupprimerLien(mLienCheminOrigineDestination);
                mLienCheminOrigineDestination = null;
            }
        }


        private CheminementService mCheminementService;


        /// <summary>
        /// When true, all dispositifs are shown, the graph is pruned rather than cleared, and
        /// visited objects get no ellipse.
        /// </summary>
        public bool ModeSpatialisation { get; set; }

        private bool mEnableSaisieFromNodePosition;
        /// <summary>
        /// The rebuild is skipped when neither map is empty and spatialisation is off, so existing
        /// nodes are kept. The current object is then replayed so the marker and link are restored
        /// on the new nodes.
        /// </summary>
        public void MettreAJour(bool enableSaisieFromNodePosition)
        {
            mEnableSaisieFromNodePosition = enableSaisieFromNodePosition;
            
            IEnumerable<Dispositif> dispositifs = ModelMetierDao.Instance.Dispositifs;
            if(this.ModeSpatialisation )
            {
                dispositifs = ModelMetierDao.Instance.TousDispositifs ;
            }
            // BasGauche is kept when no graph structure is defined.
            Origine origine = Origine.BasGauche;
            if( ModelMetierDao.Instance.StructureGraph != null )
            { 
                GraphConfiguration.TailleCaseX = ModelMetierDao.Instance.StructureGraph.LargeurMaille;
                GraphConfiguration.TailleCaseY = ModelMetierDao.Instance.StructureGraph.HauteurMaille;
                origine = ModelMetierDao.Instance.StructureGraph.Origine;
            }
            // Cells are at least 40 pixels: a mesh width of 25 gives 40, one of 60 stays 60; the
            // height follows the same rule.
            if (GraphConfiguration.TailleCaseX < 40)  // largeur maille perso si <40
                GraphConfiguration.TailleCaseX = 40;
            if (GraphConfiguration.TailleCaseY < 40) // largeur maille perso si <40
                GraphConfiguration.TailleCaseY = 40;
            mGraphPanel.Grille.TailleCaseX = GraphConfiguration.TailleCaseX;
            mGraphPanel.Grille.TailleCaseY = GraphConfiguration.TailleCaseY;
            if (this.ModeSpatialisation || mGraphMetierDico.Count == 0 || mMetierGraphDico.Count == 0)
            {
                CreerGraphDispositif(dispositifs, origine);
            }
            // Content recomputation is suspended while nodes and the marker change and re-enabled
            // just before repainting.
            mGraphPanel.RecalculeContenu = false;
            if (mObjetEnCoursDeSaisie != null)
            {
                ChangeIndividuPUCourant(mObjetEnCoursDeSaisie);
            }
            // resetter l'état du bouton
            buttonAllerASaisie.Enabled = false;
            this.mGraphPanel.RecalculeContenu = true;
            mGraphControl.Invalidate();
            mGraphControl.Refresh();
        }

        /// <summary>
        /// In spatialisation mode only the current project's dispositifs already in the graph are
        /// removed and rebuilt; dispositifs of other projects stay as they are. Otherwise both maps
        /// and every child of the root are cleared.
        /// </summary>
        public void CreerGraphDispositif(IEnumerable<Dispositif> dispositifs,Origine origine)
        {
            mGraphPanel.RecalculeContenu = false;
            // Effacement partiel du graphique si spatialisation
            if (  this.ModeSpatialisation )
            {
                foreach (Dispositif dispoATester in dispositifs)
                {
                    // on ne supprime du graphe que les dispositifs du projet de saisie en cours
                    if (ModelMetierDao.Instance.Dispositifs.Contains(dispoATester) && mMetierGraphDico.ContainsKey(dispoATester))
                    {
                        mGraphPanel.Root.DetruireNoeud(mMetierGraphDico[dispoATester]);
                        // The panel node is destroyed first; delete then removes the object and
                        // its children from both maps.
                        delete(dispoATester) ;
                    }
                }
            }
            else
            {
                mMetierGraphDico.Clear();
                mGraphMetierDico.Clear();
                mGraphPanel.Root.DetruireFils();
            }
            // The old marker node may have been destroyed, so ChangeIndividuPUCourant must look
            // the node up again.
            mNoeudEnCoursDeSaisie = null;
            ChangeGraphOrigine(origine);
            
            if (mFlechenord != null)
            {
                Bitmap ancienneImage = mFlechenordBmp;
                // In spatialisation mode the root keeps its children, so the old arrow node must
                // be removed before a new one is added.
                if (this.ModeSpatialisation)
                {
                    mGraphPanel.Root.DetruireNoeud(mFlechenord);
                }
                AjouteFlecheNord();
                // The previous bitmap is disposed only when AjouteFlecheNord actually loaded a new
                // one.
                if (ancienneImage != null && mFlechenordBmp != ancienneImage)
                {
                    ancienneImage.Dispose();
                }
                // Added before the dispositifs, so the arrow is the root's first child.
                mGraphPanel.Root.AjouteFils(mFlechenord);
            }
            foreach (Dispositif dispo in dispositifs)
            {
                if (this.ModeSpatialisation && mMetierGraphDico.ContainsKey(dispo))
                {
                    // dispositif d'un autre projet déjà présent dans le graphe
                    continue;
                }
                // Set for each dispositif before its subtree is built.
                mDispoCourantDansProjetDeSaisie = ModelMetierDao.Instance.Dispositifs.Contains(dispo);
                Noeud noeud = CreerObjetGraphique(dispo);
                if (noeud != null)
                {
                    mGraphPanel.Root.AjouteFils(noeud);
                }
            }
            mGraphPanel.RecalculeContenu = true;
        }
        /// <summary>
        /// Only descends when the object is mapped, so the children of an unmapped object are not
        /// visited. Panel nodes are left untouched.
        /// </summary>
        private void delete(ObjetMetier obj)
        {
            if (mMetierGraphDico.ContainsKey(obj))
            {
                Noeud lenoeud = mMetierGraphDico[obj];
                mMetierGraphDico.Remove(obj);
                mGraphMetierDico.Remove(lenoeud);
                if (obj.Fils != null)
                {
                    foreach (ObjetMetier o in obj.Fils)
                    {
                        delete(o);
                    }
                }
            }
        }

        private bool mDispoCourantDansProjetDeSaisie;

        /// <summary>
        /// Copies the sequence, so later changes to the caller's collection do not affect it.
        /// </summary>
        public void InitialiseObjetsDejaParcourus(IEnumerable<ObjetMetier> liste)
        {
            mIndividuPuParcourus = new List<ObjetMetier>(liste);
        }
        /// <summary>
        /// Stores the origin globally and flips the control's axes according to the configuration
        /// derived from it.
        /// </summary>
        private void ChangeGraphOrigine(Origine origine)
        {
            GraphConfiguration.OrigineGraph = origine;
            mGraphControl.InverseCoordonnee(GraphConfiguration.InverseCoordonneesX, GraphConfiguration.InverseCoordonneesY);
        }

        /// <summary>
        /// Returns null only when both X and Y are zero or negative; X=0, Y=3 still gets a node.
        /// The node is registered in both maps before it is styled.
        /// </summary>
        private NoeudRectangle CreerIndividuZheGraphique(ObjetMetier objetMetier)
        {
            if (objetMetier.X <= 0 && objetMetier.Y <= 0) return null;
            Point p = GraphConfiguration.TransformeGrilleVersCoordonnee(objetMetier.X, objetMetier.Y);
            Rectangle pRectangle = new Rectangle();
            pRectangle.Location = p;
            pRectangle.Size = new Size(GraphConfiguration.TailleCaseX, GraphConfiguration.TailleCaseY);

            string label = GetSymbol(objetMetier);
            NoeudRectangle noeudRectangle = new NoeudRectangle(label, pRectangle);
            noeudRectangle.Marge = GraphConfiguration.CalculeMarge(objetMetier);

            mGraphMetierDico[noeudRectangle] = objetMetier;
            mMetierGraphDico[objetMetier] = noeudRectangle;
            MettreAjourIndividuZheGraphique(objetMetier, noeudRectangle);
            if( mIndividuPuParcourus.Contains(objetMetier) && ! this.ModeSpatialisation )
                       noeudRectangle.AfficheEllipse = true;
            return noeudRectangle;
        }

        /// <summary>
        /// Colors are taken from the configuration for out-of-experiment zones, when there is no
        /// service or current cheminement, or when the object is in the cheminement; otherwise the
        /// background turns gray and the foreground is kept. The ellipse is set here but never
        /// cleared.
        /// </summary>
        private void MettreAjourIndividuZheGraphique(ObjetMetier objetMetier, NoeudRectangle noeudRectangle)
        {
            noeudRectangle.Label = GetSymbol(objetMetier);
            if (objetMetier is ZoneHorsExperimentation || this.mCheminementService == null ||
                this.mCheminementService.CheminementCourant == null ||
            mCheminementService.EstDansLeCheminement(objetMetier))
            {
                noeudRectangle.BackColor = GraphConfiguration.CouleurFond(objetMetier);
                noeudRectangle.ForeColor = GraphConfiguration.CouleurAvantPlan(objetMetier, noeudRectangle.BackColor);
            }
            else
            {
                noeudRectangle.BackColor = Color.Gray;
            }
            if( mIndividuPuParcourus.Contains(objetMetier) && ! this.ModeSpatialisation )
                noeudRectangle.AfficheEllipse = true;
        }

        /// <summary>
        /// A parcel without a treatment yields null, so neither it nor its children are drawn or
        /// mapped. A null child list yields a rectangle, while an empty list yields a polygon only
        /// when the object has zones with thickness, otherwise null.
        /// </summary>
        private Noeud CreerObjetGraphique(ObjetMetier objetMetier)
        {
            ParcelleUnitaire parcelle = objetMetier as ParcelleUnitaire;
            if (parcelle != null && parcelle.Traitement == null)
            {
                return null;
            }
            if (objetMetier.Fils == null)
            {
                return CreerIndividuZheGraphique(objetMetier);
            }

            NoeudPolygone noeudPolygone = null;

            List<Noeud> list = new List<Noeud>();
            List<Point[]> polygones = new List<Point[]>();
            if (objetMetier.Fils != null)
            {
                foreach (ObjetMetier objetMetierSousParcelle in objetMetier.Fils)
                {
                    Noeud noeudSousParcelle = CreerObjetGraphique(objetMetierSousParcelle);
                    if (noeudSousParcelle != null)
                    {
                        list.Add(noeudSousParcelle);
                        polygones.Add(noeudSousParcelle.CalculeContour());
                    }
                }
            }

            UniteDeParcours uniteDeParcours = objetMetier as UniteDeParcours;
            
            if( uniteDeParcours != null )
            { 
            foreach (ObjetMetier objetMetierZHE in uniteDeParcours.ZHEAvecEpaisseurs)
            {
                Noeud noeudSousZHE = CreerIndividuZheGraphique(objetMetierZHE);
                if (noeudSousZHE != null)
                {
                    list.Add(noeudSousZHE);
                    polygones.Add(noeudSousZHE.CalculeContour());
                }
            }
            }

            if (polygones.Count > 0)
            {
                // The child outlines are merged, and only the first outline returned is drawn.
                IList<Point[]> points = UnionPolygone.CalculeUnion(polygones);
                noeudPolygone = new NoeudPolygone(objetMetier.Numero.ToString(CultureInfo.CurrentCulture), points[0]);
                mGraphMetierDico[noeudPolygone] = objetMetier;
                mMetierGraphDico[objetMetier] = noeudPolygone;
                noeudPolygone.Marge = GraphConfiguration.CalculeMarge(objetMetier);

                // Same color rule as for rectangles, without the exception for out-of-experiment
                // zones.
                if (this.mCheminementService == null || this.mCheminementService.CheminementCourant == null ||
                	mCheminementService.EstDansLeCheminement(objetMetier))
                {
                    noeudPolygone.BackColor = GraphConfiguration.CouleurFond(objetMetier);
                    noeudPolygone.ForeColor = GraphConfiguration.CouleurAvantPlan(objetMetier, noeudPolygone.BackColor);
                }
                else
                {
                    noeudPolygone.BackColor = Color.Gray;
                }

                // The children become nodes under the polygon, so they are drawn and destroyed
                // with it.
                foreach (Noeud noeud in list)
                {
                    noeudPolygone.AjouteFils(noeud);
                }
            }
            return noeudPolygone;
        }

        /// <summary>
        /// Example: number 12 gives "12". A leaf with a missing-individual anomaly gives "M", with
        /// a wrong or non-spatialised treatment gives "T", and a dead leaf gives an empty label
        /// even when it has an anomaly. Zones with thickness always get an empty label.
        /// </summary>
        private static string GetSymbol(ObjetMetier objetMetier)
        {
            string symbol = objetMetier.Numero.ToString(CultureInfo.CurrentCulture);

            if (objetMetier is ZHEAvecEpaisseur)
            {
                symbol = "";
            }
            else if (objetMetier.Fils == null || objetMetier.Fils.Count == 0)
            {
              Anomalie  a  = objetMetier.ChercheAnomalie();
              if (a != null)
              {
                  if (a.TypeAnomalie == TypeAnomalie.IndividuMauvaisTraitement)
                      symbol = "T";
                  else if (a.TypeAnomalie == TypeAnomalie.IndividuManquant)
                      symbol = "M";
                  else if (a.TypeAnomalie == TypeAnomalie.TraitementNonSpatialise)
                      symbol = "T";
              }

                if ( objetMetier.EstMort())
                    symbol = "";
            }
            return symbol;
        }
        /// <summary>
        /// Entry button created in Init; its state is recomputed on each node change and reset by
        /// MettreAJour.
        /// </summary>
        private ImageButtonControl buttonAllerASaisie;
        /// <summary>
        /// Image for the entry button, read from the configuration in Init.
        /// </summary>
        private Bitmap mSaisieAllerAImage;
    }
}
