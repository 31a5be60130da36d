#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NSaisieTerrain
{
    /// <objid>4a584aea-a90c-11df-aa08-00238b5ace19</objid>
    public  partial class MesureVariableHeure : MesureVariable
    {
        /// <objid>4a584aef-a90c-11df-aa08-00238b5ace19</objid>
        public   System.DateTime Valeur;
    }
}

#pragma warning restore 1591
