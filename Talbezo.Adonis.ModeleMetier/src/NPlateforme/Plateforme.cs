/*
 * Models a platform as a UniteDeParcours that carries identity texts, a creation date, a creator,
 * its dispositifs, attachments, a FlecheNord, ZHE without thickness and text zones. A visitor
 * reaches it through Accept. The four lists are created with each instance, so they start empty
 * but never null.
 */
using System;
using Softeam.CSharp;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NGraphique;

#pragma warning disable 1591


namespace Talbezo.Adonis.ModeleMetier.NPlateforme {
    [objingid("b4b91bf3-1572-11df-9de2-001b772d4220")]
    public class Plateforme : UniteDeParcours {
        [objingid("7d9e4b4b-3cae-11df-b266-001fe183ca0a")]
        // attribute        
        public String Nom;
        [objingid("ce2d7143-276d-11df-a354-001b772d4220")]
        // attribute        
        public String NomSite;
        [objingid("d124b843-276d-11df-a354-001b772d4220")]
        // attribute        
        public String NomLieu;
        /// <summary>
        /// Holds DateTime's default value until it is set, because no constructor fills it.
        /// </summary>
        [objingid("d15b0a83-276d-11df-a354-001b772d4220")]
        // attribute        
        public DateTime DateCreation;
        [objingid("43f53f34-3d6c-11df-abf6-001fe183ca0a")]
        // role Createur
        // multiplicité [0..1]
        // navigation directe
        // agrégation non
        public Utilisateur Createur;
        /// <summary>
        /// Holds references only; adding a Dispositif here changes nothing on that Dispositif.
        /// </summary>
        [objingid("1adeafb8-26cb-11df-9ec2-001b772d4220")]
        // role dispositifs
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<Dispositif> Dispositifs = new List<Dispositif>();
        [objingid("4569c693-276f-11df-a354-001b772d4220")]
        // relationship        
        // role P2_1_1_5
        // multiplicité [0..*]
        // navigation directe
        // agrégation non
        public List<PiecesJointes> PiecesJointes = new List<PiecesJointes>();
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        [objingid("ec790dc2-226c-11e1-9eb2-00238b5ad06e")]
        // attribute        
        public FlecheNord FlecheNord;
        [objingid("ec735057-7f6b-11df-9b75-001b772d4220")]
        // role ZHESansEpaisseurs
        // multiplicité [0..*]
        // navigation directe
        // agrégation non        
        public List<ZHESansEpaisseur> ZHESansEpaisseurs = new List<ZHESansEpaisseur>();
        [objingid("3a71061d-603b-11e0-a842-00238b5ad06e")]
        // role zonesDeTexte
        // multiplicité [0..*]
        // navigation directe
        // agrégation non        
        public List<ZoneDeTexte> ZonesDeTexte = new List<ZoneDeTexte>();

		/// <summary>
		/// Double dispatch: a caller holding a UniteDeParcours calls Accept, and this override
		/// picks VisiterPlateforme, so the visitor learns the concrete type without a cast.
		/// </summary>
		public override void Accept(Utils.IObjetMetierVisiteur visiteur)
		{
			visiteur.VisiterPlateforme(this);
		}
    }
}
