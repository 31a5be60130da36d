/*
 * A sub-block whose parent is a Bloc and whose children are unit plots. Parent guards writes to
 * the Bloc field, Fils hands out the ParcellesUnitaire list, and Accept dispatches to the visitor.
 */
using System.Collections;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.Utils;
using System.Xml.Serialization;

namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
	/// <objid>82def568-26ca-11df-9ec2-001b772d4220</objid>
	public  partial class SousBloc : AbstractBloc
	{
		#region Attributs persistants


		/// <objid>55764671-26cb-11df-9ec2-001b772d4220</objid>
		public   Bloc Bloc;

		#endregion

		#region Operations

		/// <exclude/>
		///<summary> Accepte un visiteur</summary>  
		///<param name="visiteur">le visiteur à accepter</param>   
		public override void Accept(IObjetMetierVisiteur visiteur)
		{
		   visiteur.VisiterSousBloc(this);
		}
		#endregion
		
		[XmlIgnore]
		public override ObjetMetier Parent
		{
			get { return Bloc; }
			set
			{
				// Null detaches the sub-block. Any value that is not a Bloc is ignored and keeps
				// the current Bloc.
				Bloc parent = value as Bloc;

				if (parent != null || value == null)
					Bloc = parent;
			}
		}

		[XmlIgnore]
		public override TypeUniteParcours? TypeUnite { get { return TypeUniteParcours.SousBloc; } }

		/// <summary>
		/// The same list instance is returned, so changes made through Fils also change
		/// ParcellesUnitaire.
		/// </summary>
		[XmlIgnore]
		public override IList Fils { get { return ParcellesUnitaire; } }
	}
}
