using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.Saisie
{
    public class ControleurPosition
    {
        private ObjetMetier mObjetFeuillePrecedant2 = null;
        private ObjetMetier mObjetFeuillePrecedant1 = null;
        private ObjetMetier mObjetFeuilleCourant = null;

        /// <summary>
        /// Feuille courante
        /// </summary>
        public ObjetMetier ObjetFeuilleCourant
        {
            get { return this.mObjetFeuilleCourant; }
        }

        /// <summary>
        /// Feuille précédant immédiatement le courant
        /// </summary>
        public ObjetMetier ObjetFeuillePrecedant1
        {
            get { return mObjetFeuillePrecedant1; }
        }

        /// <summary>
        /// Feuille précédant celle précédente de la courant
        /// </summary>
        public ObjetMetier ObjetFeuillePrecedant2
        {
            get { return this.mObjetFeuillePrecedant2; }
        }

        /// <summary>
        /// Déplacement en x entre la position de la feuille et celle stockée
        /// </summary>
        public int DeplacementRelatifX
        {
            get
            {
                return this.mObjetFeuilleCourant.X - this.mObjetFeuillePrecedant1.X;
            }
        }

        /// <summary>
        /// Déplacement en y entre la position de la feuille et celle stockée
        /// </summary>
        public int DeplacementRelatifY
        {
            get
            {
                return this.mObjetFeuilleCourant.Y - this.mObjetFeuillePrecedant1.Y;
            }
        }

        /// <summary>
        /// Changement la feuille courant
        /// </summary>
        /// <param name="feuille">Nouvelle feuille courant</param>
        /// <returns>Vrai si déplacement diagonal</returns>
        public bool ChangeObjetFeuilleCourant(ObjetMetier feuille)
        {
            bool ret = false;

            if (!object.ReferenceEquals(feuille, this.mObjetFeuilleCourant))
            {
                if (this.mObjetFeuilleCourant != null)
                {
                    // on conserve les 2 derniers objets pour se repérer
                    this.mObjetFeuillePrecedant2 = this.mObjetFeuillePrecedant1;
                    this.mObjetFeuillePrecedant1 = this.mObjetFeuilleCourant;
                }

                this.mObjetFeuilleCourant = feuille;

                if (this.mObjetFeuilleCourant != null && this.mObjetFeuillePrecedant1 != null)
                {
                    if (DeplacementRelatifX != 0
                        && DeplacementRelatifY != 0
                        )
                    {
                        ret = true;
                    }
                    else if (DeplacementRelatifX > 1 || DeplacementRelatifX < -1 || DeplacementRelatifY > 1 || DeplacementRelatifY < -1)
                    {
                        ret = true; // déplacement en Ctrl+flèche > à 1
                    }
                    else if (this.mObjetFeuillePrecedant2 !=null && 
                                            this.mObjetFeuilleCourant.X - this.mObjetFeuillePrecedant2.X !=0 && 
                                            this.mObjetFeuilleCourant.Y - this.mObjetFeuillePrecedant2.Y != 0)
                    {
                        ret = true; // déplacement par eclair > à 1
                    }
                }
            }
            return ret;
        }

    }
}
