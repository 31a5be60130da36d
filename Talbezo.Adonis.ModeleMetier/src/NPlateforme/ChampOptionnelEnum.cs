using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
    /// <objid>622cac5c-5c3e-11e0-9528-00238b5ad06e</objid>
    public  partial class ChampOptionnelEnum : AbstractChampOptionnel
    {
        /// <objid>9c713fa2-5c45-11e0-9528-00238b5ad06e</objid>
        public   TypeChampOptionnel Champ;

    }
}
