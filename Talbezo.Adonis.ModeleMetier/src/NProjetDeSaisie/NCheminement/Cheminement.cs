#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement
{
    /// <objid>91535282-1653-11df-948c-001b772d4220</objid>
    public  partial class Cheminement
    {
        /// <objid>bb63e1c0-03a4-11e0-a307-001b772d4220</objid>
        public   PointDepart PointDepart;

        /// <objid>cff7fa90-03a4-11e0-a307-001b772d4220</objid>
        public   SensDeplacement SensDeplacement;

        /// <objid>e13f5960-03a4-11e0-a307-001b772d4220</objid>
        public   SensDepart SensDepart;

        /// <objid>95fc9faf-4410-11e0-a362-001b772d4220</objid>
        public   Talbezo.Adonis.ModeleMetier.NPlateforme.TypeUniteParcours Niveau;

        /// <objid>0a84d990-9892-11df-af13-001b772d4220</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NConceptDeBase.ObjetMetier> ObjetsMetiers = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NConceptDeBase.ObjetMetier>();
    }
}

#pragma warning restore 1591
