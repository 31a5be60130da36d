using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Ihm.Graph;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.SuiviSaisie;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Saisie
{
    public class ControleurSaisie : AbstractRFidCodebarreControleur
    {
        private SaisieTerrainControl mIhmSaisie;
        private ObjetMetier mObjetMetierCourant;
        private ControleurCheminement mControleurCheminement;
        private readonly FilArianeHelper mFilArianeHelper;
        private readonly ControleurPosition mControleurPosition;
        public event EventHandler SaisieValidee;
        private bool mSaisieGraphiqueEnCours;

        public ControleurSaisie()
        {
            mFilArianeHelper = new FilArianeHelper();
            mControleurPosition = new ControleurPosition();
        }

        /// <summary>
        /// True si la navigation s'effectue par les flèches directionnelles.
        /// </summary>
        public bool CheminementLibre
        {
            get { return mControleurCheminement == null || mControleurCheminement.CheminementLibre; }
        }

        /// <summary>
        /// Contrôle de l'IHM de saisie qu'il contrôle.
        /// </summary>
        public SaisieTerrainControl IhmSaisie
        {
            get { return mIhmSaisie; }
        }

        /// <summary>
        /// Retourne le type d'unité de parcours sur lequel travaille le controleur. Individu en l'absence de cheminement.
        /// </summary>
        public TypeUniteParcours CheminementTypeUniteParcours
        {
            get
            {
                if (mControleurCheminement != null)
                {
                    return mControleurCheminement.CheminementTypeUniteParcours;
                }
                return TypeUniteParcours.Individu;
            }
        }

        /// <summary>
        /// Gestion de la navigation au sein du suivi de saisie.
        /// </summary>
        public ControleurCheminement ControleurCheminement
        {
            get
            {
                return mControleurCheminement;
            }
        }

        /// <summary>
        /// Gère la navigation du cheminement par les lignes/colonnes.
        /// </summary>
        public ControleurPosition ControleurPosition
        {
            get
            {
                return mControleurPosition;
            }
        }

        /// <summary>
        /// Configuration du fil d'Ariane
        /// </summary>
        public ParametrageFilAriane FilArianeConfig
        {
            get { return mFilArianeHelper.FilArianeConfig; }
        }

        /// <summary>
        /// L'objet métier courant.
        /// </summary>
        public ObjetMetier ObjetMetierCourant
        {
            get { return mObjetMetierCourant; }
        }

        /// <summary>
        /// L'objet métier de type feuille courant ou l'ottet métier courant pour le calcul de la position.
        /// </summary>
        internal ObjetMetier ObjetFeuilleCourant
        {
            get { return mControleurPosition.ObjetFeuilleCourant; }
        }

        /// <summary>
        /// Interface utilisateur RFID.
        /// </summary>
        protected override IRfidCodebarreIhm Ihm
        {
            get { return mIhmSaisie; }
        }

        /// <summary>
        /// Force la mise à jours de l'ihm de saisie avant la sauvegarde.
        /// </summary>
        public void MettreAjourAvantSauvegarde()
        {
            if (mControleurCheminement != null)
            {
                mControleurCheminement.MettreAjourAvantSauvegarde();
            }
        }
        /// <summary>
        /// A partir de la liste des variableTest et de la liste des meta saisie
        /// on dédéduit les types d'unité de parcours actif pour configurer les contrôles
        /// de navigation
        /// </summary>
        public void CalculeTypeUnitesParcoursAvecVariablesMetadonneesASaisir()
        {
            var variablesActive = SaisieDao.Instance.Variables.Where(variable => variable.Active);
            var metaActive = ModelMetierDao.Instance.ProjetSaisieCourant.MetadonneesASaisir.Where(meta => meta.Active);

            TypeUnitesParcoursAvecMetadonneesASaisir = new List<TypeUniteParcours>();
            TypeUnitesParcoursAvecVariables = new List<TypeUniteParcours>();

            foreach (var typeUniteParcours in UniteParcoursServices.UniteParcoursDisponibles)
            {
                if (variablesActive.FirstOrDefault(v => v.UniteParcoursType == typeUniteParcours) != null)
                {
                    TypeUnitesParcoursAvecVariables.Add(typeUniteParcours);

                }
                if (metaActive.FirstOrDefault(meta => meta.TypeUniteParcours == typeUniteParcours) != null)
                {
                    TypeUnitesParcoursAvecMetadonneesASaisir.Add(typeUniteParcours);
                }
            }

            // mode PU Surfacique : l'individu PU n'est pas pris en compte comme parcouru par les variables mais il l'est pour les metadonnées à saisir
            if (!ModelMetierDao.Instance.ModePuSurfacique && !TypeUnitesParcoursAvecVariables.Contains(TypeUniteParcours.Individu))
            {
                TypeUnitesParcoursAvecVariables.Add(TypeUniteParcours.Individu);
            }
            else if (ModelMetierDao.Instance.ModePuSurfacique && TypeUnitesParcoursAvecVariables.Contains(TypeUniteParcours.Individu))
            {
                TypeUnitesParcoursAvecVariables.Remove(TypeUniteParcours.Individu);
            }

            // mode PU Surfacique : l'individu PU n'est pas pris en compte comme parcouru par les variables mais il l'est pour les metadonnées à saisir
            if (ModelMetierDao.Instance.ModePuSurfacique && TypeUnitesParcoursAvecMetadonneesASaisir.Contains(TypeUniteParcours.Individu))
            {
                TypeUnitesParcoursAvecMetadonneesASaisir.Remove(TypeUniteParcours.Individu);
            }
            mIhmSaisie.BarreOutilControl.UpdateTypeCheminement();
        }

        public void ConfigureFilAriane()
        {
            mFilArianeHelper.ConfigureFilAriane();
            if (ObjetFeuilleCourant != null)
            {
                mIhmSaisie.MettreAjourFilAriane(ObjetFeuilleCourant);
            }
        }

        public void DemarreSaisie(SaisieTerrainControl ihmSaisie, bool modeSpatialisation)
        {
            mObjetMetierCourant = null;
            mIhmSaisie = ihmSaisie;

            // Calcul les objets parcourus et le mode mode Surfacique
            CalculeTypeUnitesParcoursAvecVariablesMetadonneesASaisir();

            mControleurCheminement = new ControleurCheminement(
                mIhmSaisie.BarreOutilControl.BtnCheminement, TypeUnitesParcoursAvecVariables,
                TypeUnitesParcoursAvecMetadonneesASaisir, modeSpatialisation);

            mIhmSaisie.Init(this, mFilArianeHelper);
            mIhmSaisie.BarreOutilControl.Init(this, mControleurCheminement, modeSpatialisation);

            if (!modeSpatialisation)
            {
                mControleurCheminement.CheminementChange += mControleurCheminement_CheminementChange;
            }
            ControleurTestVariable.Instance.TestsChanged += Instance_TestsChanged;
            ControleurVariable.Instance.VariableChanged += Instance_VariableChanged;

            IEnumerable<ObjetMetier> existants = SaisieDao.Instance.ObjetMetierSaisies();
            if (existants != null)
            {
                existants = existants.Where(obj => obj.Fils == null || obj.Fils.Count == 0);

                GraphControleur.Instance.InitialiseObjetsDejaParcourus(existants);
            }

            if (!modeSpatialisation)
            {
                var derniereMesure = SaisieDao.Instance.DerniereMesureIndividuPuSurfacique();
                if (derniereMesure != null)
                {
                    mIhmSaisie.ChoisirPosition(derniereMesure.ObjetMetier.X, derniereMesure.ObjetMetier.Y);
                }
                else
                {
                    // rechercher le premier individu PU surfacique saisi sur le premier dispositif
                    ObjetMetier premierIndPuSurfacique = null;
                    if (ModelMetierDao.Instance.Dispositifs.Count() > 0)
                    {
                        var parcours = new ObjetMetierParcours {Declenchement = ParcoursTypeDeclenchement.Debut, ParcoursParent = false};
                        if (ModelMetierDao.Instance.ModePuSurfacique)
                        {
                            parcours.ParcoursParcelle += (source, e) =>
                                {
                                    premierIndPuSurfacique = e.ObjetParcouru;
                                    parcours.StopParcours = true;
                                };
                        }
                        else
                        {
                            parcours.ParcoursIndividu += (source, e) =>
                                {
                                    premierIndPuSurfacique = e.ObjetParcouru;
                                    parcours.StopParcours = true;
                                };
                        }
                        parcours.Parcours(ModelMetierDao.Instance.Dispositifs.First());
                    }

                    if (premierIndPuSurfacique != null)
                    {
                        mIhmSaisie.ChoisirPosition(premierIndPuSurfacique.X, premierIndPuSurfacique.Y);
                    }
                    else
                    {
                        mIhmSaisie.ChoisirPosition(1, 1);
                    }
                }
            }

            GraphControleur.Instance.SaisirObjetMetier += Instance_SaisirObjetMetier;

            // Si on met tout le temps le Graph, c'est que la navigation est libre.
            // Init affiche le premier objet à saisir de début de cheminement ignore le graphe.
            // On peut aussi provoquer un click sur le premier objet, mais il est dans faitProgramme=false donc rejeté     
            ihmSaisie.BeginInvoke(new Action(() =>
                {
                    ValideObjetSuivant(true, false);
                    mIhmSaisie.DemarrageTermine();
                }));
        }

        private void Instance_SaisirObjetMetier(object sender, GraphControleur.SaisirObjetMetierEventArgs e)
        {
            if (e.ObjetMetier != null && EstDansLeCheminement(e.ObjetMetier))
            {
                var mesures = ChangeObjetMetierCourant(e.ObjetMetier, false);
                if (mesures != null && mesures.Count > 0)
                {
                    mSaisieGraphiqueEnCours = true;
                    FormUtil.DonneFocusTab(mIhmSaisie);
                }
            }
            else if (e.ObjetMetier != null && e.ObjetMetier.TypeUnite != null)
            {
                MessageBox.Show("L'" + e.ObjetMetier.TypeUnite + " (" + e.ObjetMetier.X + "," + e.ObjetMetier.Y + ")n'est pas dans le cheminement.\n" +
                    " Saisie impossible");
            }
        }

        void Instance_VariableChanged(object sender, VariableTestChangeEventArgs<Variable> evt)
        {
            if (!mIhmSaisie.AttenteSaisieXY && ObjetMetierCourant != null && evt.VariableTest != null)
            {
                if (evt.VariableTest.UniteParcoursType == ObjetMetierCourant.TypeUnite && ObjetMetierCourant.TypeUnite != null)
                {
                    VariableChanged(evt.VariableTest, evt.Modification);
                }
            }
        }

        private void Instance_TestsChanged(object sender, VariableTestChangeEventArgs<Test> evt)
        {
            if (evt.Modification != TypeGestionVariableTest.Reset)
                // on ne rafraichit pas la liste à l'initialisation de la vue
            {
                VariableChanged(null, TypeGestionVariableTest.Reset);
            }
        }

        /// <summary>
        /// Méthode factorisant le rafraichissement provoqué par le changement d'un test ou d'une variable.
        /// </summary>
        /// <param name="changedVariable">La variable qui a changé.</param>
        /// <param name="typeGestionVariable">Comment cette variable a changé.</param>
        private void VariableChanged(Variable changedVariable, TypeGestionVariableTest typeGestionVariable)
        {
            if (ObjetMetierCourant == null)
            {
                return;
            }

            bool active = false;
            IList<MesureVariable> nouveauxEditeurs = null;
            List<MesureVariable> editeursActifs = null;
            Variable variableContainer = null;

            if (changedVariable != null)
            {
                if (typeGestionVariable == TypeGestionVariableTest.Ajout || typeGestionVariable == TypeGestionVariableTest.Modification)
                {
                    // si ajout la nouvelle variable est supposé active
                    active = changedVariable.Active;
                }

                if (active)
                {
                    nouveauxEditeurs = ControleurMesureVariableList.CreerMesureVariableFromVariable(ObjetMetierCourant, new[] { changedVariable });

                    if (nouveauxEditeurs == null || nouveauxEditeurs.Count == 0)
                    {
                        // Pas d'éditeur trouvé pour cette variable pour l'objet metier courant
                        return;
                    }

                    // Recherche de l'éditeur qui contiendra la variable
                    foreach (var variable in SaisieDao.Instance.Variables)
                    {
                        if (variable == changedVariable)
                        {
                            // On est arrivé à la variable modifiée. Elle même ne peut être son propre container.
                            break;
                        }

                        if (variable.UniteParcoursType == ObjetMetierCourant.TypeUnite && ObjetMetierCourant.TypeUnite != null)
                        {
                            // On a trouvé une variable avec même type d'unité de parcours, on garde la dernière rencontrée
                            variableContainer = variable;
                        }
                    }

                    IList<MesureVariable> editeursLoadedFromVariable = SaisieDao.Instance.ChercheMesuresPrechargees(mObjetMetierCourant);

                    if (editeursLoadedFromVariable != null)
                    {
                        // Prend les éditeurs concernant la variable changée
                        editeursActifs = new List<MesureVariable>(editeursLoadedFromVariable.Where(mesure => mesure.Variable == changedVariable));
                    }
                }
            }

            mIhmSaisie.RafraichirVariables(nouveauxEditeurs, editeursActifs, variableContainer, changedVariable);
        }

        public bool TermineSaisie()
        {
            if (SuiviSaisieManager.Instance.Enable)
            {
                SuiviSaisieManager.Instance.EndSaisie();
            }

            if (TypeUnitesParcoursAvecVariables == null)
            {
                return true;
            }

            // On crée au besoin les objets mesure pour marquer la caractère manquant des mesures.
            foreach (var disp in ModelMetierDao.Instance.Dispositifs)
            {
                AffecteDonneesManquantes(disp);
            }

            return true;
        }

        /// <summary>
        /// Pour les objet métier parcourus per la saisie qui n'ont pas les mesures correspondantes en base donne l'état manquant.
        /// </summary>
        /// <param name="objetMetier">l'objet métier pour lequel on vérifie s'il est nécessaire de créer des mesures</param>
        private void AffecteDonneesManquantes(ObjetMetier objetMetier)
        {
            if (objetMetier.TypeUnite == null)
            {
                // Dispositif
                return;
            }

            if (TypeUnitesParcoursAvecVariables.Contains(objetMetier.TypeUnite.Value) && mControleurCheminement.EstDansLeCheminement(objetMetier))
            {
                var variables = SaisieDao.Instance.GetMesureVariable(objetMetier);

                if (variables == null || variables.Count() == 0)
                {
                    // L'objet n'a pas de mesures associées pour le cheminement courant et les variables actives, on en créé alors
                    var mesureVariables = CreerMesureVariable(objetMetier);
                    if (mesureVariables != null)
                    {
                        foreach (var mesureVariable in mesureVariables)
                        {
                            mesureVariable.CodeEtat = GestionCodeEtat.CodeEtatDonneesManquantes;
                            if (!SaisieDao.Instance.DansSessionCourante(mesureVariable))
                            {
                                SaisieDao.Instance.AttacheMesureVariable(mesureVariable);
                            }
                        }
                    }
                }
            }
            if (objetMetier.Fils != null)
            {
                foreach (ObjetMetier fils in objetMetier.Fils)
                {
                    AffecteDonneesManquantes(fils);
                }
            }
        }

        private void mControleurCheminement_CheminementChange(object sender, EventArgs e)
        {
            if (mIhmSaisie.AttenteSaisieXY)
            {
                ValideObjetSuivant(true, false);
            }
            else
            {
                mIhmSaisie.CheminementChange(CheminementLibre);
            }
            if (!CheminementLibre && mControleurCheminement != null && ObjetFeuilleCourant != null)
            {
                mControleurCheminement.ChangePositionCheminement(ObjetFeuilleCourant);
            }
        }

        /// <summary>
        /// Appelée après une edition de donnée pour passer en mode safe. Perte de saisie XY. Pas de changement d'état indicé avant rfid lu.
        /// </summary>
        public void SafeMode()
        {
            mControleurCheminement.SafeMode();
            changeObjetFeuilleCourant(null);
            mObjetMetierCourant = null;
            // On sort du mode attente lorque l'utilisateur a saisi les variables.
            mIhmSaisie.ModeAttenteCoordonnee(false);
        }

        /// <summary>
        /// Fait un deep copy pour afficher la direction sur la tablette.
        /// </summary>
        private void changeObjetFeuilleCourant(ObjetMetier feuille)
        {
            if (feuille != ObjetFeuilleCourant)
            {
                var changementDeDirection = mControleurPosition.ChangeObjetFeuilleCourant(feuille);

                mIhmSaisie.AfficheChangementDeDirection(changementDeDirection);
            }
        }
        /// <summary>
        /// Affiche la position de SaisieXY pour les individus d'une unité.
        /// </summary>
        public void ChangeSaisieXYCourant(int x, int y)
        {
            if (mIhmSaisie != null && x > 0 && y > 0)
            {
                mIhmSaisie.ChangeSaisieXYCourant(x, y);
            }
        }

        /// <summary>
        /// Affiche les variables pour l'objet métier passé en paramètre. Si l'objet est ObjetMetierFictif, on garde l'existant. -> fonctionnement en mode search
        /// </summary>
        public IList<MesureVariable> ChangeObjetMetierCourant(ObjetMetier nouvelleSelection, bool afficheSiPasDeVariable)
        {
            IList<MesureVariable> mVList = null;

            if (nouvelleSelection != mObjetMetierCourant)
            {
                // nouvelle position si on teste pas il y a des comparaisons de deep copy
                if (nouvelleSelection != null && nouvelleSelection.Fils == null)
                {
                    changeObjetFeuilleCourant(nouvelleSelection);
                    GraphControleur.Instance.ChangeIndividuPUCourant(ObjetFeuilleCourant);
                }

                // s'il y a des variables on met à jour le panel et on contrôle les zoom avant
                mObjetMetierCourant = nouvelleSelection;
                IList<MesureVariable> mesuresPrechargees = null;
                if (mObjetMetierCourant != null)
                {
                    // mise à jour du cheminement
                    mControleurCheminement.CheminementTypeUniteParcours = ModelMetierServices.CalculeUniteParcours(mObjetMetierCourant);
                    mVList = CreerMesureVariable(nouvelleSelection);

                    mesuresPrechargees = SaisieDao.Instance.ChercheMesuresPrechargees(mObjetMetierCourant);
                }
                if (afficheSiPasDeVariable || (mVList != null && mVList.Count > 0))
                {
                    mIhmSaisie.AfficheObjetMetier(nouvelleSelection, mVList, mesuresPrechargees);
                }
                else
                {
                    SaisieDao.Instance.EnleveObjetRestantASaisir(mObjetMetierCourant);
                }
            }
            return mVList;
        }

        private static IList<MesureVariable> CreerMesureVariable(ObjetMetier objetMetier)
        {
            if (objetMetier == null)
            {
                return null;
            }
            return ControleurMesureVariableList.CreerMesureVariableFromVariable(objetMetier, SaisieDao.Instance.Variables);
        }

        /// <summary>
        /// Test si un objet métier est dans le cheminement 
        /// </summary>
        internal bool EstDansLeCheminement(ObjetMetier individuPuSurfacique)
        {
            return mControleurCheminement.EstDansLeCheminement(individuPuSurfacique);
        }

        /// <summary>
        /// Permet de sortir du mode saisie. C'est un des points d'entrée du programme.
        /// </summary>
        internal void ValideObjetSuivant(bool modeSuivant, bool hasChanged)
        {
            if (SaisieValidee != null)
            {
                SaisieValidee.Invoke(this, EventArgs.Empty);
            }
            if (SuiviSaisieManager.Instance.Enable)
            {
                if (hasChanged)
                {
                    SuiviSaisieManager.Instance.RegisterMesureVariables(ObjetMetierCourant, SaisieDao.Instance.GetMesureVariable(ObjetMetierCourant));
                }
            }

            if (CheminementLibre && mControleurCheminement != null && ObjetFeuilleCourant != null)
            {
                // met à jour la position pour le filAriane
                mControleurCheminement.ChangePositionCheminement(ObjetFeuilleCourant);
            }


            if (TraitePrecedentSuivant(modeSuivant))
            {
                // navigation dans variables                
                mIhmSaisie.ModeSaisie();
            }
            else if (modeSuivant)
            {
                mIhmSaisie.ModeAttenteCoordonnee(true);
                if (mSaisieGraphiqueEnCours && SaisieDao.Instance.NombreObjetsMetierRestantASaisir > 0)
                {
                    FormUtil.DonneFocusTab(GraphControleur.Instance.GraphControl);
                }
            }
            else
            {
                MessageBox.Show("Vous êtes sur le premier objet du cheminement");
                mIhmSaisie.AfficheMessage("Vous êtes sur le premier objet du cheminement", true);
            }
            mSaisieGraphiqueEnCours = false;
        }

        private bool TraitePrecedentSuivant(bool modeSuivant)
        {
            IList<MesureVariable> vList = null;

            ObjetMetier precObj = null;
            ObjetMetier courant = mObjetMetierCourant;

            while ((vList == null || vList.Count == 0) && (precObj != courant || precObj == null))
            {
                precObj = courant;

                courant = mControleurCheminement.ObjetMetierSuivant(modeSuivant);
                if (courant != null)
                {
                    // test si variable sinon traite demande suivant
                    vList = ChangeObjetMetierCourant(courant, false);
                }
                if (precObj == courant)
                {
                    break;
                }
            }
            return (vList != null && vList.Count > 0) || (courant == precObj && courant != null);
        }

        /// <summary>
        /// Réinitialise les informations du controleur (fin de saisie).
        /// </summary>
        public void Clear()
        {
            if (mControleurCheminement != null)
            {
                mControleurCheminement.CheminementChange -= mControleurCheminement_CheminementChange;
            }
            ControleurTestVariable.Instance.TestsChanged -= Instance_TestsChanged;
            ControleurVariable.Instance.VariableChanged -= Instance_VariableChanged;

            if (mControleurCheminement != null)
            {
                mControleurCheminement.Clear();
            }

            GraphControleur.Instance.SaisirObjetMetier -= Instance_SaisirObjetMetier;
        }
    }
}
