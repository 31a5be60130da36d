#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement
{
    /// <objid>dd21ce68-9026-11df-92a3-001b772d4220</objid>
    public  partial class CheminementCalcule
    {
        /// <objid>35672848-9027-11df-92a3-001b772d4220</objid>
        public   Talbezo.Adonis.ModeleMetier.NUtilisateur.Utilisateur Utilisateur;

        /// <objid>fdd1cc30-4a57-11e0-a7af-001b772d4220</objid>
        public   string Nom;

        /// <objid>73eb2b02-7d6e-11e0-a9a0-00238b5ad06e</objid>
        public   DeclenchementSaisie Declenchement;

        /// <objid>4d3adbb8-9027-11df-92a3-001b772d4220</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NConceptDeBase.ObjetMetier> Objets = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NConceptDeBase.ObjetMetier>();
    }
}

#pragma warning restore 1591
