/*
 * Checks whether a grid position (X, Y) can receive a new element. A position must not already be
 * occupied by an individual, a ZHE, or a treated surfacic plot in any dispositif. It should also
 * touch an existing element horizontally or vertically, searching from the parent unit upward.
 * ValideCoordonne combines both checks, may ask the user to accept a non-contiguous position, and
 * records each accepted position through SaisieDao.
 */
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Saisie;

namespace Talbezo.Adonis.Spatialisation
{
    /// <summary>
    /// Cette classe contient les méthodes de contrôle de la zone Spatialisation.
    /// Ces mêmes méthodes sont utilisées par le composant dispositif.
    /// </summary>
    internal class SpatialisationPositionControler
    {
        /// <summary>
        /// The unit where the contiguity search starts. When it is null, ControleContiguite always
        /// returns false.
        /// </summary>
        private UniteDeParcours mParent;

        internal SpatialisationPositionControler(UniteDeParcours parent)
        {
            mParent = parent;
        }

        /// <summary>
        /// Returns null when the position is accepted, or an error message otherwise. Availability
        /// is checked before contiguity.
        /// </summary>
        public string ValideCoordonne(SaisieXYControl saisieXY, bool askContiguite)
        {
            string msgErreur = null;

            //Test que l'emplacement est libre.
            if (!EmplacementDisponible(saisieXY.XValue, saisieXY.YValue))
            {
                msgErreur = "Emplacement indisponible";
            }
            else if (!this.ControleContiguite(saisieXY.XValue, saisieXY.YValue))
            {
                // When askContiguite is false, a non-contiguous position is rejected without a
                // prompt. The prompt defaults to No.
                if (!askContiguite || MessageBox.Show("Attention l'emplacement ne sera plus contigüe. \r\nVoulez-vous ajouter tout de même l'élément?", "Contrôle de contiguité", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    msgErreur = "Emplacement non contigüe";
                }
            }

            if (string.IsNullOrEmpty(msgErreur))
            {
                // Only accepted positions are recorded as the last X/Y.
                SaisieDao.Instance.MettreAjourLastXLastY(saisieXY.XValue, saisieXY.YValue);
            }

            return msgErreur;
        }

        /// <summary>
        /// Controle que l'emplacement est contigüe à un emplacement deja utilisé.
        /// </summary>
        internal bool ControleContiguite(int x, int y)
        {
            // Coordinates must be strictly positive.
            if (x <= 0 || y <= 0 || this.mParent == null)
            {
                return false;
            }

            bool result = false;
            bool parcoursDone = false;
            int nbIndPus = 0;
            // One traversal object is reused for every level. Each handler stops the traversal as
            // soon as a neighbour is found.
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursParent = false;
            parcours.ParcoursIndividu += delegate(object source, ParcoursUniteParcoursEventArgs<Individu> e)
                {
                    parcoursDone = true;
                    result = sontContigues(x, y, e.ObjetParcouru);
                    parcours.StopParcours = result;
                    nbIndPus++;
                };
            parcours.ParcoursParcelle += delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> e)
            {
                // Only surfacic plots that have a Traitement count toward contiguity and toward
                // nbIndPus.
                if (e.ObjetParcouru is PUSurfacique && e.ObjetParcouru.Traitement != null) //Il suffit de regarder les PUS pour la contigüité.
                {
                    parcoursDone = true;
                    result = sontContigues(x, y, e.ObjetParcouru);
                    parcours.StopParcours = result;
                    nbIndPus++;
                }
            };
            // ZHEs do not increment nbIndPus. Their presence at a level is detected through
            // zheCount instead.
            parcours.ParcoursZhe += delegate(object source, ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur> e)
                {
                    parcoursDone = true;
                    result = sontContigues(x, y, e.ObjetParcouru);
                    parcours.StopParcours = result;
                };

            UniteDeParcours objetSurLequelParcourir = mParent;
            // Climbs through parent units until a neighbour is found, no parent remains, or a
            // Plateforme is reached.
            while (!result && objetSurLequelParcourir != null && !(objetSurLequelParcourir is Plateforme))
            {
                int zheCount = objetSurLequelParcourir.ZHEAvecEpaisseurs.Count;
                nbIndPus = 0;
                parcours.Parcours(objetSurLequelParcourir);
                // A level with no counted individual or plot and no ZHE sends the search to the
                // parent. Otherwise the search stops at this level, whether or not a neighbour was
                // found.
                if ((nbIndPus == 0 && zheCount == 0) || (nbIndPus == 0 && zheCount == 0))
                {
                    objetSurLequelParcourir = objetSurLequelParcourir.Parent as UniteDeParcours;
                }
                else
                {
                    objetSurLequelParcourir = null;
                }
            }
            // Also returns true when no element was visited at any level, so the first element in
            // an empty unit is accepted.
            return result || !parcoursDone;
        }

        /// <summary>
        /// Detecte si le premier objet est contigüe à l'objet2.
        /// </summary>
        private static bool sontContigues(int x, int y, ObjetMetier objet2)
        {
            // Four-neighbour adjacency. Example: against an object at (5,5), (5,6) and (4,5) are
            // contiguous, but (6,6) and (5,5) are not.
            if ((x == objet2.X && (y == objet2.Y - 1 || y == objet2.Y + 1)) ||
                (y == objet2.Y && (x == objet2.X - 1 || x == objet2.X + 1)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scans every dispositif and returns false at the first element found at (x, y).
        /// </summary>
        internal static bool EmplacementDisponible(int x, int y)
        {
            bool result = true;
            foreach (Dispositif disp in ModelMetierDao.Instance.TousDispositifs)
            {
                // A fresh traversal is created for each dispositif, so a stop in one dispositif
                // does not carry over to the next.
                ObjetMetierParcours parcours = new ObjetMetierParcours();
                parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
                parcours.ParcoursParent = false;
                parcours.ParcoursParcelle += delegate(object source, ParcoursUniteParcoursEventArgs<ParcelleUnitaire> e)
                    {
                        // A surfacic plot blocks the position only when it has a Traitement, while
                        // individuals and ZHEs block it in every case.
                        if (e.ObjetParcouru is PUSurfacique && e.ObjetParcouru.X == x && e.ObjetParcouru.Y == y && e.ObjetParcouru.Traitement != null) 
                        {
                            result = false;
                            parcours.StopParcours = true;
                        }
                    };
                parcours.ParcoursIndividu += delegate(object source, ParcoursUniteParcoursEventArgs<Individu> e)
                    {
                        if (e.ObjetParcouru.X == x && e.ObjetParcouru.Y == y) 
                        {
                            result = false;
                            parcours.StopParcours = true;
                        }
                    };
                parcours.ParcoursZhe += delegate(object source, ParcoursUniteParcoursEventArgs<ZHEAvecEpaisseur> e)
                    {
                        if (e.ObjetParcouru.X == x && e.ObjetParcouru.Y == y)
                        {
                            result = false;
                            parcours.StopParcours = true;
                        }
                    };

                parcours.Parcours(disp);

                if (!result)
                {
                    return result; //sortie au premier non dispo.
                }
            }

            return result;
        }
    }
}
