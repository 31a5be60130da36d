#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    /// <objid>6d5eb4a1-dea8-11e0-800f-06242b3e76de</objid>
    public  partial class DroitTerrain
    {
        /// <objid>a7ac8004-dea8-11e0-800f-06242b3e76de</objid>
        public   bool ReplInd;

        /// <objid>75a2e10e-deaa-11e0-800f-06242b3e76de</objid>
        public   bool AddVar;

        /// <objid>7e630866-deaa-11e0-800f-06242b3e76de</objid>
        public   bool SuspVar;

        /// <objid>7ebac689-deaa-11e0-800f-06242b3e76de</objid>
        public   bool AddTest;

        /// <objid>7f0df0d1-deaa-11e0-800f-06242b3e76de</objid>
        public   bool SuspTest;

        /// <objid>7f5979dc-deaa-11e0-800f-06242b3e76de</objid>
        public   bool SuspMeta;

        /// <objid>7fa6d6b3-deaa-11e0-800f-06242b3e76de</objid>
        public   bool ChemImpALibre;

        /// <objid>7ff321fa-deaa-11e0-800f-06242b3e76de</objid>
        public   bool ModeParcoursVGen;

        /// <objid>8038af7e-deaa-11e0-800f-06242b3e76de</objid>
        public   bool DesacSemiAuto;
    }
}

#pragma warning restore 1591
