/*
 * Provides an IObjetMetierVisiteur in which every visit does nothing by default, so a subclass
 * overrides only the objects it cares about.
 */
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.Utils
{
    public class DefautObjetMetierVisiteur : IObjetMetierVisiteur
    {
        public virtual void VisiterPlateforme(Plateforme plateforme)
        {
        }

        public virtual void VisiterDispositif(Dispositif dispositif)
        {
        }

        public virtual void VisiterBloc(Bloc bloc)
        {
        }

        public virtual void VisiterSousBloc(SousBloc sousBloc)
        {
        }

        public virtual void VisiterPuIndividuel(PUIndividuel pu)
        {
        }

        /// <summary>
        /// Only VisiterPuSurfacique, VisiterIndividu and VisiterZhe pass on to VisiterFeuille.
        /// Overriding one of them without calling base skips that shared step.
        /// </summary>
        public virtual void VisiterPuSurfacique(PUSurfacique pu)
        {
			VisiterFeuille( pu );
        }

        public virtual void VisiterIndividu(Individu individu)
        {
			VisiterFeuille( individu );
        }

		public virtual void VisiterZhe( ZHEAvecEpaisseur zhe )
		{
			VisiterFeuille( zhe );
		}

		/// <summary>
		/// A single hook for those three leaf kinds, all usable as ObjetMetier; it is empty here,
		/// so a subclass handles all three by overriding it once.
		/// </summary>
		protected virtual void VisiterFeuille( ObjetMetier feuille )
		{
		}
    }
}
