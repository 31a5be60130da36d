/*
 * Static helpers that work out, for a dispositif or a bloc, which treatments are still to be
 * placed and which are already placed. They also find plots that are empty or not yet filled, and
 * answer questions about the parent dispositif: sans tirage, surfacique, and whether sous-blocs
 * are used. Treatment accounting builds a pool of expected treatments, walks the plots, and moves
 * one pool entry per complete plot, matched by name, into the placed list. Plot searches use an
 * ObjetMetierParcours whose ParcoursParcelle event fills local lists while the tree is walked. The
 * sous-bloc choice is kept per dispositif in a static dictionary, so the user is asked at most
 * once per dispositif while the process runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.ModeleMetier.Utils;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Spatialisation.Visiteur;

namespace Talbezo.Adonis.Spatialisation
{
    /// <summary>
    /// Classe qui contient des méthodes utilitaires pour la spatialisation
    /// </summary>
    internal class SpatialisationUtil
    {
        /// <summary>
        /// Choix mémorisé, par dispositif, de la prise en compte des sous-blocs.
        /// </summary>
        private static Dictionary<Dispositif, bool> wantSousBlocDico = new Dictionary<Dispositif, bool>();

        /// <summary>
        /// Une méthode static permettant de vérifier si l'objet courant peut être supprimé.
        /// </summary>
        /// <param name="obj">L'objet que l'on désire supprimer.</param>
        /// <returns>true: si l'objet n'est ni null, ni un dispositif, ni une plate-forme et, dans un dispositif avec tirage, s'il s'agit d'un individu ou d'une ZHE avec épaisseur. false: dans les autres cas.</returns>
        internal static bool CanDelete(ObjetMetier obj)
        {
            // Null, a dispositif and a plate-forme are never deletable; for any other object the
            // answer depends on whether the parent dispositif uses a draw.
            if(obj == null || obj is Dispositif || obj is Plateforme)
            {
                return false;
            }
            // In a dispositif with a draw only individuals and ZHE with thickness may be removed;
            // in a sans-tirage dispositif, or for an object with no parent dispositif, every other
            // object may be deleted.
            if(!IsSansTirage(obj))
            {
                if(obj is Individu || obj is ZHEAvecEpaisseur)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Recherche les traitements non utilisés au niveau du dispositif.
        /// </summary>
        /// <param name="disp">Dispositif contenant des traitements.</param>
        /// <param name="traitementsDisponibles">Les traitements non utilisés par le dispositif.</param>
        /// <param name="traitementsSpatialise">Les traitements utilisés</param>
        /// <remarks>Prend en compte le nombre de répétition dans le traitement.</remarks>
        internal static void TraitementsDisponibles(Dispositif disp, out List<Traitement> traitementsDisponibles, out List<Traitement> traitementsSpatialise)
        {
            //On crée une liste des traitements.
            traitementsSpatialise = new List<Traitement>();
            // Both lists are created fresh on every call, so nothing from an earlier call carries
            // over.
            traitementsDisponibles = new List<Traitement>();
            //Un traitement qui peut être répété plusieurs fois.
            foreach(Traitement traitement in disp.Protocoles.Traitements)
            {
                // Each treatment enters the pool once per repetition: a treatment with
                // NbRepetitions 3 gives three identical entries, and a value of zero or less adds
                // none.
                for(int i = 0; i < traitement.NbRepetitions; i++)
                {
                    traitementsDisponibles.Add(traitement);
                }
            }
            //Liste de puTemp
            var lPusTemp = new List<ParcelleUnitaire>();
            //Parcours du dispositif
            var parcours = new ObjetMetierParcours();
            // The walk fires on leaves, so ParcoursParcelle collects every unit plot reached from
            // the dispositif, whichever bloc or sous-bloc holds it.
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParcelle += (source, e) => {
                lPusTemp.Add(e.ObjetParcouru);
            };
            parcours.Parcours(disp);
            // Every complete plot then consumes one matching entry from the pool; incomplete plots
            // consume nothing.
            ExtraireTraitementRestant(ref traitementsDisponibles, ref traitementsSpatialise, lPusTemp);
        }

        /// <summary>
        /// Une méthode permettant de récupérer tous les traitements non utilisés pour un bloc ou un sous bloc
        /// </summary>
        /// <param name="abloc">Le bloc courant.</param>
        /// <param name="traitementsDisponibles">Les traitements non utilisés par le bloc.</param>
        /// <param name="traitementsSpatialise">Les traitements utilisés.</param>
        internal static void TraitementsDisponibles(AbstractBloc abloc, out List<Traitement> traitementsDisponibles, out List<Traitement> traitementsSpatialise)
        {
            // For a sans-tirage dispositif the bloc is not counted on its own: the result is the
            // one for the whole parent dispositif, repetitions included.
            if(IsSansTirage(abloc))
            {
                TraitementsDisponibles(ModelMetierServices.DispositifParent(abloc), out traitementsDisponibles, out traitementsSpatialise);
                return;
            }

            traitementsSpatialise = new List<Traitement>();
            // With a draw the pool is a copy of the bloc's own treatments, each taken once without
            // NbRepetitions, so removing entries leaves abloc.Traitements untouched.
            traitementsDisponibles = new List<Traitement>(abloc.Traitements);

            // Only the plots listed in abloc.ParcellesUnitaire are checked, unlike the dispositif
            // overload, which walks the whole tree.
            var pus = new List<ParcelleUnitaire>(abloc.ParcellesUnitaire);

            ExtraireTraitementRestant(ref traitementsDisponibles, ref traitementsSpatialise, pus);
        }

        /// <summary>
        /// Déplace les traitements des parcelles complètes de la liste des disponibles vers celle des utilisés.
        /// </summary>
        /// <param name="traitementsDisponibles">Liste des traitements disponibles.</param>
        /// <param name="traitementsSpatialise">Liste des traitements utilisés.</param>
        /// <param name="pus">Liste des parcelles.</param>
        private static void ExtraireTraitementRestant(ref List<Traitement> traitementsDisponibles, ref List<Traitement> traitementsSpatialise, List<ParcelleUnitaire> pus)
        {
            // A null pool or a null plot list leaves both lists as they are.
            if(traitementsDisponibles != null && pus != null)
            {
                foreach(var pu in pus)
                {
                    // For a complete plot the first pool entry with the same Nom is moved, so
                    // matching is by name and not by reference. A plot whose treatment has no
                    // entry left moves nothing. Example: pool [A, A, B] with three complete A
                    // plots gives placed [A, A] and pool [B].
                    if(IsSpatialisationComplete(pu))
                    {
                        Traitement traitement = null;
                        foreach(var trt in traitementsDisponibles)
                        {
                            if(trt.Nom == pu.Traitement.Nom)
                            {
                                traitement = trt;
                                break;
                            }
                        }
                        if(traitement != null)
                        {
                            traitementsSpatialise.Add(traitement);
                            traitementsDisponibles.Remove(traitement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Permet de savoir si les blocs courants est sans tirage.
        /// </summary>
        /// <param name="objetCourant">L'objet dont on cherche a connaître si il appartient a un dispositif de type sans tirage.</param>
        /// <returns>True: Si c'est un dispositif sans tirage ou s'il n'y a pas de dispositif, false: si c'est un dispositif avec tirage.</returns>
        internal static bool IsSansTirage(ObjetMetier objetCourant)
        {
            // An object with no parent dispositif is treated as sans tirage.
            Dispositif disp = ModelMetierServices.DispositifParent(objetCourant);
            if(disp == null)
            {
                return true;
            }
            return ProtocoleService.IsSansTirage(disp);
        }

        /// <summary>
        /// Méthode permettant de savoir si le disposituf est surfacique.
        /// </summary>
        /// <param name="mObjetCourant">L'objet que l'on contrôle.</param>
        /// <returns>True: Si le dispositif est surfacique, false: Si le dispositif est ligniare.</returns>
        internal static bool IsSurfacique(ObjetMetier mObjetCourant)
        {
            // The flag is read from the parent dispositif, so every object under the same
            // dispositif gets the same answer.
            Dispositif disp = ModelMetierServices.DispositifParent(mObjetCourant);
            return disp.PuSurfacique;
        }

        /// <summary>
        /// Lets a SpatialisationCompleteVisiteur visit the object and returns its Complete flag, so
        /// what counts as complete is decided by that visitor; ExtraireTraitementRestant relies on
        /// it to decide which plots use up a treatment.
        /// </summary>
        internal static bool IsSpatialisationComplete(ObjetMetier objetMetier)
        {
            SpatialisationCompleteVisiteur sca = new SpatialisationCompleteVisiteur();
            objetMetier.Accept(sca);
            return sca.Complete;
        }

        /// <summary>
        /// Méthode permettant de connaître si le bloc courant est sans tirage et a des sous-blocs.
        /// </summary>
        /// <param name="bloc">Le bloc dont on cherche a savoir si il est sans tirage et si il a des sous-blocs.</param>
        /// <returns>True: si le bloc est sans tirage et a des sous-blocs, false: si le bloc est avec tirage.</returns>
        internal static bool WantSousBloc(Bloc bloc)
        {
            if(IsSansTirage(bloc))
            {
                // The answer is cached per dispositif on first request and never recomputed, even
                // if sous-blocs are later added or removed.
                if(!wantSousBlocDico.ContainsKey(bloc.Dispositif))
                {
                    bool wantsousBloc = false;
                    // Only a still-empty bloc, with no sous-blocs and no plots, makes the user
                    // choose, and No is the default button. Otherwise the existing structure
                    // decides: true exactly when the bloc already has sous-blocs.
                    if(bloc.SousBlocs.Count == 0 && bloc.ParcellesUnitaire.Count == 0)
                    {
                        DialogResult result = MessageBox.Show("Voulez vous prendre en compte les sous blocs dans ce dispositif ?", "Sous Blocs", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        wantsousBloc = result == DialogResult.Yes;
                    }
                    else
                    {
                        wantsousBloc = bloc.SousBlocs.Count > 0;
                    }
                    wantSousBlocDico.Add(bloc.Dispositif, wantsousBloc);
                }
                return wantSousBlocDico[bloc.Dispositif];
            }
            // Blocs in a dispositif with a draw never use sous-blocs here, and nothing is cached
            // for them.
            return false;
        }

        /// <summary>
        /// Methode permettant de récupérer la liste des puTemp sans traitements.
        /// </summary>
        /// <param name="parent">Le bloc courant.</param>
        /// <param name="traitement">Le traitement.</param>
        /// <returns>La liste des puTemp sans traitements.</returns>
        internal static IList<ParcelleUnitaire> FindPuDisponibleOuIncomplete(AbstractBloc parent, Traitement traitement)
        {
            var parcours = new ObjetMetierParcours();

            List<ParcelleUnitaire> pusVides = new List<ParcelleUnitaire>();
            List<ParcelleUnitaire> pusIncompletes = new List<ParcelleUnitaire>();

            // Each walked plot is tested against two conditions: empty means no treatment and no
            // ZHE with thickness.
            parcours.ParcoursParcelle += (source, e) => {
                var puInd = e.ObjetParcouru as PUIndividuel;
                // Le PU n'a pas de traitement saisie et de ZHE.
                if(e.ObjetParcouru.Traitement == null && e.ObjetParcouru.ZHEAvecEpaisseurs.Count == 0)
                {
                    pusVides.Add(e.ObjetParcouru);
                }

                // Ce PU appartient au traitement que l'on recherche.
                if(puInd != null && traitement == puInd.Traitement)
                {
                    if(traitement != null || IsTraitementFaux(puInd, true))
                    {
                        //Le PU n'a pas de nombe d'individu complet
                        if(NbPuZheInconnuSaisie(puInd) < puInd.NbIndividus)
                        {
                            pusIncompletes.Add(puInd);
                        }
                    }
                }
            };
            parcours.Parcours(parent);

            // Incomplete plots come first and empty plots after, so the first item is a started
            // plot whenever one exists. The two conditions exclude each other, so no plot appears
            // twice.
            pusIncompletes.AddRange(pusVides);

            return pusIncompletes;
        }

        /// <summary>
        /// Counts the individuals entered in the plot plus its ZHE of unknown-treatment nature;
        /// FindPuDisponibleOuIncomplete compares this figure with NbIndividus.
        /// </summary>
        public static int NbPuZheInconnuSaisie(PUIndividuel puInd)
        {
            return NbElementZheInconnuSaisie(puInd, puInd.Individus);
        }

        /// <summary>
        /// For a bloc, only plots that have a treatment are counted, plus the ZHE of
        /// unknown-treatment nature held by the bloc itself.
        /// </summary>
        public static int NbPuZheInconnuSaisie(AbstractBloc aBloc)
        {
            List<ParcelleUnitaire> liste = new List<ParcelleUnitaire>();
            foreach(ParcelleUnitaire puInd in aBloc.ParcellesUnitaire)
            {
                if(puInd.Traitement != null)
                {
                    liste.Add(puInd);
                }
            }
            return NbElementZheInconnuSaisie(aBloc, liste);
        }

        /// <summary>
        /// Donne le nombre d'éléments saisis augmenté du nombre de ZHE de traitement inconnu.
        /// </summary>
        /// <param name="parent">L'unité de parcours que l'on teste.</param>
        /// <param name="listeToTest">Les éléments saisis.</param>
        /// <returns>Nombre d'éléments saisis et de ZHE de traitement inconnu.</returns>
        private static int NbElementZheInconnuSaisie<T>(UniteDeParcours parent, List<T> listeToTest) where T : ObjetMetier
        {
            // A null list counts as zero, so the result is then just the number of
            // unknown-treatment ZHE on parent.
            int nbElement = 0;
            if(listeToTest != null)
            {
                nbElement = listeToTest.Count;
            }
            foreach(ZHEAvecEpaisseur zhe in parent.ZHEAvecEpaisseurs)
            {
                if(zhe.NatureZHE.IsTraitementInconnu())
                {
                    nbElement++;
                }
            }
            return nbElement;
        }

        /// <summary>
        /// A plot with no treatment counts as false when checkZHE is off, or when it carries at
        /// least one ZHE; a plot with a treatment defers to ProtocoleService.IsTraitementFaux.
        /// </summary>
        public static bool IsTraitementFaux(ParcelleUnitaire pu, bool checkZHE)
        {
            if(pu.Traitement == null)
            {
                return !checkZHE || (pu.ZHEAvecEpaisseurs.Count > 0);
            }
            return ProtocoleService.IsTraitementFaux(pu.Traitement);
        }

        public static NatureZHE NatureZheTraitementInconnu()
        {
            // Returns the unknown-treatment nature from the DAO list. On first use it creates one,
            // white with the TRT_INCONNU name, and adds it to ModelMetierDao.Instance.NaturesZhe,
            // so later calls get that same instance.
            NatureZHE zheTraitement = ModelMetierDao.Instance.NaturesZhe.FirstOrDefault((NatureZHE nat) => { return nat.IsTraitementInconnu(); });
            if(zheTraitement == null)
            {
                zheTraitement = new NatureZHE();
                zheTraitement.Couleur = "RGB {255, 255, 255}";
                zheTraitement.Nom = NatureZHE.TRT_INCONNU;
                ModelMetierDao.Instance.NaturesZhe.Add(zheTraitement);
            }
            return zheTraitement;
        }
    }
}
