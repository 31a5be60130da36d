#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase
{
    /// <objid>b13e9d22-3d7d-11df-abf6-001fe183ca0a</objid>
    public  abstract partial class MinMax
    {
    }

    /// <objid>a80638f6-e7fe-11df-9b68-00238b5acf00</objid>
    public  partial class MinMaxDate : MinMax
    {
        /// <objid>b3acd6c4-e7fe-11df-9b68-00238b5acf00</objid>
        public   System.DateTime MinDate;

        /// <objid>c151abce-e7fe-11df-9b68-00238b5acf00</objid>
        public   System.DateTime MaxDate;

    }
}

#pragma warning restore 1591
