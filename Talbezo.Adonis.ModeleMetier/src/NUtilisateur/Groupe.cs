#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    /// <objid>0c388f26-3cde-11df-b266-001fe183ca0a</objid>
    public  partial class Groupe
    {
        /// <objid>95fdd1d0-3cde-11df-b266-001fe183ca0a</objid>
        public   System.String Nom;

        /// <objid>c2c0376c-3cde-11df-b266-001fe183ca0a</objid>
        public   System.Collections.Generic.List<Utilisateur> Utilisateurs = new System.Collections.Generic.List<Utilisateur>();

        /// <objid>b5f40a60-f271-11df-a822-001b772d4220</objid>
        public   System.Collections.Generic.List<Action> DroitsAcces = new System.Collections.Generic.List<Action>();
    }
}

#pragma warning restore 1591
