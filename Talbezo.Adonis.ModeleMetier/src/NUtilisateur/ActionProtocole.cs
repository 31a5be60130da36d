#pragma warning disable 1591

namespace Talbezo.Adonis.ModeleMetier.NUtilisateur
{
    /// <objid>86f957c9-fbd5-11df-af37-001b772d4220</objid>
    public  partial class ActionProtocole : Action
    {
        /// <objid>17b55849-fbd6-11df-af37-001b772d4220</objid>
        public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProtocole.Protocole> Protocoles = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NProtocole.Protocole>();
    }
}

#pragma warning restore 1591
