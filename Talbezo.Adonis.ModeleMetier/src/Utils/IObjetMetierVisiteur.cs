namespace Talbezo.Adonis.ModeleMetier.Utils
{
    using Talbezo.Adonis.ModeleMetier.NPlateforme;

    /// <summary>
    /// Visiteur sur les objets métier
    /// </summary>
    public interface IObjetMetierVisiteur
    {
        /// <summary>
        /// Visiter plateforme
        /// </summary>
        /// <param name="plateforme">Plateforme</param>
        void VisiterPlateforme(Plateforme plateforme);

        /// <summary>
        /// Visiter dispositif
        /// </summary>
        /// <param name="dispositif">Dispositif</param>
        void VisiterDispositif(Dispositif dispositif);

        /// <summary>
        /// Visiter bloc
        /// </summary>
        /// <param name="bloc">Bloc</param>
        void VisiterBloc(Bloc bloc);

        /// <summary>
        /// Visiter sous bloc
        /// </summary>
        /// <param name="sousBloc">Sous bloc</param>
        void VisiterSousBloc(SousBloc sousBloc);

        /// <summary>
        /// Visiter PU individuel
        /// </summary>
        /// <param name="pu">PU individuel</param>
        void VisiterPuIndividuel(PUIndividuel pu);

        /// <summary>
        /// Visiter PU surfacique
        /// </summary>
        /// <param name="pu">PU surfacique</param>
        void VisiterPuSurfacique(PUSurfacique pu);

        /// <summary>
        /// Visiter individu
        /// </summary>
        /// <param name="individu">Individu</param>
        void VisiterIndividu(Individu individu);

        /// <summary>
        /// Visiter zhe 
        /// </summary>
        /// <param name="zhe">Zhe</param>
        void VisiterZhe(ZHEAvecEpaisseur zhe);
    }
}
