/*
 * Pairs one recorded value with the business object it was recorded on, and exposes that object's
 * block number, unit plot number and treatment name as display strings. Each property calls
 * ModelMetierServices.ChercheParent on ObjetMetier at every read. Nothing is cached, so each value
 * follows the object's current place in the trial.
 */
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.Statistiques
{
    internal class DonneeObjetMetierStatistiques : DonneeStatistiques
    {
        #region Constructeur

        internal DonneeObjetMetierStatistiques(bool estQuantitative, Variable variable, ObjetMetier objetMetier)
            : base(estQuantitative, variable)
        {
            this.ObjetMetier = objetMetier;
        }

        #endregion Constructeur

        #region Proprietes

        internal ObjetMetier ObjetMetier { get; private set; }

        #endregion Proprietes

        # region Proprietes données affichage

        public string Bloc
        {
            get
            {
                // When no Bloc ancestor is found, null is returned so the grid cell shows empty
                // instead of throwing.
                Bloc bloc = ModelMetierServices.ChercheParent<Bloc>(this.ObjetMetier);
                if (bloc != null)
                    return bloc.Numero.ToString();
                else
                    return null;
            }
        }

        public string PU
        {
            get
            {
                ParcelleUnitaire pu = ModelMetierServices.ChercheParent<ParcelleUnitaire>(this.ObjetMetier);
                if (pu != null)
                    return pu.Numero.ToString();
                else
                    return null;
            }
        }

        public override string Trait
        {
            get
            {
                // The plot and the treatment both come from the same ParcelleUnitaire lookup, so
                // an object outside any plot has no treatment either.
                ParcelleUnitaire pu = ModelMetierServices.ChercheParent<ParcelleUnitaire>(this.ObjetMetier);
                if (pu != null)
                    return pu.Traitement.Nom;
                else
                    return null;
            }
        }

        #endregion Proprietes données affichage
    }
}
