/*
 * Runs a field check of experimental layouts (Dispositif). DemarreControle keeps the Dispositif
 * objects in ControleEnCours state, wires the path controller and the UI, and marks
 * already-entered leaf objects on the graph. It then picks the first object to check, either from
 * the path or by walking the first Dispositif up to the first Individu or ParcelleUnitaire. Users
 * move between objects by barcode or by next/previous. Each check compares the observed treatment
 * with the one on the parent ParcelleUnitaire and records either a "Controlé" measure or an
 * anomaly on the parent Dispositif. TermineControle looks for objects without measures, can record
 * non-control anomalies for them, clears session measures and moves every Dispositif to
 * ControleAValider. DemarreControle must run before the other instance members, because they use
 * the position controller, path controller and UI it creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;

using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.Ihm.Graph;
using Talbezo.Adonis.Saisie;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Spatialisation;

namespace Talbezo.Adonis.ControleDispositif
{
    /// <summary>
    /// Supplies the base class with its Ihm through the override at the end, which returns the
    /// control passed to DemarreControle.
    /// </summary>
    public sealed class ControleurDispositif : AbstractRFidCodebarreControleur
    {
        #region Attributs
        /// <summary>
        /// Ihm du contrôle dispositif
        /// </summary>
        private ControleDispositifControl mControleIhm;

        /// <summary>
        /// Liste des dispositifs en contrôle
        /// </summary>
        public IList<Dispositif> Dispositifs
        {
            // Rebuilt on each DemarreControle call from the current project's Dispositif list.
            get;
            private set;
        }

        /// <summary>
        /// Controleur du cheminement
        /// </summary>
        private ControleurCheminement mControleurCheminement;
        /// <summary>
        /// Controleur de la position de l'objet métier courant
        /// </summary>
        private ControleurPosition mControleurPosition;

        /// <summary>
        /// Controleur de la position de l'objet métier courant
        /// </summary>
        public ControleurPosition ControleurPosition
        {
            // Null until DemarreControle has created it.
            get { return mControleurPosition; }
        }
        #endregion

        #region Accesseur

        /// <summary>
        /// Accesseur de l'objet métier courant
        /// </summary>
        private ObjetMetier ObjetFeuilleCourant
        {
            // Reading this before DemarreControle throws, because mControleurPosition is still
            // null.
            get { return mControleurPosition.ObjetFeuilleCourant; }
        }

        /// <summary>
        /// Accesseur du mode cheminement
        /// </summary>
        internal bool CheminementLibre
        {
            // True when no path controller exists yet, so a control that has not started counts as
            // free movement.
            get { return mControleurCheminement == null || mControleurCheminement.CheminementLibre; }
        }

        /// <summary>
        /// Accesseur du controleur de cheminement
        /// </summary>
        internal ControleurCheminement ControleurCheminement
        {
            get { return mControleurCheminement; }
        }
        #endregion
        #region Méthodes

        /// <summary>
        /// Demarre le contrôle des dispositifs
        /// </summary>
        /// <param name="controlIhm"></param>
        public void DemarreControle(ControleDispositifControl controlIhm)
        {
            //Chargement du dispositif
            Cursor.Current = Cursors.WaitCursor;
            // A new position controller on each start, so any earlier current object is forgotten.
            mControleurPosition = new ControleurPosition();
            ProjetDeSaisie projet = ModelMetierDao.Instance.ProjetSaisieCourant;
            Dispositifs = new List<Dispositif>();
            foreach (Dispositif dispositif in projet.Dispositifs)
            {
                // Only Dispositif objects already in ControleEnCours state are kept; the other
                // ones in the project are ignored.
                if (dispositif.Etat == EtatDispositif.ControleEnCours)
                    Dispositifs.Add(dispositif);
            }
            mControleIhm = controlIhm;
            // The casts on null only pick the constructor overload; both unit-type lists are
            // passed as null, with false as the last flag.
            mControleurCheminement = new ControleurCheminement(mControleIhm.BarreOutilControl.BtnCheminement, (IList<TypeUniteParcours>)null, (IList<TypeUniteParcours>)null, false);
            // Each path change makes the UI re-evaluate which of its controls are available.
            mControleurCheminement.CheminementChange += delegate { controlIhm.ChangeDisponibiliteIHM(); };
            // The UI is initialised after the path controller exists, because the toolbar Init
            // receives that controller.
            mControleIhm.Init(this);
            mControleIhm.BarreOutilControl.Init(this, mControleurCheminement, false);
            //Initialise les objets 
            IEnumerable<ObjetMetier> objetMetierInitiaux = SaisieDao.Instance.ObjetMetierSaisies();
            if (objetMetierInitiaux != null)
            {
                // Keeps only objects with a null or empty Fils, so only leaf objects are marked as
                // already visited on the graph.
                objetMetierInitiaux = objetMetierInitiaux.Where(obj => obj.Fils == null || obj.Fils.Count == 0);
                GraphControleur.Instance.InitialiseObjetsDejaParcourus(objetMetierInitiaux);
            }
            //Cherche premier individu courant
            ObjetMetier premierObjetMetier = null;
            // In free movement no first object is requested from the path.
            if (!CheminementLibre)
            {
                // The argument true asks for the object in the forward direction, as
                // ControleSuivant(true) does.
                premierObjetMetier = mControleurCheminement.ObjetMetierSuivant(true);
            }

            if (premierObjetMetier != null)
                ChangeObjetMetierCourant(premierObjetMetier);
            else
            {
                ObjetMetier premierIndPuSurfacique = null;
                //Rechreche du premier individu saisi ou pu surfacique saisi
                if (ModelMetierDao.Instance.Dispositifs.Count() > 0)
                {
                    // Fallback when the path gives nothing: walk from the start (Debut) without
                    // visiting parents, and stop at the first object reported.
                    ObjetMetierParcours recherchePremierIndividu = new ObjetMetierParcours();
                    recherchePremierIndividu.Declenchement = ParcoursTypeDeclenchement.Debut;
                    recherchePremierIndividu.ParcoursParent = false;
                    // ModePuSurfacique decides whether the walk reports ParcelleUnitaire or
                    // Individu objects; each handler keeps the first one and sets StopParcours to
                    // end the walk.
                    if (ModelMetierDao.Instance.ModePuSurfacique)
                    {
                        recherchePremierIndividu.ParcoursParcelle += delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> e)
                        {
                            // Writes the captured local, which is read once Parcours returns.
                            premierIndPuSurfacique = e.ObjetParcouru;
                            recherchePremierIndividu.StopParcours = true;
                        };
                    }
                    else
                    {
                        recherchePremierIndividu.ParcoursIndividu += delegate(object source, ParcoursUniteParcoursEventArgs<Individu> e)
                        {
                            premierIndPuSurfacique = e.ObjetParcouru;
                            recherchePremierIndividu.StopParcours = true;
                        };
                    }
                    // Only the first Dispositif held by ModelMetierDao is walked, not the filtered
                    // Dispositifs list.
                    recherchePremierIndividu.Parcours(ModelMetierDao.Instance.Dispositifs.First());
                }
                // If the walk found nothing, no current object is set and the UI opens with no
                // object selected.
                if (premierIndPuSurfacique != null)
                    ChangeObjetMetierCourant(premierIndPuSurfacique);

            }
            // Gives the control keyboard focus so barcode input goes to it right away.
            mControleIhm.Focus();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Recherche si une anomalie est associée à l'objetMetier
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <returns></returns>
        internal static Anomalie ChercheAnomalie(ObjetMetier objetMetier)
        {
            // The anomalies live on the parent Dispositif, so an object without one has no
            // anomaly.
            Dispositif dispositif = ModelMetierServices.DispositifParent(objetMetier);

            if (dispositif != null)
            {
                //l'anomalie est uniquement associé à l'objet (autre objet avec traitement constate?)
                return dispositif.Anomalies.FirstOrDefault(ano => ano.ObjetMetier == objetMetier);
            }
            // Also reached when the Dispositif has no anomaly for this exact object reference,
            // through FirstOrDefault above.
            return null;
        }

        /// <summary>
        /// Appeler avant la sauvegarde du contrôle (enregistrement position, ...)
        /// </summary>
        public void MettreAjourAvantSauvegarde()
        {
            // Does nothing when DemarreControle has not yet created the path controller.
            if (mControleurCheminement != null)
            {
                mControleurCheminement.MettreAjourAvantSauvegarde();
            }
        }

        /// <summary>
        /// Termine le contrôle d'un dispositif
        /// </summary>
        /// <returns></returns>
        public bool TermineControle()
        {
            // Collects every leaf object that has no MesureVariable. Objects confirmed as checked
            // carry at least the "Controlé" measure added by enregistrerControle.
            List<ObjetMetier> objetsNonSaisie = new List<ObjetMetier>();
            ObjetMetierParcours parcoursVerifieSaisieVide = new ObjetMetierParcours();
            // Shared handler: the visited object arrives as source, and both typed events below
            // forward to it.
            EventHandler parcoursMethode = delegate(object source, EventArgs args)
           {
               ObjetMetier objetMetier = source as ObjetMetier;
               IEnumerable<MesureVariable> listeMesure = SaisieDao.Instance.GetMesureVariable(objetMetier);

               // A null result and an empty sequence both count as not entered.
               if (listeMesure == null || listeMesure.Count() == 0)
               {
                   objetsNonSaisie.Add(objetMetier);
               }
           };
            // Mirrors DemarreControle: in surface mode ParcelleUnitaire objects are checked,
            // otherwise Individu objects.
            if (ModelMetierDao.Instance.ModePuSurfacique)
            {
                parcoursVerifieSaisieVide.ParcoursParcelle += delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> args)
                {
                    parcoursMethode(args.ObjetParcouru, EventArgs.Empty);
                };
            }
            else
            {
                parcoursVerifieSaisieVide.ParcoursIndividu += delegate(object source, ParcoursUniteParcoursEventArgs<Individu> args)
                {
                    parcoursMethode(args.ObjetParcouru, EventArgs.Empty);
                };
            }
            parcoursVerifieSaisieVide.Declenchement = ParcoursTypeDeclenchement.Debut;
            // Every Dispositif from ModelMetierDao is walked in full, since nothing sets
            // StopParcours here.
            foreach (Dispositif dispositifParcouru in ModelMetierDao.Instance.Dispositifs)
            {
                parcoursVerifieSaisieVide.Parcours(dispositifParcouru);
            }
            bool result = true;
            // Example: with 3 objects lacking measures the dialog shows 3. Yes records a
            // non-control anomaly for each; No returns false and changes nothing.
            if (objetsNonSaisie.Count > 0)
            {
                DialogResult resAnormaliteNonSaisie = MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Il reste {0} élément(s) à controler voulez-vous quand même cloturer le contrôle ?", objetsNonSaisie.Count), "Adonis", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (resAnormaliteNonSaisie == DialogResult.Yes)
                {
                    foreach (ObjetMetier objetMetier in objetsNonSaisie)
                    {
                        // Each call also attaches a "Controlé" measure and saves the parent
                        // Dispositif, through EnregistrerAnomalie.
                        EnregistrerAnomalieNonControle(objetMetier);
                    }
                }
                else
                    result = false;
            }
            if (result)
            {
                //Suppression mesure de toutes les sessions
                foreach (ModeleMetier.NSaisieTerrain.Session session in SaisieDao.Instance.SaisieEnCours.Sessions)
                {
                    // Empties the measures of every session of the current entry, including
                    // "Controlé" markers just added above.
                    session.MesureVariables.Clear();
                }

                //Positionne tous les dispositifs en controle non saisi etEnregistre les objets en modif
                foreach (Dispositif dis in ModelMetierDao.Instance.Dispositifs)
                {
                    //Modifie le dispositif
                    dis.Etat = EtatDispositif.ControleAValider;
                    // Every Dispositif held by ModelMetierDao, not only those in the Dispositifs
                    // list, is set to ControleAValider and saved as modified.
                    ModelMetierDao.Instance.EnregistreObjetModifie(dis);
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie le code barre de l'individu
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal bool VerifierCodebarre(string code)
        {
            // With no current object the check fails without a message.
            if (ObjetFeuilleCourant == null)
                return false;
            string codeTrouve = null;

            Individu individu = ObjetFeuilleCourant as Individu;
            if (individu != null)
            {
                // Only Individu and PUSurfacique carry a code. For any other type codeTrouve stays
                // null and the comparison below fails.
                codeTrouve = individu.IdRFIDCodeBarre;
            }
            else
            {
                PUSurfacique uSur = ObjetFeuilleCourant as PUSurfacique;
                if (uSur != null)
                    codeTrouve = uSur.IdRFIDCodeBarre;
            }
            // Exact, case-sensitive comparison; code must not be null because Equals is called on
            // it.
            if (!code.Equals(codeTrouve))
            {
                MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Le code de l'élément courant ({0}) est différent du code saisie {1}", codeTrouve, code), "Erreur Identification", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Change la position sur l'individu designé par son code barre 
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        internal bool ChangerPostionCodeBarre(string code)
        {
            // Looks the code up among Individu and PUSurfacique objects and moves the current
            // position there on a hit.
            ObjetMetier result = ModelMetierServices.ChercheIndividuPuSurfacique(code);
            if (result != null)
                ChangeObjetMetierCourant(result);
            else
            {
                MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Aucun objet n'est associé avec le code {0}", code), "Erreur position", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Vérifie le traitement constaté sur l'objet métier
        /// </summary>
        /// <param name="objetMetierCourant"></param>
        /// <param name="traitementConstate"></param>
        /// <returns></returns>
        internal bool ControleObjetMetier(ObjetMetier objetMetierCourant, string traitementConstate)
        {
            //Recoloriage neoud
            GraphControleur.Instance.ChangeIndividuPUCourant(objetMetierCourant);
            // The graph is recoloured before these checks, so it updates even when nothing is
            // recorded.
            if (string.IsNullOrEmpty(traitementConstate) || objetMetierCourant == null)
                return false;

            //Recupere le dispositif
            ParcelleUnitaire ilot = ModelMetierServices.ChercheParent<ParcelleUnitaire>(objetMetierCourant);
            // An object without a parent ParcelleUnitaire cannot be checked, so false is returned
            // and nothing is recorded.
            if (ilot == null)
                return false;

            Dispositif dispositif = ModelMetierServices.ChercheParent<Dispositif>(ilot);
            Traitement traitementAttendu = ilot.Traitement;
            // The comparison ignores case under the current culture, so an observed "t1" matches
            // an expected "T1".
            if (!traitementAttendu.Nom.Equals(traitementConstate, StringComparison.CurrentCultureIgnoreCase))
            {
                DialogResult dialog = MessageBox.Show("Traitement spécifié au bureau : " + traitementAttendu.Nom +
                "\nTraitement saisi : " + traitementConstate +
                "\n\nLes traitements ne correspondent pas, confirmez-vous la saisie de ce traitement ?",
                "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                // The default button is No. On Yes, an IndividuMauvaisTraitement anomaly carrying
                // the observed treatment is recorded, and true comes back only if the user also
                // confirms the description dialog.
                return dialog == DialogResult.Yes && EnregistrerAnomalie(objetMetierCourant, dispositif, TypeAnomalie.IndividuMauvaisTraitement, traitementConstate);
            }
            // On a match the object gets its "Controlé" measure, and the user is offered removal
            // of any anomaly left on it.
            enregistrerControle(objetMetierCourant);
            //Suppression 
            RetirerAnomalie(objetMetierCourant, dispositif);
            return true;
        }

        /// <summary>
        /// Vérifie l'objet métier suivant dans le cheminement
        /// </summary>
        /// <param name="modeSuivant"></param>
        /// <returns></returns>
        internal bool ControleSuivant(bool modeSuivant)
        {
            // modeSuivant true moves forward and false moves backward; null means the path has no
            // object in that direction.
            ObjetMetier objetSelectionne = mControleurCheminement.ObjetMetierSuivant(modeSuivant);
            if (objetSelectionne != null)
            {
                ChangeObjetMetierCourant(objetSelectionne);
                return true;
            }
            else //Fin du parcours
            {
                // The message names the end or the start of the path to match the direction.
                MessageBox.Show("Vous avez atteint " + (modeSuivant ? "la fin" : "le début") + " du cheminement");
                return false;
            }
        }

        /// <summary>
        /// Change et selectionne l'objet métier courant
        /// </summary>
        /// <param name="objetSelectionne"></param>
        internal void ChangeObjetMetierCourant(ObjetMetier objetSelectionne)
        {
            // The position controller reports whether the move reversed direction, and the UI
            // receives that flag.
            bool changementDirection = mControleurPosition.ChangeObjetFeuilleCourant(objetSelectionne);
            mControleIhm.ControleObjetMetier(objetSelectionne, changementDirection);
            //selectionne individu
            GraphControleur.Instance.ChangeIndividuPUCourant(objetSelectionne);
        }

        /// <summary>
        /// Enregistre le controle
        /// </summary>
        /// <param name="objetMetierCourant"></param>
        private static void enregistrerControle(ObjetMetier objetMetierCourant)
        {
            //Ajout d'une variable de saisie
            //test si existe ou pas
            IEnumerable<MesureVariable> mesureVariable = SaisieDao.Instance.GetMesureVariable(objetMetierCourant);
            // Existing measures are left untouched; the marker is added only when the object has
            // none.
            if (mesureVariable == null || mesureVariable.Count() == 0)
            {
                MesureVariableAlphanumerique mesure = new MesureVariableAlphanumerique();
                // A fixed text value: its presence alone is what marks the object as checked.
                mesure.Valeur = "Controlé";
                mesure.ObjetMetier = objetMetierCourant;
                SaisieDao.Instance.AttacheMesureVariable(mesure);
            }
            return;
        }

        /// <summary>
        /// Enregistre une anomalie
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal bool EnregistrerAnomalie(ObjetMetier objetMetier, TypeAnomalie type)
        {
            // The Dispositif is found from the object's parent, and no observed treatment is
            // passed.
            return EnregistrerAnomalie(objetMetier, ModelMetierServices.DispositifParent(objetMetier), type,null);
        }

        /// <summary>
        /// Enregistre une anomalie que l'objet n'était pas controlé
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <returns></returns>
        private bool EnregistrerAnomalieNonControle(ObjetMetier objetMetier)
        {
            // An Individu gets IndividuNonControle; any other object gets PUNonControle.
            return EnregistrerAnomalie(objetMetier, objetMetier is Individu ? TypeAnomalie.IndividuNonControle : TypeAnomalie.PUNonControle);
        }


        /// <summary>
        /// Enregistre une anomalie les anomalie sont au niveau du dispo pour l'instant
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <param name="dispositif"></param>
        /// <param name="type"></param>
        /// <param name="traitementConstate"></param>
        /// <returns></returns>
        private bool EnregistrerAnomalie(ObjetMetier objetMetier, Dispositif dispositif, TypeAnomalie type, string traitementConstate)
        {
            //Recuperer l'anomalie existante
            Anomalie anomalie = ChercheAnomalie(objetMetier);
            // ChercheAnomalie returns the first anomaly for this object, which is reused so it is
            // updated rather than duplicated.
            if (anomalie == null)
            {
                anomalie = new Anomalie();
            }
            anomalie.ObjetMetier = objetMetier;
            bool changementEffectue = true;
            anomalie.TypeAnomalie = type;
            if (!string.IsNullOrEmpty(traitementConstate))
            {
                // Resolves the name against the Dispositif's protocol treatments without case;
                // this gives null if no name matches.
                anomalie.TraitementConstate = dispositif.Protocoles.Traitements.FirstOrDefault(t => t.Nom.Equals(traitementConstate, StringComparison.CurrentCultureIgnoreCase));
            }
            // Non-control types skip the dialog and are always saved. Other types are saved only
            // if the description dialog returns OK, and the current description is offered for
            // editing.
            if (anomalie.TypeAnomalie != TypeAnomalie.IndividuNonControle && anomalie.TypeAnomalie != TypeAnomalie.PUNonControle)
            {
                //Edition de la description de l'anomalie
                CreateAnomalieControl anomalieControl = new CreateAnomalieControl();
                NonFullScreenForm edit = new NonFullScreenForm("Creation Anomalie", anomalieControl, true);
                anomalieControl.Commentaire = anomalie.Description;
                DialogResult diaResult = edit.ShowDialog();
                if (diaResult == DialogResult.OK)
                {
                    anomalie.Description = anomalieControl.Commentaire;
                }
                else
                {
                    // On cancel neither a measure nor the Dispositif is saved, and false is
                    // returned.
                    changementEffectue = false;
                }
                // The dialog form is disposed on both the OK and the cancel path.
                edit.Dispose();
            }

            if (changementEffectue)
            {
                enregistrerControle(objetMetier);
                // Runs before the add. If a reused anomaly has no TraitementConstate, the user is
                // asked about removing it, and on Yes it is removed and then re-added by the check
                // below.
                RetirerAnomalie(objetMetier, dispositif);
                // The Contains check keeps the same anomaly from appearing twice in the list.
                if (!dispositif.Anomalies.Contains(anomalie))
                    dispositif.Anomalies.Add(anomalie);
                // Saving the Dispositif is what persists the anomaly, since anomalies are held in
                // its list.
                ModelMetierDao.Instance.EnregistreObjetModifie(dispositif);//mise à jour de l'anomalie dans la base
                return true;
            }
            return false;
        }

        /// <summary>
        /// Retire une anomalie associé à cet objet metier
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <param name="dispositif"></param>
        private static void RetirerAnomalie(ObjetMetier objetMetier, Dispositif dispositif)
        {
            // Iterates a copy so that removing from dispositif.Anomalies inside the loop does not
            // break the enumeration.
            List<Anomalie> listAnoma = new List<Anomalie>(dispositif.Anomalies);
            foreach (Anomalie anoma in listAnoma)
            {
                if (anoma.ObjetMetier == objetMetier)
                {
                    // Anomalies with a TraitementConstate are removed without asking; all others
                    // need the user to confirm.
                    bool retirer = true;

                    //Ne pas demander la suppression des anomalies de type traitement constate
                    if (anoma.TraitementConstate == null)
                    {
                        DialogResult res = MessageBox.Show("Une anomalie de type '" + anoma.TypeAnomalie + "' est présente voulez vous la retirer?", "Retirer anomalie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (res == DialogResult.No)
                        {
                            retirer = false;
                        }
                    }

                    if (retirer)
                    {
                        dispositif.Anomalies.Remove(anoma);
                    }
                }
            }
        }
        #endregion

        protected override IRfidCodebarreIhm Ihm
        {
            get
            {
                // Null before DemarreControle assigns the control.
                return mControleIhm;
            }
        }
    }
}
