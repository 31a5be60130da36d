/*
 * Drives the spatialisation tool, which places the plots, individuals and zones of the active
 * dispositifs of the current entry project. It turns user choices into business objects with their
 * coordinates and anomalies, raising ObjetMetierSpatialized for each creation and
 * ObjetMetierRemoved for deletions, and shows the view for the current object through the
 * AfficherVueVisiteur. Creations in ValidateSelectionUniteDeParcours, ValidateSelectionTraitement
 * and CreateIndividu end in gereSaisieMesureAndGoToView. That method either moves on at once, or
 * blocks the view until the entry controller raises SaisieValidee, keeping the pending view and
 * message in two shared fields until terminerSaisie uses them. RecapSpatialisation and
 * TermineSpatialisation walk the dispositifs with ObjetMetierParcours to report or tidy up. Clear
 * detaches the handlers added by InitSituationControl and by a pending measure wait.
 */
namespace Talbezo.Adonis.Spatialisation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    using Talbezo.Adonis.Ihm;
    using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
    using Talbezo.Adonis.ModeleMetier.NPlateforme;
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
    using Talbezo.Adonis.ModeleMetier.NProtocole;
    using Talbezo.Adonis.Saisie;
    using Talbezo.Adonis.Services;
    using Talbezo.Adonis.Services.Dao;
    using Talbezo.Adonis.Spatialisation.Recapitulatif;
    using Talbezo.Adonis.Spatialisation.Visiteur;
    using Talbezo.Adonis.Visualisation;

    /// <summary>
    /// Contrôleur de l'outil Spatialisation
    /// </summary>
    public sealed class ControleurSpatialisation
    {
        #region Events

        /// <summary>
        /// Un objet métier a été créé
        /// </summary>
        public event EventHandler<ObjetMetierEventArgs> ObjetMetierSpatialized;

        /// <summary>
        /// Un objet métier a été supprimé
        /// </summary>
        public event EventHandler<ObjetMetierEventArgs> ObjetMetierRemoved;
        #endregion

        /// <summary>
        /// Liste des dispositifs (seul les actifs)
        /// </summary>
        public IList<Dispositif> Dispositifs { get; private set; }

        /// <summary>
        /// Ihm de l'outil
        /// </summary>
        private SpatialisationControl mSpatialisationControl;

        /// <summary>
        /// Builds the breadcrumb from an object and holds its configuration; it is created in the
        /// constructor, so FilArianeConfig, ConfigureFilAriane and MettreAjourFilAriane rely on
        /// construction having completed.
        /// </summary>
        private FilArianeHelper mFilArianeHelper;

        /// <summary>
        /// Visiteur chargé de l'affichage des vues
        /// </summary>
        private AfficherVueVisiteur mControleurAffichage;

        /// <summary>
        /// Contrôle situation de l'outil de visualisation
        /// </summary>
        private SituationContole mSituationControl;

        #region mObjetCourant
        /// <summary>
        /// Objet métier sélectionné dans l'arborescence
        /// </summary>
        private ObjetMetier mObjetCourant;

        /// <summary>
        /// Configuration du fil ariane
        /// </summary>
        public ParametrageFilAriane FilArianeConfig
        {
            get
            {
                // Returns the helper's own configuration object, not a copy kept by this
                // controller.
                return mFilArianeHelper.FilArianeConfig;
            }
        }

        /// <summary>
        /// Objet métier courant
        /// </summary>
        public ObjetMetier ObjetCourant
        {
            get { return this.mObjetCourant; }
            set
            {
                // Null assignments are ignored, so once set the property keeps the last non-null
                // selection and never goes back to null; it stays null only if the constructor's
                // platform was null.
                if (value != null)
                {
                    this.mObjetCourant = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Controleur de la saisie
        /// </summary>
        /// <value>The controleur saisie.</value>
        public Talbezo.Adonis.Saisie.ControleurSaisie ControleurSaisie { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ControleurSpatialisation"/>
        /// </summary>
        /// <param name="control">objet représentant l'ihm</param>
        public ControleurSpatialisation(SpatialisationControl control)
        {
            // The wait cursor covers the loading of dispositifs and the first view, and is reset
            // to the default at the end of the constructor.
            Cursor.Current = Cursors.WaitCursor;

            // The project is read once here, so Dispositifs is a snapshot taken at construction;
            // dispositifs whose state changes later are neither added nor removed.
            ProjetDeSaisie projetSaisie = ModelMetierDao.Instance.ProjetSaisieCourant;

            this.Dispositifs = new List<Dispositif>();
            foreach (Dispositif dispo in projetSaisie.Dispositifs)
            {
                // Only dispositifs in the SaisieCoordonneeEnCours state take part in
                // spatialisation, and each kept one is registered with the DAO as modified.
                if (dispo.Etat == EtatDispositif.SaisieCoordonneeEnCours)
                {
                    this.Dispositifs.Add(dispo);
                    ModelMetierDao.Instance.EnregistreObjetModifie(dispo);
                }
            }

            // Fields must be set before the GoToView call below, because GoToView dispatches to
            // mControleurAffichage and the visitor works on the control.
            this.mSpatialisationControl = control;
            this.mFilArianeHelper = new FilArianeHelper();
            this.mControleurAffichage = new AfficherVueVisiteur(this, control);
            // Opens the tool on the platform of the project; GoToView does nothing if the platform
            // is null.
            this.GoToView(projetSaisie.Plateforme);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Méthode permettant de calculer la liste des objet métiers qui sont 
        /// déjà spatialisés
        /// </summary>
        /// <returns>
        /// La liste des objets spatialisés
        /// </returns>
        public IList<ObjetMetier> CalculeObjetSpatialise()
        {
            // liste à retourner en fin de méthode
            var objetSpatialise = new List<ObjetMetier>();

            // The walk raises one event per visited object kind and the handlers below decide what
            // to collect, so the result follows the walk order over Dispositifs.
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            // Individuals and out-of-experiment zones are always counted as spatialised once they
            // exist.
            parcours.ParcoursIndividu += (source, args) => objetSpatialise.Add(args.ObjetParcouru);
            parcours.ParcoursZhe += (source, args) => objetSpatialise.Add(args.ObjetParcouru);
            parcours.ParcoursParcelle +=
                                            (source, args) =>
                                                {
                                                    // dans le cas d'une spatialisation sur PU sans traitement
                                                    // Le parcours retourne des PU sans traitements mais pas spatialisé
                                                    if (args.ObjetParcouru.Traitement != null)
                                                    {
                                                        objetSpatialise.Add(args.ObjetParcouru);
                                                    }
                                                };
            // Blocs are collected only when they have no draw, which the view needs to display
            // them; blocs of drawn layouts are left out.
            parcours.ParcoursAbstractBloc +=
                                            (source, args) =>
                                            {
                                                // dans le cas d'une spatialisation sur pu, on retourne les blocs pour 
                                                // faire l'affichage, mais ils ne sont pas spatialisés.
                                                if (SpatialisationUtil.IsSansTirage(args.ObjetParcouru))
                                                {
                                                    objetSpatialise.Add(args.ObjetParcouru);
                                                }
                                            };
            // Only the active dispositifs kept by the constructor are walked, not every dispositif
            // of the project.
            foreach (var dispo in this.Dispositifs)
            {
                parcours.Parcours(dispo);
            }

            return objetSpatialise;
        }

        /// <summary>
        /// Méthode permettant de sélectionner un objet métier
        /// </summary>
        /// <param name="objetMetier">L'objet métier à sélectionner</param>
        internal void GoToView(ObjetMetier objetMetier)
        {
            // A null target leaves ObjetCourant and the displayed view unchanged.
            if (objetMetier == null)
            {
                return;
            }

            this.ObjetCourant = objetMetier;

            // The completion message is shown on every navigation to a complete object that has a
            // draw, including repeat visits; objects without a draw never show it.
            if (SpatialisationUtil.IsSpatialisationComplete(objetMetier) && !SpatialisationUtil.IsSansTirage(objetMetier))
            {
                string msg = "Spatialisation terminée pour " + ModelMetierServices.GetLabel(objetMetier, true, true);

                // Reaching a complete dispositif adds the instruction to close the project and
                // points to the situation tab.
                if (objetMetier is Dispositif)
                {
                    msg += "\r\nVous devez clôturer le projet pour pouvoir le transférer. \nAvant de le clôturer, vous pouvez visualiser le bilan de spatialisation dans l'onglet 'situation'";
                }

                MessageBox.Show(msg, "Spatialisation terminée");
            }

            // Double dispatch: the visitor picks and displays the view that matches the concrete
            // type of the object.
            objetMetier.Accept(this.mControleurAffichage);
        }

        /// <summary>
        /// Méthode qui s'occupe de gérer la création d'un objet métier (Bloc, SousBloc, Parcelle)
        /// </summary>
        /// <param name="parent">L'unité de parcours père de l'objet à créer</param>
        /// <param name="selection">L'objet à ajouter dans la plateforme</param>
        /// <param name="identifiant">identifiant éventuellement rempli pour le bloc saisi</param>
        internal void ValidateSelectionUniteDeParcours(UniteDeParcours parent, ObjetMetier selection, string identifiant)
        {
            // The breadcrumb is rebuilt from the parent first, even when nothing is then selected.
            MettreAjourFilAriane(parent);
            // When no existing child was picked and the parent has no draw, a new child is created
            // with the optional identifier and announced at once.
            if (selection == null && SpatialisationUtil.IsSansTirage(parent))
            {
                selection = SpatialisationCreationObjet.CreateFils(parent, identifiant);
                this.ajouteElementSpatialise(selection);
            }

            // With a drawn parent and no selection, nothing more happens after the breadcrumb
            // update.
            if (selection != null)
            {
                // The same object is both the target of measure entry and the next view to show.
                this.gereSaisieMesureAndGoToView(selection, selection, null);
            }
        }

        /// <summary>
        /// Raises ObjetMetierSpatialized with all given objects in one argument; nothing is raised
        /// when no handler is subscribed.
        /// </summary>
        private void ajouteElementSpatialise(params ObjetMetier[] selection)
        {
            if (selection != null && this.ObjetMetierSpatialized != null)
            {
                ObjetMetierEventArgs args = new ObjetMetierEventArgs();
                args.ObjetMetiers.AddRange(selection);
                this.ObjetMetierSpatialized(this, args);
            }
        }

        /// <summary>
        /// Méthodes qui gère les controles de la création d'un Pu
        /// </summary>
        /// <param name="parent">L'unité de parcours parent</param>
        /// <param name="traitement">Le traitement du Pu à créer</param>
        /// <param name="x">Coordonnées x</param>
        /// <param name="y">Coordonnées y</param>
        /// <param name="typeAnomalie">Le type d'anomalie éventuel (ex:traitement inconnu)</param>
        internal void ValidateSelectionTraitement(AbstractBloc parent, Traitement traitement, int x, int y, TypeAnomalie? typeAnomalie)
        {
            // A null treatment cancels the whole operation before any state is touched.
            if (traitement == null)
            {
                return;
            }

            // cas traitement faux
            Traitement trtRefFault = null;
            // Existing plots that can still take this treatment are looked for first, and the
            // first one found is reused instead of creating a new plot.
            IList<ParcelleUnitaire> allPu = SpatialisationUtil.FindPuDisponibleOuIncomplete(parent, traitement);
            // In a drawn layout the number of plots is fixed, so with no candidate left the
            // creation is refused; without a draw, an empty list leads to a new plot below.
            if (allPu.Count == 0 && !SpatialisationUtil.IsSansTirage(parent))
            {
                MessageBox.Show("Toutes les parcelles ont été affectées vous ne pouvez pas en créer une nouvelle", "Création impossible");
                return;
            }
            ParcelleUnitaire pu = null;
            if (allPu.Count > 0)
            {
                pu = allPu[0];
            }

            // The last position is stored before any dialog, so it is kept even if the user
            // cancels an anomaly dialog later on.
            SaisieDao.Instance.MettreAjourLastXLastY(x, y);

            Anomalie ano = null;
            if (pu == null)
            {
                // A new plot is created under the parent with an empty identifier when no existing
                // one was found.
                pu = SpatialisationCreationObjet.CreatePu(parent, "");
            }

            // An anomaly only applies to a plot that has no treatment yet; a plot already carrying
            // one gets a warning, the anomaly is dropped, and processing continues with the chosen
            // treatment.
            if (typeAnomalie != null)
            {
                if (pu == null || pu.Traitement == null)
                {
                    if (typeAnomalie == TypeAnomalie.IndividuMauvaisTraitement && typeAnomalie != null)
                    {
                        // For a wrong-treatment anomaly the user picks the treatment actually
                        // observed, which then replaces the one passed in; cancelling that choice
                        // ends the operation.
                        trtRefFault = selectTraitement(parent);
                        if (trtRefFault == null)
                        {
                            return;
                        }

                        traitement = trtRefFault;
                    }

                    // The user describes the anomaly in a dialog; cancelling it ends the
                    // operation.
                    ano = creerAnomalie(typeAnomalie.Value);
                    if (ano == null)
                    {
                        return;
                    }

                    // The anomaly description is copied into the plot's comment.
                    pu.Commentaire = ano.Description;
                    // The observed treatment is stored on the anomaly only when it is a real
                    // treatment rather than a false one.
                    if (trtRefFault != null && !ProtocoleService.IsTraitementFaux(trtRefFault))
                    {
                        ano.TraitementConstate = trtRefFault;
                    }
                }
                else if (pu != null)
                {
                    MessageBox.Show("La parcelle attachée au traitement '" + pu.Traitement.Nom + "' est déjà en cours de spatialisation, l'anomalie traitement est ignorée", "Avertissement");
                }
            }

            // Coordinates are applied only when both are positive; for example (0, 15) keeps the
            // plot's previous X and Y.
            if (x > 0 && y > 0)
            {
                pu.X = x;
                pu.Y = y;
            }

            pu.Traitement = traitement;

            // A missing individual leaves the plot in place but gives it the dead state code.
            if (typeAnomalie == TypeAnomalie.IndividuManquant)
            {
                ModelMetierServices.AffecteCodeEtatMort(pu);
            }
            else if (typeAnomalie == TypeAnomalie.IndividuMauvaisTraitement && ProtocoleService.IsTraitementFaux(trtRefFault))
            {
                // A surface plot with a false treatment is not kept: it is deleted without
                // confirmation and replaced by a zone at the same point carrying the description,
                // the anomaly object is dropped, the view returns to the parent and no measure
                // entry follows.
                if (pu is PUSurfacique)
                {
                    // supprime la parcelle 
                    this.Delete(pu, false);
                    ZoneHorsExperimentation zheAno = SpatialisationCreationObjet.CreateZheTraitementFaux(parent, ano.Description, x, y);
                    ano = null;
                    this.ajouteElementSpatialise(zheAno);
                    this.GoToView(parent);
                    return;
                }
            }

            // Announced before the anomaly is attached and before the next view is chosen.
            this.ajouteElementSpatialise(pu);

            // on attache l'ano au pu si nécessaire
            if (ano != null)
            {
                // Links the anomaly to the plot and to its dispositif's anomaly list.
                attacheAnomalie(pu, ano);
            }

            ObjetMetier objSelection = pu;
            string msgEnd = string.Empty;
            // While the parent has no draw or is still incomplete, an individual plot stays
            // selected so its individuals can be placed, whereas a surface plot sends the user
            // back to the parent.
            if (SpatialisationUtil.IsSansTirage(parent) || !SpatialisationUtil.IsSpatialisationComplete(parent))
            {
                if (pu is PUSurfacique)
                {
                    objSelection = parent;
                }
            }
            else
            {
                // fin du parcours
                msgEnd = "Parcelle spatialisée.\nVous avez complètement spatialisé " + ModelMetierServices.GetLabel(parent, true, true);
                // Once a drawn parent is fully placed, a completion message is prepared and the
                // view moves up one more level to the parent's own parent.
                objSelection = parent.Parent;
            }

            // The plot is registered as modified before moving on to measure entry or the next
            // view.
            ModelMetierDao.Instance.EnregistreObjetModifie(pu);
            this.gereSaisieMesureAndGoToView(pu, objSelection, msgEnd);
        }

        /// <summary>
        /// Supprime un objet metier de la base et des collections métiers associés
        /// </summary>
        /// <param name="objetToDelete">L'objet métier à supprimer</param>
        /// <param name="askConfirm">true si une demande de confirmation doit être faite à l'utilisateur</param>
        /// <returns>Vrai si la supprssion a eu lieu</returns>
        public bool Delete(ObjetMetier objetToDelete, bool askConfirm)
        {
            // Starts at Yes so that, when no confirmation is asked, deletion goes ahead.
            DialogResult dialogRes = DialogResult.Yes;
            ParcelleUnitaire puToDel = objetToDelete as ParcelleUnitaire;
            bool canDelete = SpatialisationUtil.CanDelete(objetToDelete);
            // Plots are handled even when CanDelete refuses them; in that case they are only reset
            // below rather than removed.
            if (canDelete || puToDel != null)
            {
                if (askConfirm)
                {
                    string message = "Voulez vous supprimer " + ModelMetierServices.GetLabel(objetToDelete, false, true);

                    // Coordinates are added to the question only when both are positive, e.g.
                    // "(X=4, Y=9)".
                    if (objetToDelete.X > 0 && objetToDelete.Y > 0)
                    {
                        message += " (X=" + objetToDelete.X + ", Y=" + objetToDelete.Y + ')';
                    }

                    // confirmation de suppression
                    dialogRes = MessageBox.Show(
                      message + "?",
                      "Suppression",
                      MessageBoxButtons.YesNo,
                      MessageBoxIcon.Question,
                      MessageBoxDefaultButton.Button2);
                }

                if (dialogRes == DialogResult.Yes)
                {
                    var objEventArgs = new ObjetMetierEventArgs();

                    // A plot loses its treatment and coordinates before deletion, so even if it
                    // stays in the model it is no longer placed.
                    if (puToDel != null)
                    {
                        puToDel.Traitement = null;
                        puToDel.X = 0;
                        puToDel.Y = 0;
                    }

                    // Objects without a draw keep the current view and tab focus; drawn ones move
                    // to the deleted object's parent.
                    bool gotToNewView = !SpatialisationUtil.IsSansTirage(objetToDelete);

                    // askConfirm is passed as the CanDelete check: with confirmation the root may
                    // only be reset, without it the root is removed outright; children are always
                    // checked.
                    ObjetMetier objetAAfficher = performDelete(objetToDelete, objEventArgs, askConfirm);

                    ObjetMetier objetToShow = this.ObjetCourant;
                    if (gotToNewView && objetAAfficher != null)
                    {
                        // If the parent is already the current object, no tab refocusing is done.
                        if (objetToShow == objetAAfficher)
                        {
                            gotToNewView = false;
                        }

                        objetToShow = objetAAfficher;
                    }

                    // si le parent est à détruire on le déclare comme nouvel objet à montrer
                    while (objetToShow != null && objEventArgs.ObjetMetiers.Contains(objetToShow))
                    {
                        objetToShow = objetToShow.Parent;
                    }

                    if (objetToShow != null)
                    {
                        this.GoToView(objetToShow);
                    }

                    // Listeners are told about the processed objects only after the view has
                    // moved, and only if the list is not empty.
                    if (this.ObjetMetierRemoved != null && objEventArgs.ObjetMetiers.Count > 0)
                    {
                        this.ObjetMetierRemoved(this, objEventArgs);
                    }

                    if (gotToNewView)
                    {
                        // Gives the spatialisation tab the focus when the view moved to a new
                        // parent.
                        FormUtil.DonneFocusTab(this.mSpatialisationControl);
                        objetToShow = objetAAfficher;
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Recursively processes an object and its subtree, adding every visited object to the
        /// event arguments before deciding whether it is removed or only reset, and returns the
        /// parent to display.
        /// </summary>
        private ObjetMetier performDelete(ObjetMetier objetToDelete, ObjetMetierEventArgs objEventArgs, bool checkCanDelete)
        {
            if (objetToDelete == null)
            {
                return null;
            }

            // The parent is read before removal, since the object is detached from it below.
            var objetAAfficher = objetToDelete.Parent;
            objEventArgs.ObjetMetiers.Add(objetToDelete);

            if (objetToDelete.Fils != null)
            {
                // Children are copied first because the recursive calls can remove entries from
                // this object's Fils while they are being walked.
                var listeFils = new System.Collections.ArrayList();
                listeFils.AddRange(objetToDelete.Fils);
                foreach (ObjetMetier objet2Del in listeFils)
                {
                    performDelete(objet2Del, objEventArgs, true);
                }
            }

            UniteDeParcours unitpParent = objetAAfficher as UniteDeParcours;
            var zhe = objetToDelete as ZHEAvecEpaisseur;
            // A thick zone attached to a unit is kept in that unit's ZHEAvecEpaisseurs rather than
            // in Fils, so it is removed from there and from storage.
            if (zhe != null && unitpParent != null)
            {
                // supprime la zhe de la collection et de la base
                unitpParent.ZHEAvecEpaisseurs.Remove(zhe);
                ModelMetierServices.SupprimerObjetMetier(objetToDelete);
            }
            else if (!checkCanDelete || SpatialisationUtil.CanDelete(objetToDelete))
            {
                // effectue la destruction de l'objet métier
                ModelMetierServices.SupprimerObjetMetier(objetToDelete);
                objetAAfficher.Fils.Remove(objetToDelete);
            }
            else
            {
                // Otherwise the object stays in the model but is unplaced: its treatment for plots
                // and its coordinates are cleared and its dependencies are removed.
                var pu = objetToDelete as ParcelleUnitaire;
                if (pu != null)
                {
                    pu.Traitement = null;
                }

                objetToDelete.X = 0;
                objetToDelete.Y = 0;

                ModelMetierServices.SupprimerDependanceObjet(objetToDelete);
            }

            return objetAAfficher;
        }
        
        /// <summary>
        /// Crée un individu sur une parcelle
        /// </summary>
        /// <param name="parent">Parcelle parent de l'individu</param>
        /// <param name="x">position en x</param>
        /// <param name="y">position en y</param>
        /// <param name="typeAno">Le type d'anomalie (RAS, TraitementInconnu, Mort)</param>
        internal void CreateIndividu(PUIndividuel parent, int x, int y, TypeAnomalie? typeAno)
        {
            // The click position is stored as the last position before any dialog is shown.
            SaisieDao.Instance.MettreAjourLastXLastY(x, y);
            string msg = "Individu créé";
            ObjetMetier newObjetMetier = null;
            // A wrong-treatment click creates no individual; it creates a zone with unknown
            // treatment at the click point instead.
            if (typeAno == TypeAnomalie.IndividuMauvaisTraitement && typeAno != null)
            {
                string description = string.Empty;

                // verif si une anomalie traitement pour id existe déjà
                Anomalie ano = null;
                // If the plot already has a false treatment, its existing anomaly is reused so
                // several zones share one anomaly.
                if (SpatialisationUtil.IsTraitementFaux(parent, false))
                {
                    ano = ModelMetierServices.ChercheAnomalie(parent);
                }

                // Otherwise the user describes a new anomaly; cancelling leaves the description
                // empty but the zone is still created.
                if (ano == null)
                {
                    ano = creerAnomalie(TypeAnomalie.IndividuMauvaisTraitement);
                }

                if (ano != null)
                {
                    description = ano.Description;
                }
                
                msg = "Zhe traitement inconnue créée";

                // on crée une generique zhe 
                ZoneHorsExperimentation zheCreee = SpatialisationCreationObjet.CreateZheTraitementFaux(parent, description, x, y);
                // Only an anomaly that is not yet tied to an object is attached to the new zone; a
                // reused one stays with its first object.
                if (ano != null && ano.ObjetMetier == null)
                {
                    attacheAnomalie(zheCreee, ano);
                }

                newObjetMetier = zheCreee;
            }
            else
            {
                Anomalie ano = null;

                // Only the missing-individual anomaly asks for a description here, and cancelling
                // it aborts before any individual is created.
                if (typeAno != null)
                {
                    if (typeAno == TypeAnomalie.IndividuManquant)
                    {
                        ano = creerAnomalie(typeAno.Value);
                        if (ano == null)
                        {
                            return;
                        }
                    }
                }

                // The individual is created with an empty identifier and placed at the click
                // point, even at zero coordinates.
                Individu indCreer = SpatialisationCreationObjet.CreateInd(parent, "");
                indCreer.X = x;
                indCreer.Y = y;
                newObjetMetier = indCreer;

                if (ano != null)
                {
                    // A missing individual is not linked to the anomaly; the description becomes
                    // its comment and it gets the dead state code.
                    if (ano.TypeAnomalie == TypeAnomalie.IndividuManquant)
                    {
                        indCreer.Commentaire = ano.Description;
                        ModelMetierServices.AffecteCodeEtatMort(indCreer);
                    }
                    else
                    {
                        attacheAnomalie(indCreer, ano);
                    }
                }
            }

            this.ajouteElementSpatialise(newObjetMetier);

            ObjetMetier objetToShow = parent;
            // Builds a message such as "Individu créé en (12, 7)".
            string msgEnd = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} en ({1}, {2})", msg, x, y);
            // The message is shown only when a drawn plot becomes fully placed, which also moves
            // the view up to the plot's parent; otherwise it is discarded and the plot stays
            // shown.
            if (!SpatialisationUtil.IsSansTirage(parent) && SpatialisationUtil.IsSpatialisationComplete(parent))
            {
                msgEnd += ".\n Spatialisation de la parcelle terminée.";
                objetToShow = parent.Parent;
            }
            else
            {
                msgEnd = null;
            }

            this.gereSaisieMesureAndGoToView(newObjetMetier, objetToShow, msgEnd);
        }

        /// <summary>
        /// Attache une anomalie au projet en cours, voir si on le met en autoordre
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ano"></param>
        private static void attacheAnomalie(ObjetMetier obj, Anomalie ano)
        {
            // Finds the dispositif above the object, so the object must have one; the anomaly is
            // linked both to the object and to the dispositif.
            Dispositif dispo = ModelMetierServices.DispositifParent(obj);
            ano.ObjetMetier = obj;
            ano.Dispositif = dispo;
            // The membership test prevents the same anomaly from being listed twice when it is
            // attached again.
            if (!dispo.Anomalies.Contains(ano))
            {
                dispo.Anomalies.Add(ano);
            }
        }

        /// <summary>
        /// Shows a modal dialog for the anomaly description and returns a new anomaly only on OK;
        /// cancel or any exception gives null, which every caller treats as abort.
        /// </summary>
        private static Anomalie creerAnomalie(TypeAnomalie type)
        {
            Anomalie toReturn = null;

            try
            {
                var anoControl = new CreateAnomalieControl(type);

                using (var form = new Talbezo.Adonis.Ihm.NonFullScreenForm("Anomalie", anoControl, true))
                {
                    var res = form.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        toReturn = new Anomalie();
                        toReturn.Description = anoControl.Description;
                        toReturn.TypeAnomalie = type;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and turned into a null result instead of being
                // rethrown.
                MessageBox.Show("Opération incorrecte:\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            return toReturn;
        }

        /// <summary>
        /// Lets the user pick a treatment from the protocols of the object's dispositif; returns
        /// null on cancel or error.
        /// </summary>
        private static Traitement selectTraitement(ObjetMetier obj)
        {
            Traitement toReturn = null;
            try
            {
                var dispo = ModelMetierServices.DispositifParent(obj);
                var trtControl = new ListTraitementControl();

                using (var form = new Talbezo.Adonis.Ihm.NonFullScreenForm("Traitements faux", trtControl, true))
                {
                    // The list is filled before the dialog is shown so that the user can choose at
                    // once.
                    trtControl.RemplirTraitement(dispo.Protocoles);
                    var res = form.ShowDialog();

                    if (res == DialogResult.OK)
                    {
                        toReturn = trtControl.TraitementSelectionne;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Opération incorrecte\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            return toReturn;
        }

        /// <summary>
        /// Check if the saisie of measure is running
        /// </summary>
        /// <value><c>true</c> if [mode attente validation]; otherwise, <c>false</c>.</value>
        public bool ModeAttenteSaisie { get; private set; }

        /// <summary>
        /// View to open after measure entry, kept across the wait and cleared once terminerSaisie
        /// has used it.
        /// </summary>
        private ObjetMetier mObjetAAfficherApresSaisie;

        /// <summary>
        /// Message to show after measure entry; null or empty means no message.
        /// </summary>
        private string mMessageAAfficherApresSaisie;

        /// <summary>
        /// End the spatialization
        /// </summary>
        /// <param name="selected">The selected.</param>
        /// <param name="objetAAfficherApresSaisie">The objet a afficher apres saisie.</param>
        /// <param name="messageAAfficherApresSaisie">The message a afficher apres saisie.</param>
        /// <returns>True is the spatilization is not finished</returns>
        private bool gereSaisieMesureAndGoToView(ObjetMetier selected, ObjetMetier objetAAfficherApresSaisie, string messageAAfficherApresSaisie)
        {
            // Both values are stored before branching because the immediate and the deferred paths
            // both read them in terminerSaisie.
            this.mObjetAAfficherApresSaisie = objetAAfficherApresSaisie;
            this.mMessageAAfficherApresSaisie = messageAAfficherApresSaisie;
            // Thick zones never start measure entry, and without an entry controller the next view
            // opens at once.
            if (this.ControleurSaisie != null && !(selected is ZHEAvecEpaisseur))
            {
                // Makes the object current in the entry controller and gets back the variables
                // that need measures.
                var mesuresVariables = this.ControleurSaisie.ChangeObjetMetierCourant(selected, false);
                ParcelleUnitaire parc = selected as ParcelleUnitaire;

                if (mesuresVariables != null && mesuresVariables.Count > 0)
                {
                    // The tool waits only for objects that are not plots or for plots with a false
                    // treatment; an ordinary treated plot moves on even when it has variables to
                    // enter.
                    if (parc == null
                        ||
                        (Talbezo.Adonis.Services.ProtocoleService.IsTraitementFaux(parc.Traitement)))
                    {
                        this.ModeAttenteSaisie = true;
                        // A red label replaces the current view so spatialisation cannot go on
                        // until the measures are validated.
                        var lbl = new System.Windows.Forms.Label();
                        lbl.ForeColor = System.Drawing.Color.Red;
                        lbl.Text = "Veuillez terminer la saisie des mesures avant de continuer la spatialisation";
                        this.mSpatialisationControl.AfficheVue(lbl);
                        // The handler removes itself when it runs, so one validation resumes the
                        // flow once.
                        this.ControleurSaisie.SaisieValidee += new EventHandler(this.mControleurSaisie_SaisieValidee);
                        FormUtil.DonneFocusTab(this.ControleurSaisie.IhmSaisie);
                        return true;
                    }
                }
            }

            this.terminerSaisie();
            return false;
        }

        private void mControleurSaisie_SaisieValidee(object sender, EventArgs e)
        {
            // Unsubscribed first so that later validations of other objects do not resume
            // spatialisation again.
            this.ControleurSaisie.SaisieValidee -= this.mControleurSaisie_SaisieValidee;
            // A 300 ms Windows Forms timer runs terminerSaisie on the UI thread after the current
            // validation handling returns; the tick disables the timer so it fires only once.
            Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 300;
            timer.Tick += (source, t) =>
                {
                    timer.Enabled = false;
                    this.terminerSaisie();
                };
            timer.Enabled = true;
            
        }

        private void terminerSaisie()
        {
            // Leaves the waiting mode, clears the displayed view and gives the spatialisation tab
            // focus back.
            this.ModeAttenteSaisie = false;
            this.mSpatialisationControl.AfficheVue(null);
            FormUtil.DonneFocusTab(this.mSpatialisationControl);
            // A pending message is shown before navigation, and then cleared so it cannot show
            // twice.
            if (!string.IsNullOrEmpty(this.mMessageAAfficherApresSaisie))
            {
                MessageBox.Show(mMessageAAfficherApresSaisie, "Spatialisation");
            }

            this.mMessageAAfficherApresSaisie = null;
            // GoToView ignores a null target and may show its own completion message after this
            // one.
            this.GoToView(this.mObjetAAfficherApresSaisie);
            this.mObjetAAfficherApresSaisie = null;
        }

        /// <summary>
        /// Termine la spatialisation, supprimer les pu isolées
        /// </summary>
        public void TermineSpatialisation()
        {
            // For each plot with a false treatment, its thick zones are handed over to its bloc
            // and the plot is queued for removal.
            var parcours = new ObjetMetierParcours();
            var puToRemove = new List<ParcelleUnitaire>();
            parcours.ParcoursParcelle += (source, args) =>
                                             {
                                                 ParcelleUnitaire pu = args.ObjetParcouru;

                                                 // cas d'une spatialisation en traitement inconnue sur les PU
                                                 if (SpatialisationUtil.IsTraitementFaux(pu, false))
                                                 {
                                                     // attacher les zhe au bloc / SsB.
                                                     AbstractBloc bloc = pu.AbstractBloc;
                                                     foreach
                                                         (ZHEAvecEpaisseur zhe in
                                                             pu.ZHEAvecEpaisseurs)
                                                     {
                                                         // Each zone is added to the bloc's list and points
                                                         // back to the bloc as its unit.
                                                         bloc.ZHEAvecEpaisseurs.Add(zhe);
                                                         zhe.UniteDeParcours = bloc;
                                                     }

                                                     puToRemove.Add(pu);
                                                 }
                                             };
            // Only the active dispositifs kept by the constructor are processed.
            foreach (var dispo in this.Dispositifs)
            {
                parcours.Parcours(dispo);
            }
            
            // Plots are removed after the walk so that the walked collections do not change while
            // being walked.
            foreach (ParcelleUnitaire pu in puToRemove)
            {
                pu.AbstractBloc.ParcellesUnitaire.Remove(pu);
            }
        }

        /// <summary>
        /// Méthode permettant de créer une zone hors expérimentation
        /// </summary>
        /// <param name="parent">Le parent de la future zhe</param>
        /// <param name="natureZHE">natureZHE zhe a créer</param>
        /// <param name="x">position en x</param>
        /// <param name="y">position en y</param>
        internal void CreateZhe(UniteDeParcours parent, NatureZHE natureZHE, int x, int y)
        {
            // The zone is created at the click point and only announced; no measure entry or
            // navigation follows.
            SaisieDao.Instance.MettreAjourLastXLastY(x, y);
            ZoneHorsExperimentation zheCrea = SpatialisationCreationObjet.CreateZhe(parent, natureZHE, x, y);
            this.ajouteElementSpatialise(zheCrea);
        }

        /// <summary>
        /// Affiche le choix de la nature de la zhe à ajouter
        /// </summary>
        /// <param name="mParent">L'unité de parcours parent de la zhe</param>
        internal void AjouterZhe(UniteDeParcours mParent)
        {
            // Surface plots cannot receive a zone; for them nothing happens and no message is
            // shown.
            if (!(mParent is PUSurfacique))
            {
                // The nature picker replaces the current view and gets this controller and the
                // parent.
                if (ModelMetierDao.Instance.NaturesZhe.Count() > 0)
                {
                    var zheControl = new ZHEControl();
                    zheControl.RemplirNature(this, mParent, ModelMetierDao.Instance.NaturesZhe);
                    this.mSpatialisationControl.AfficheVue(zheControl);
                    return;
                }

                // With no zone nature defined, the user is warned and nothing is created.
                MessageBox.Show(
                    "Aucune nature zhe de défini\n Vous ne pouvez pas créer de ZHE",
                    "Création impossible",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
            }
        }

        #region InitSituationControl
        /// <summary>
        /// Méthode permettant d'initialiser les événements du contrôle situation
        /// </summary>
        /// <param name="situationControl">the situation control of the visualisation tool</param>
        public void InitSituationControl(SituationContole situationControl)
        {
            // Initialisation de l'événement d'ouverture de la spatialisation
            situationControl.OuvreSpatialisation += this.situationControl_OuvreSpatialisation;
            // Kept so that Clear can detach the handler later.
            this.mSituationControl = situationControl;
        }

        /// <summary>
        /// Méthode permettant d'ouvrir la liste de la plateforme (visualisation non modifiable)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void situationControl_OuvreSpatialisation(object sender, EventArgs e)
        {
            // Shows the tree of the active dispositifs in a modal dialog for viewing only.
            var control = new SituationSpatialisation();
            control.RemplirBranche(this.Dispositifs);
            var form = new Talbezo.Adonis.Ihm.NonFullScreenForm("Spatialisation", control, true);
            form.OkButtonVisible = true;
            form.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Create le message de récapitulation pour la spatialization
        /// Il contitent les traitements manquants
        /// tous les disp si sans tirage
        ///       blocs avec leur spatialisation complète
        /// les traitements manquants et erreur saisie
        /// </summary>
        public string RecapSpatialisation()
        {
            // Unlike the other walks, the summary covers every dispositif of the project, not only
            // the active ones.
            var sbRetour = new StringBuilder();

            foreach (Dispositif dispo in ModelMetierDao.Instance.ProjetSaisieCourant.Dispositifs)
            {
                // Without a draw the summary is per dispositif: either all treatments are placed,
                // or the missing ones are listed.
                if (SpatialisationUtil.IsSansTirage(dispo))
                {
                    List<Traitement> trtManquants;
                    List<Traitement> trtSpatialises;
                    SpatialisationUtil.TraitementsDisponibles(dispo, out trtManquants, out trtSpatialises);
                    var msg = "Disp. " + dispo.Nom;
                    if (trtManquants.Count == 0)
                    {
                        sbRetour.AppendLine(msg + ", tous les traitements sont spatialisés.");
                    }
                    else
                    {
                        sbRetour.AppendLine(msg + ", certains traitements ne sont pas spatialisés : ");
                        foreach (Traitement trtMan in trtManquants)
                        {
                            sbRetour.AppendLine(" - " + trtMan.Nom);
                        }
                    }
                }
                else
                {
                    // For drawn layouts the summary is per bloc, with the missing treatments of
                    // the bloc and of all its sub-blocs gathered together.
                    var sbBloc = new StringBuilder();
                    foreach (Bloc bloc in dispo.Blocs)
                    {
                        sbBloc.AppendLine();
                        var listTrtMan = new List<Traitement>();
                        List<Traitement> trtManquants;
                        List<Traitement> trtSpatialises;
                        SpatialisationUtil.TraitementsDisponibles(bloc, out trtManquants, out trtSpatialises);
                        listTrtMan.AddRange(trtManquants);
                        foreach (SousBloc ssBloc in bloc.SousBlocs)
                        {
                            SpatialisationUtil.TraitementsDisponibles(ssBloc, out trtManquants, out trtSpatialises);
                            listTrtMan.AddRange(trtManquants);
                        }

                        // A complete bloc that still lacks treatments is reported as placed, with
                        // the missing ones listed under it.
                        if (SpatialisationUtil.IsSpatialisationComplete(bloc) && listTrtMan.Count > 0)
                        {
                            sbBloc.AppendLine(" - Bloc " + bloc.Numero + " : spatialisé");
                            foreach (Traitement trtM in listTrtMan)
                            {
                                sbBloc.AppendLine("   - " + trtM.Nom + " manquant.");
                            }
                        }
                        else
                        {
                            // Otherwise the bloc is walked and each problem is written under the
                            // bloc's heading.
                            var recapParcoursBloc = new StringBuilder();
                            var parcours = new ObjetMetierParcours();
                            parcours.ParcoursParcelle +=
                                (source, args) =>
                                    {
                                        ParcelleUnitaire pu = args.ObjetParcouru;
                                        bool puIsInAno = false;
                                        // Plots tied to an anomaly of the dispositif are not
                                        // reported, and neither are plots without a treatment.
                                        foreach (Anomalie ano in dispo.Anomalies)
                                        {
                                            if (ano.ObjetMetier == pu)
                                            {
                                                puIsInAno = true;
                                                break;
                                            }
                                        }

                                        if (!puIsInAno && pu.Traitement != null)
                                        {
                                            if (pu is PUSurfacique)
                                            {
                                                // A surface plot unless both coordinates are
                                                // positive is reported as having none, and its other
                                                // checks are skipped.
                                                if (pu.X <= 0 || pu.Y <= 0)
                                                {
                                                    recapParcoursBloc.AppendLine("   - Pu " + pu.Traitement.Nom + " sans coordonnées.");
                                                    return;
                                                }
                                            }

                                            if (pu is PUIndividuel)
                                            {
                                                PUIndividuel puInd = pu as PUIndividuel;
                                                // Remaining individuals are the declared count minus
                                                // the count from NbPuZheInconnuSaisie; with 10 and 3
                                                // the line says 7 are missing, with 10 and 10
                                                // nothing is written, and with 0 and 0 the plot is
                                                // reported as having no individuals.
                                                int nbPuZhe = SpatialisationUtil.NbPuZheInconnuSaisie(puInd);
                                                int nbIndRestant = puInd.NbIndividus - nbPuZhe;

                                                if (nbIndRestant > 0)
                                                {
                                                    recapParcoursBloc.AppendLine("   - Pu(" + pu.Traitement.Nom + ") avec " + nbIndRestant + " individus manquants.");
                                                }
                                                else if (nbPuZhe <= 0)
                                                {
                                                    recapParcoursBloc.AppendLine("   - Pu(" + pu.Traitement.Nom + ") sans individus.");
                                                }
                                            }
                                        }
                                    };
                            parcours.ParcoursIndividu +=
                                (source, args) =>
                                {
                                    Individu ind = args.ObjetParcouru;
                                    // Any individual unless both coordinates are positive is
                                    // reported by its number.
                                    if (ind.X <= 0 || ind.Y <= 0)
                                    {
                                        recapParcoursBloc.AppendLine("   - Ind. " + ind.Numero + " sans coordonnées.");
                                    }
                                };

                            parcours.Parcours(bloc);

                            foreach (Traitement trtM in listTrtMan)
                            {
                                recapParcoursBloc.AppendLine("   - " + trtM.Nom + " non spatialisé.");
                            }

                            // The bloc heading appears only when at least one problem line was
                            // collected.
                            if (recapParcoursBloc.Length > 0)
                            {
                                sbBloc.AppendLine(" - Bloc " + bloc.Numero + " : ");
                                sbBloc.Append(recapParcoursBloc);
                            }
                        }
                    }

                    sbRetour.Append("Disp. " + dispo.Nom + " : ");
                    // Trim ignores the blank lines added for each bloc, so a dispositif with no
                    // problem line is reported as placed.
                    if (sbBloc.ToString().Trim().Length > 0)
                    {
                        sbRetour.Append(sbBloc.ToString());
                    }
                    else
                    {
                        sbRetour.Append("spatialisé.");
                    }
                }

                // A blank line separates the dispositifs.
                sbRetour.AppendLine();
            }

            return sbRetour.ToString();
        }

        /// <summary>
        /// Clear this instance.
        /// </summary>
        public void Clear()
        {
            //// Désénregistrement des évenements
            if (this.mSituationControl != null)
            {
                // Removing a handler that is not subscribed has no effect, so both removals run
                // whether or not the subscriptions happened.
                this.mSituationControl.OuvreSpatialisation -= this.situationControl_OuvreSpatialisation;
            }

            if (this.ControleurSaisie != null)
            {
                this.ControleurSaisie.SaisieValidee -= this.mControleurSaisie_SaisieValidee;
            }
        }

        /// <summary>
        /// Reconfigures the breadcrumb, then redraws it for the current object if there is one.
        /// </summary>
        public void ConfigureFilAriane()
        {
            mFilArianeHelper.ConfigureFilAriane();
            if (ObjetCourant != null)
            {
                MettreAjourFilAriane(ObjetCourant);
            }
        }

        internal void MettreAjourFilAriane(ObjetMetier objetMetier)
        {
            // The control is emptied before the helper refills it, so each update replaces the
            // breadcrumb instead of adding to it.
            mSpatialisationControl.FilArianeControl.Clear();
            mFilArianeHelper.MettreAjourFilAriane(objetMetier, mSpatialisationControl.FilArianeControl);
        }
    }
}
