#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase
{
    /// <objid>f4830a98-e7fd-11df-9b68-00238b5acf00</objid>
    public  partial class MinMaxDouble : MinMax
    {
        /// <objid>5eb124c2-e7fe-11df-9b68-00238b5acf00</objid>
        public   double MinDouble;

        /// <objid>74a4ab64-e7fe-11df-9b68-00238b5acf00</objid>
        public   double MaxDouble;
    }
}

#pragma warning restore 1591
