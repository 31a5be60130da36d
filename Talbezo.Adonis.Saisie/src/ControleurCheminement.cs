/*
 * Drives the walk through business objects during data entry. It wraps a CheminementService,
 * queues the objects that the service reports while walking, and hands them to the caller one at a
 * time. The constructor calls initCheminement, which creates the service and the queue, subscribes
 * to the service's traversal event when unit-type lists are given, and starts the walk from the
 * position held by SaisieDao. A toggle button and a keyboard shortcut switch between free and
 * guided mode and raise CheminementChange. ObjetMetierSuivant takes the next or previous object,
 * asking the service only when the queue is empty, and shows a message at either end of the walk.
 */
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.Ihm.Graph;

namespace Talbezo.Adonis.Saisie
{
    public class ControleurCheminement : ICheminement
    {
        private CheminementService mCheminementService;
        /// <summary>
        /// Buffer of objects reported by the service's ParcoursObjetMetier event.
        /// ObjetMetierSuivant drains it before asking the service for more, and
        /// ChangePositionCheminement and SafeMode empty it.
        /// </summary>
        private Queue<ObjetMetier> mQueueCheminement;
        /// <summary>
        /// True means free mode, where ObjetCourant and ObjetMetierSuivant return no guided object.
        /// It is replaced by the stored setting when SaisieDao holds a walk.
        /// </summary>
        private bool mCheminementLibre;
        private ImageButtonControl mBtnCheminement;
        private IList<TypeUniteParcours> mTypeUnitesParcoursAvecVariables;
        private IList<TypeUniteParcours> mTypeUnitesParcoursAvecMetadonneesASaisir;
        /// <summary>
        /// When true, the toggle button stays disabled, no shortcut is subscribed, and
        /// MettreAjourAvantSauvegarde writes nothing.
        /// </summary>
        private bool mModeSpatialisation;
        public event EventHandler CheminementChange;

        public ControleurCheminement(ImageButtonControl btnCheminement, IList<TypeUniteParcours> typeUnitesParcoursAvecVariables, IList<TypeUniteParcours> typeUnitesParcoursAvecMetadonneesASaisir, bool modeSpatialisation)
        {
            this.mCheminementLibre = true;

            this.mModeSpatialisation = modeSpatialisation;
            this.mBtnCheminement = btnCheminement;
            this.mTypeUnitesParcoursAvecVariables = typeUnitesParcoursAvecVariables;
            this.mTypeUnitesParcoursAvecMetadonneesASaisir = typeUnitesParcoursAvecMetadonneesASaisir;

            initCheminement();

            // The button shows as pushed in guided mode. It starts disabled and is enabled only in
            // the branch below.
            this.mBtnCheminement.Pushed = !CheminementLibre;
            this.mBtnCheminement.Enabled = false;

            // Toggling is offered only outside spatialisation mode and only when SaisieDao holds a
            // current walk. The click handler is kept in eH so that Clear can detach it, but the
            // shortcut subscription is not kept and Clear does not remove it.
            if (!modeSpatialisation && SaisieDao.Instance.CheminementCourant != null)
            {
                eH = (object source, EventArgs args) =>
                {
                    ChangeCheminement();
                };
                mBtnCheminement.Click += eH;
                mBtnCheminement.Enabled = true;

                RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SWITCH_CHEMIN, (object source, RaccourcisEventArgs eventArg) =>
                {
                    // The shortcut acts only while the button is visible, and then sets
                    // StopPropagation so that it is not handled any further.
                    if (mBtnCheminement.Visible)
                    {
                        ChangeCheminement();
                        eventArg.StopPropagation = true;
                    }
                });
            }
        }

        /// <summary>
        /// Passes the service's current object to SaisieDao.MettreAjourCheminement for the stored
        /// walk. This is skipped when there is no stored walk or in spatialisation mode.
        /// </summary>
        public void MettreAjourAvantSauvegarde()
        {
            if (SaisieDao.Instance.CheminementCourant != null && mCheminementService != null && !mModeSpatialisation)
            {
                SaisieDao.Instance.MettreAjourCheminement(SaisieDao.Instance.CheminementCourant, mCheminementService.IndividuCourant);
            }
        }

        public bool CheminementLibre
        {
            get
            {
                return mCheminementLibre;
            }
            private set
            {
                mCheminementLibre = value;
            }
        }

        internal TypeUniteParcours CheminementTypeUniteParcours
        {
            get;
            set;
        }

        public CheminementCalcule CheminementCourant
        {
            get
            {
                return mCheminementService.CheminementCourant;
            }
        }

        /// <summary>
        /// Falls back to free mode by dropping the service's walk and any queued objects, then
        /// resets the unit type to the default that initCheminement also picks. After this call,
        /// ObjetCourant returns null and EstDansLeCheminement accepts every object.
        /// </summary>
        internal void SafeMode()
        {
            CheminementLibre = true;
            mCheminementService.CheminementCourant = null;
            mQueueCheminement.Clear();
            if (ModelMetierDao.Instance.ModePuSurfacique)
            {
                CheminementTypeUniteParcours = TypeUniteParcours.Parcelle;
            }
            else
            {
                CheminementTypeUniteParcours = TypeUniteParcours.Individu;
            }
        }

        /// <summary>
        /// Returns an object only in guided mode with an active walk, otherwise null.
        /// </summary>
        public ObjetMetier ObjetCourant
        {
            get
            {
                if (mCheminementService != null && !CheminementLibre && mCheminementService.CheminementCourant != null)
                {
                    return mCheminementService.IndividuCourant;
                }

                return null;
            }
        }

        /// <summary>
        /// modeSuivant true moves forward and false moves backward. In free mode, or when no walk
        /// is active, the method returns null.
        /// </summary>
        public ObjetMetier ObjetMetierSuivant(bool modeSuivant)
        {
            if (!CheminementLibre && mCheminementService.CheminementCourant != null)
            {
                // The queue is drained whatever the direction, so objects queued while moving
                // forward are still returned first after switching to backward.
                if (mQueueCheminement.Count == 0)
                {
                    ObjetMetier lObjetCheminement = null;
                    if (modeSuivant)
                    {
                        lObjetCheminement = mCheminementService.IndividuPuSurfaciqueSuivant();
                    }
                    else
                    {
                        lObjetCheminement = mCheminementService.IndividuPuSurfaciquePrecedant();
                    }

                    if (lObjetCheminement != null)
                    {
                        mQueueCheminement.Enqueue(lObjetCheminement);
                    }
                }

                if (mQueueCheminement.Count != 0)
                {
                    return mQueueCheminement.Dequeue();
                }
                else
                {
                    // End of the walk: the message depends on the direction, the project's entry
                    // type and the count of remaining objects. For example, in Saisie mode with 3
                    // objects left, moving forward gives the "objects remain" message.
                    string lMessage = "";
                    if (modeSuivant)
                    {
                        lMessage = "Le cheminement est terminé. Tous les objets ont été saisis.";
                        if (ModelMetierDao.Instance.ProjetSaisieCourant.TypeSaisie == TypeDeSaisie.Saisie && SaisieDao.Instance.NombreObjetsMetierRestantASaisir > 0)
                        {
                            lMessage = "Vous êtes à la fin du cheminement. Il reste des objets à saisir.";
                        }
                        else if (ModelMetierDao.Instance.ProjetSaisieCourant.TypeSaisie == TypeDeSaisie.Controle)
                        {
                            lMessage = "Le cheminement est terminé. " +
                                "\r\n" +
                                "Tous les objets ont été parcourus, vous pouvez clôturer le contrôle.";
                        }
                    }
                    else
                    {
                        lMessage = "Vous êtes au début du cheminement.";
                    }

                    MessageBox.Show(lMessage, "Cheminement", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    // Contournement en renvoyant l'individu courant pour éviter de rentrer dans le traitement EnregistrerSaisie()
                    return mCheminementService.IndividuCourant;
                }
            }
            else
            {
                // In free mode this only tells the user when nothing remains, then returns null.
                if (SaisieDao.Instance.NombreObjetsMetierRestantASaisir == 0 && !mModeSpatialisation)
                {
                    MessageBox.Show("Tous les objets ont été saisis.", "Cheminement", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }

            return null;
        }

        /// <summary>
        /// When no walk is active, every object counts as part of the walk.
        /// </summary>
        public bool EstDansLeCheminement(ObjetMetier objetMetier)
        {
            if (mCheminementService.CheminementCourant == null)
                return true;
            return mCheminementService.EstDansLeCheminement(objetMetier);
        }

        /// <summary>
        /// Runs from the constructor and reads the unit-type lists, so the constructor must assign
        /// those fields before calling it.
        /// </summary>
        private void initCheminement()
        {
            this.mCheminementService = new CheminementService();
            this.mQueueCheminement = new Queue<ObjetMetier>(32);

            mCheminementLibre = true;

            // The default unit type is the parcel in surface mode, otherwise the individual.
            if (ModelMetierDao.Instance.ModePuSurfacique)
            {
                CheminementTypeUniteParcours = TypeUniteParcours.Parcelle;
            }
            else
            {
                CheminementTypeUniteParcours = TypeUniteParcours.Individu;
            }

            if (SaisieDao.Instance.CheminementCourant != null)
            {
                // Captured by the handler below, so only traversal events with the stored walk's
                // trigger are queued.
                DeclenchementSaisie declenchementAttendu = SaisieDao.Instance.CheminementCourant.Declenchement;
                if (mTypeUnitesParcoursAvecVariables != null || mTypeUnitesParcoursAvecMetadonneesASaisir != null)
                {
                    // Subscribed before DemarreCheminement, so any event raised while the walk
                    // starts is queued as well.
                    mCheminementService.ParcoursObjetMetier += (object source, UniteParcoursEventArgs<UniteDeParcours> e) =>
                    {
                        if (e.Declenchement.Equals(declenchementAttendu)
                            && EstParcourable(e.ObjetParcouru))
                        {
                            mQueueCheminement.Enqueue(e.ObjetParcouru);
                        }
                    };
                }

                // The stored setting decides whether the walk starts in guided or free mode.
                CheminementLibre = SaisieDao.Instance.IsCheminementCalculeLibre;
                mCheminementService.DemarreCheminement(SaisieDao.Instance.CheminementCourant, SaisieDao.Instance.DonnePositionObjetMetierCourant(SaisieDao.Instance.CheminementCourant));
            }
            else
                CheminementLibre = true;

            // The graph controller gets the same service instance, even when no walk was started.
            GraphControleur.Instance.InitCheminement(mCheminementService);
        }

        /// <summary>
        /// Moves the walk to the given object and ignores null or the current object. The queue is
        /// emptied only when the service accepts the move, because queued objects came from the old
        /// position.
        /// </summary>
        public void ChangePositionCheminement(ObjetMetier feuille)
        {
            if (mCheminementService != null && feuille != mCheminementService.IndividuCourant && feuille != null)
            {
                if (mCheminementService.ChangePosition(feuille))
                {
                    mQueueCheminement.Clear();
                }
            }
        }

        /// <summary>
        /// A unit qualifies only when its type is in the variables list and it has no variable
        /// measure yet. For example, a listed type that already has two measures returns false, and
        /// so does a null unit or a unit with no type.
        /// </summary>
        private bool EstParcourable(UniteDeParcours unite)
        {
            if ((unite == null || unite.TypeUnite == null))
            {
                return false;
            }

            TypeUniteParcours typeUniteParcourue = unite.TypeUnite.Value;
            bool result = (mTypeUnitesParcoursAvecVariables != null && mTypeUnitesParcoursAvecVariables.Contains(typeUniteParcourue));
            if (result)
            {
                IEnumerable<MesureVariable> lMesures = SaisieDao.Instance.GetMesureVariable(unite);
                if (lMesures == null || lMesures.Count() == 0)
                {
                    return true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Toggles the mode only when DroitManager allows it, then raises CheminementChange. In
        /// both cases the button's pushed state is set again from CheminementLibre.
        /// </summary>
        private void ChangeCheminement()
        {
            if(DroitManager.Instance.PeuxChangerCheminement())
            { 
                if (!CheminementLibre)
                {
                    CheminementLibre = true;
                }
                else
                {
                    CheminementLibre = false;
                }

                if (CheminementChange != null)
                {
                    CheminementChange(this, EventArgs.Empty);
                }
            }
            else
            {
                MessageBox.Show("Vous n'êtes pas autorisé à changer de mode de cheminement", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            // On garde l'affichage
            mBtnCheminement.Pushed = !CheminementLibre;

        }
        /// <summary>
        /// Handler attached to the button in the constructor. It stays null when toggling was not
        /// offered.
        /// </summary>
        EventHandler eH;
        /// <summary>
        /// Detaches the click handler so the button no longer reaches this controller once it is
        /// discarded.
        /// </summary>
        internal void Clear()
        {
            if(mBtnCheminement != null && eH != null)
            mBtnCheminement.Click -= eH;
        }
    }
}
