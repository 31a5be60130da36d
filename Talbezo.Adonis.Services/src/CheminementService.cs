/*
 * Walks a computed path of business objects one individual at a time and raises
 * ParcoursObjetMetier whenever the walk enters or leaves a grouping object in their parent tree.
 * CheminementCourant holds the path, IndexIndividuCourant and IndividuCourant hold the position,
 * and a lazily built set records every path object and its ancestors. Assigning or starting a path
 * resets the position and that set. The first call to IndividuPuSurfaciqueSuivant enters the
 * starting object's ancestors, and later calls move forward or back. The static sibling helpers
 * only read the tree and use none of this state.
 */
using System;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;

namespace Talbezo.Adonis.Services
{
    public sealed class CheminementService
    {
        #region Champs

        /// <summary>
        /// Path being walked; set it only through CheminementCourant so the position and membership
        /// cache are reset with it.
        /// </summary>
        private CheminementCalcule mCheminementCourant;

        /// <summary>
        /// Used as a set of every path object and all of its ancestors; null means it must be
        /// rebuilt on the next lookup.
        /// </summary>
        private Dictionary<ObjetMetier, ObjetMetier> mObjetsMetiersDansCheminement;

        #endregion

        #region Propriétés

        public CheminementCalcule CheminementCourant
        {
            get { return mCheminementCourant; }
            set
            {
                mCheminementCourant = value;
                IndexIndividuCourant = 0;
                IndividuCourant = null;
                mObjetsMetiersDansCheminement = null;
            }
        }

        private int IndexIndividuCourant { get; set; }

        public event EventHandler<UniteParcoursEventArgs<UniteDeParcours>> ParcoursObjetMetier;

        #endregion

        #region Méthodes

        /// <summary>
        /// The setter has already reset the state, so only the start index is applied here; it is
        /// not checked, and IndividuPuSurfaciqueSuivant rejects it if it is out of range.
        /// </summary>
        public void DemarreCheminement(CheminementCalcule cheminement, int position)
        {
            CheminementCourant = cheminement;
            IndexIndividuCourant = position;
            mObjetsMetiersDansCheminement = null;
            IndividuCourant = null;
        }

        /// <summary>
        /// Jumps to an object of the path without raising any enter or leave events; returns false
        /// if there is no path or the object is not in it.
        /// </summary>
        public bool ChangePosition(ObjetMetier objet)
        {
            if (CheminementCourant == null)
                return false;
            int index = CheminementCourant.Objets.IndexOf(objet);
            if (index >= 0)
            {
                IndexIndividuCourant = index;
                IndividuCourant = objet;
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for any object of the path and also for any of its ancestors, not only for the
        /// listed objects.
        /// </summary>
        public bool EstDansLeCheminement(ObjetMetier objetMetierAVerifier)
        {
            if (CheminementCourant == null)
                return false;
            remplirDicoObjetCheminent();
            return mObjetsMetiersDansCheminement.ContainsKey(objetMetierAVerifier);
        }

        private void remplirDicoObjetCheminent()
        {
            if (mObjetsMetiersDansCheminement == null && CheminementCourant != null)
            {
                mObjetsMetiersDansCheminement = new Dictionary<ObjetMetier, ObjetMetier>();
                ObjetMetier courant;
                // For each path object, its parent chain is climbed until reaching an object
                // already recorded; everything above that object was added earlier, so two
                // siblings share one climb past their common parent.
                foreach (ObjetMetier parcelleLocalisable in CheminementCourant.Objets)
                {
                    courant = parcelleLocalisable;
                    while (courant != null)
                    {
                        if (!mObjetsMetiersDansCheminement.ContainsKey(courant))
                        {
                            mObjetsMetiersDansCheminement[courant] = courant;
                            courant = courant.Parent;
                        }
                        else
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Raises Sortie for each enclosing UniteDeParcours of the last individual, innermost
        /// first, always with the forward flag.
        /// </summary>
        private void TermineCheminement()
        {
            if (IndividuCourant != null)
            {
                for (
                    UniteDeParcours unite = IndividuCourant.Parent as UniteDeParcours;
                    unite != null;
                    unite = unite.Parent as UniteDeParcours)
                {
                    if (ParcoursObjetMetier != null)
                        ParcoursObjetMetier(
                            this, new UniteParcoursEventArgs<UniteDeParcours>(unite, DeclenchementSaisie.Sortie, true));
                }
            }
        }

        #endregion

        #region Parcours

        public ObjetMetier IndividuCourant { get; private set; }

        /// <summary>
        /// The first call returns the object at the start index, and each later call returns the
        /// next one; past the end it returns null.
        /// </summary>
        public ObjetMetier IndividuPuSurfaciqueSuivant()
        {
            // An index equal to Count passes here but is caught below on the first call.
            if (CheminementCourant == null || CheminementCourant.Objets.Count < IndexIndividuCourant || IndexIndividuCourant < 0)
                return null;
            if (IndividuCourant == null)
            {
                if (CheminementCourant.Objets.Count <= IndexIndividuCourant)
                    return null;
                IndividuCourant = CheminementCourant.Objets[IndexIndividuCourant];
                ObjetMetier tmp = IndividuCourant.Parent;
                // Ancestors are stacked so that popping enters the outermost one first, e.g. root,
                // then block, then sub-block.
                var objetsMetiersParents = new Stack<ObjetMetier>();
                while (tmp != null)
                {
                    objetsMetiersParents.Push(tmp);
                    tmp = tmp.Parent;
                }

                while (objetsMetiersParents.Count > 0)
                    Parcours(objetsMetiersParents.Pop(), DeclenchementSaisie.Entree, true);
            } 
            else
            {  
                // Past the end the index is set back to the last position and IndividuCourant
                // keeps the last object, so IndividuPuSurfaciquePrecedant can still step back.
                IndexIndividuCourant++;
                if (CheminementCourant.Objets.Count > IndexIndividuCourant && IndexIndividuCourant >= 0)
                {
                    var nouveauCourant = CheminementCourant.Objets[IndexIndividuCourant];
                    NotifierChangements(IndividuCourant, nouveauCourant, true);
                    IndividuCourant = nouveauCourant;
                }
                else
                {
                    TermineCheminement();
                    IndexIndividuCourant = CheminementCourant.Objets.Count-1; 
                    return null;
                }
            }
            return IndividuCourant;
        }

        /// <summary>
        /// Works only after a first call to IndividuPuSurfaciqueSuivant and at an index above 0;
        /// otherwise it returns null and nothing moves.
        /// </summary>
        public ObjetMetier IndividuPuSurfaciquePrecedant()
        {
            if (CheminementCourant == null || CheminementCourant.Objets.Count < IndexIndividuCourant || IndexIndividuCourant <= 0 || IndividuCourant== null)
                return null;
            IndexIndividuCourant--;
            if (CheminementCourant.Objets.Count > IndexIndividuCourant && IndexIndividuCourant >= 0)
            {
                var parcellePrecedente = CheminementCourant.Objets[IndexIndividuCourant];
                NotifierChangements(IndividuCourant, parcellePrecedente, false);
                IndividuCourant = parcellePrecedente;
            }
            
            return IndividuCourant;
        }

        /// <summary>
        /// Leaves old ancestors bottom-up and enters new ones top-down by recursing on the parents.
        /// Example: from A1/B1/x to A2/B2/y the events are Sortie B1, Sortie A1, Entree A2, Entree
        /// B2, then Entree y; the recursion stops once both parents are the same.
        /// </summary>
        private void NotifierChangements(ObjetMetier courant, ObjetMetier suivant, bool modeSuivant)
        {
            if (courant == null || suivant == null)
                return;
            ObjetMetier parent = courant.Parent;
            ObjetMetier nouveauParent = suivant.Parent;
            if (parent != null && parent != nouveauParent)
            {
                Parcours(parent, DeclenchementSaisie.Sortie, modeSuivant);
                NotifierChangements(parent, nouveauParent, modeSuivant);
            }
            // The target is entered last, after the recursion has entered its ancestors.
            if (suivant != courant)
                Parcours(suivant, DeclenchementSaisie.Entree, modeSuivant);
        }

        /// <summary>
        /// Raises an event only for objects that have children, so plain individuals at the leaves
        /// raise none.
        /// </summary>
        private void Parcours(ObjetMetier objet, DeclenchementSaisie declenchement, bool modeSuivant)
        {
            if (objet.Fils != null && objet.Fils.Count > 0 && ParcoursObjetMetier != null)
                ParcoursObjetMetier(this, new UniteParcoursEventArgs<UniteDeParcours>(objet as UniteDeParcours, declenchement, modeSuivant));
        }

        /// <summary>
        /// Returns the next sibling or, if there is none, the first child of the parent's next
        /// object, going up as far as needed; e.g. after the last child of B1 comes the first child
        /// of B2. Returns null at the end of the tree.
        /// </summary>
        public static ObjetMetier ObjetMetierSuivant(ObjetMetier objetMetier)
        {
            if (objetMetier == null)
                return null;
            ObjetMetier objetMetierSuivant = ObjetMetierFrere(objetMetier, 1);
            if (objetMetierSuivant == null)
            {
                ObjetMetier unParent = ObjetMetierSuivant(objetMetier.Parent);
                if (unParent != null && unParent.Fils!=null && unParent.Fils.Count > 0)
                    objetMetierSuivant = unParent.Fils[0] as ObjetMetier;
            }
            return objetMetierSuivant;
        }

        /// <summary>
        /// Mirror of ObjetMetierSuivant, which falls back to the last child of the parent's
        /// previous object.
        /// </summary>
        public static ObjetMetier ObjetMetierPrecedent(ObjetMetier objetMetier)
        {
            if (objetMetier == null)
                return null;
            ObjetMetier objetMetierPrecedent = ObjetMetierFrere(objetMetier, -1);
            if (objetMetierPrecedent == null)
            {
                ObjetMetier unParent = ObjetMetierPrecedent(objetMetier.Parent);
                if (unParent != null && unParent.Fils!=null && unParent.Fils.Count > 0)
                    objetMetierPrecedent = unParent.Fils[unParent.Fils.Count - 1] as ObjetMetier;
            }
            return objetMetierPrecedent;
        }

        private static ObjetMetier ObjetMetierFrere(ObjetMetier objetMetier, int step)
        {
            ObjetMetier objetMetierFrere = null;
            ObjetMetier parent = objetMetier.Parent;
            if (parent != null && parent.Fils != null)
            {
                // Position in the parent's Fils shifted by step (1 or -1); out-of-range results
                // give null.
                var index = parent.Fils.IndexOf(objetMetier) + step;
                if (index >= 0 && parent.Fils.Count > index)
                    objetMetierFrere = parent.Fils[index] as ObjetMetier;
            }
            return objetMetierFrere;
        }

        #endregion
    }
}
