#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NGraphique
{
    /// <objid>c2031e0f-603a-11e0-a842-00238b5ad06e</objid>
    public  partial class ZoneDeTexte
    {
        /// <objid>c836fc32-603a-11e0-a842-00238b5ad06e</objid>
        public   int X;

        /// <objid>da864b5e-603a-11e0-a842-00238b5ad06e</objid>
        public   int Y;

        /// <objid>e473d622-603a-11e0-a842-00238b5ad06e</objid>
        public   int Longueur;

        /// <objid>ef201d06-603a-11e0-a842-00238b5ad06e</objid>
        public   int Hauteur;

        /// <objid>fc03d396-603a-11e0-a842-00238b5ad06e</objid>
        public   string Texte;

        /// <objid>124607d2-603b-11e0-a842-00238b5ad06e</objid>
        public   string Police;

        /// <objid>18ff69a6-603b-11e0-a842-00238b5ad06e</objid>
        public   string CouleurFond;

        /// <objid>56e85f06-605f-11e0-a842-00238b5ad06e</objid>
        public   string CouleurTexte;

        /// <objid>3c72bc07-6119-11e0-b8d2-00238b5ad06e</objid>
        public   int TailleTexte;

        /// <objid>310b9a9c-611c-11e0-b8d2-00238b5ad06e</objid>
        public   int StyleTexte;
    }
}

#pragma warning restore 1591
