/*
 * Checks whether the spatial layout under a visited business object is fully recorded, and leaves
 * the answer in Complete. A device goes through its blocks, and a block goes through its
 * sub-blocks or else its unit plots. Each plot or individual then sets Complete from its own
 * fields. A fresh instance starts at true, and a platform always clears it, so one instance should
 * serve one check.
 */
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.ModeleMetier.Utils;

namespace Talbezo.Adonis.Spatialisation.Visiteur
{
    class SpatialisationCompleteVisiteur : IObjetMetierVisiteur
    {
        public bool Complete { get; set; }

        public SpatialisationCompleteVisiteur()
        {
            Complete = true;
        }

        public void VisiterPlateforme(Plateforme plateforme)
        {
            Complete = false; // Les plateformes ne sont jamais "complètes"
        }

        public void VisiterDispositif(Dispositif dispositif)
        {
            appelleVisiteur(dispositif.Blocs);
        }

        public void VisiterBloc(Bloc bloc)
        {
            if (bloc.SousBlocs == null || bloc.SousBlocs.Count == 0)
            {
                if (bloc.ParcellesUnitaire == null || bloc.ParcellesUnitaire.Count == 0)
                    Complete = false;
            }

            if (bloc.SousBlocs != null && bloc.SousBlocs.Count > 0)
                appelleVisiteur(bloc.SousBlocs);
            else
            {
                calculePourPu(bloc);
            }
        }

        /// <summary>
        /// A null or empty collection counts as incomplete. Otherwise the flag is reset to true and
        /// children are visited until one clears it: with three plots where the second has no
        /// Traitement, the loop stops there and the third is never visited.
        /// </summary>
        private void appelleVisiteur<T>(ICollection<T> objets) where T : ObjetMetier
        {
            if (objets == null || objets.Count == 0)
            {
                Complete = false;
                return;
            }

            Complete = true;
            foreach (T o in objets)
            {
                o.Accept(this);
                if (!Complete)
                    break;
            }
        }

        /// <summary>
        /// When SpatialisationUtil.IsSansTirage holds, the unit plots are not visited. The block is
        /// complete only when the first list from TraitementsDisponibles comes back empty.
        /// </summary>
        private void calculePourPu(AbstractBloc abloc)
        {
            // si qui plus est modalité de tirage non existante
            if (SpatialisationUtil.IsSansTirage(abloc))
            {
                List<Traitement> traitementsDisponibles;
                List<Traitement> traitementsSpatialises;
                SpatialisationUtil.TraitementsDisponibles(abloc, out traitementsDisponibles, out traitementsSpatialises);
                Complete = traitementsDisponibles.Count == 0;
            }
            else
                appelleVisiteur(abloc.ParcellesUnitaire);
        }

        public void VisiterSousBloc(SousBloc sousBloc)
        {
            calculePourPu(sousBloc);
        }

        public void VisiterPuIndividuel(PUIndividuel pu)
        {
            // A plot with no treatment is incomplete at once. Otherwise it needs at least one
            // individual, or a NbPuZheInconnuSaisie count reaching NbIndividus: with NbIndividus
            // 5, a count of 4 stays incomplete.
            Complete = (pu.Traitement != null);

            if (Complete)
            {
                if (SpatialisationUtil.IsSansTirage(pu))
                    Complete = (pu.Individus.Count > 0);
                else
                    Complete = (SpatialisationUtil.NbPuZheInconnuSaisie(pu) >= pu.NbIndividus);
            }
        }

        public void VisiterPuSurfacique(PUSurfacique pu)
        {
            // Coordinates must be strictly positive, so a plot at 0 counts as not placed.
            Complete = (pu.X > 0 && pu.Y > 0 && pu.Traitement != null);
        }

        public void VisiterIndividu(Individu individu)
        {
            Complete = (individu.X > 0 && individu.Y > 0);
        }

        /// <summary>
        /// Leaves Complete unchanged.
        /// </summary>
        public void VisiterZhe(ZHEAvecEpaisseur zhe)
        {            
        }
    }
}
