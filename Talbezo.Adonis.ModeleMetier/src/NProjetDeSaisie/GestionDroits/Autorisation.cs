#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.GestionDroits
{
    /// <objid>d70fa06e-3cdd-11df-b266-001fe183ca0a</objid>
    public  partial class Autorisation
    {
        /// <objid>00ff9d84-3cde-11df-b266-001fe183ca0a</objid>
        public   System.String Modifiable;

        /// <objid>e9e6d5a4-3cdd-11df-b266-001fe183ca0a</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable> Variables = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable>();

        /// <objid>212f5c84-3cde-11df-b266-001fe183ca0a</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NUtilisateur.Groupe> Groupes = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NUtilisateur.Groupe>();

        /// <objid>453eedc4-3cde-11df-b266-001fe183ca0a</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Test> Tests = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Test>();
    }
}

#pragma warning restore 1591
