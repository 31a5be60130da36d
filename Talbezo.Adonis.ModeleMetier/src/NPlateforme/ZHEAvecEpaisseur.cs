/*
 * A non-experimental zone that has a thickness and is attached to any UniteDeParcours. Parent
 * reads and guards that field, and Accept routes to the visitor's Zhe method.
 */
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.Utils;
namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
	/// <objid>194d8b06-73cd-11df-bb1d-001b772d4220</objid>
    public  partial class ZHEAvecEpaisseur : ZoneHorsExperimentation
	{
		#region Attributs persistants


		/// <objid>43df1318-7f6c-11df-9b75-001b772d4220</objid>
		public   UniteDeParcours UniteDeParcours;

		#endregion

		#region Operations

		/// <exclude/>
		///<summary>Accepte un visiteur</summary>  
		///<param name="visiteur">le visiteur acceptée</param>   
		public override void Accept(IObjetMetierVisiteur visiteur) {
		   visiteur.VisiterZhe(this);
		}
		#endregion
		
		[XmlIgnore]
		public override ObjetMetier Parent
		{
			get { return UniteDeParcours; }
			set
			{
				// Accepts any UniteDeParcours subtype, such as a Dispositif.
				UniteDeParcours parent = value as UniteDeParcours;

				// Null clears the link. Other object types are ignored, so the current
				// UniteDeParcours is kept.
				if (parent != null || value == null)
					UniteDeParcours = parent;
			}
		}
	}
}
