/*
 * Event data for entering or leaving a grouping object during the walk of a path.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;

namespace Talbezo.Adonis.Services
{
    public class UniteParcoursEventArgs<T> : EventArgs where T : ObjetMetier
    {
        public UniteParcoursEventArgs(T objetMetier, DeclenchementSaisie declenchement, bool modeSuivant)
        {
            ObjetParcouru = objetMetier;
            ModeSuivant = modeSuivant;
            Declenchement = declenchement;
        }

        public T ObjetParcouru { get; private set; }

        /// <summary>
        /// True when moving forward, false when stepping back.
        /// </summary>
        public bool ModeSuivant { get; private set; }

        public DeclenchementSaisie Declenchement { get; private set; }
    }
}
