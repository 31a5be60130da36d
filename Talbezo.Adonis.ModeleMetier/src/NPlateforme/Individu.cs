/*
 * Holds one recorded individual: its label, appearance and disappearance dates, coordinates, RFID
 * or barcode identifier, optional fields and its dead or empty-cell flags. Its parent in the tree
 * is the PUIndividuel stored in ParcelleUnitaire. The Parent property reads and writes that field
 * with a type guard, and Accept dispatches to the visitor's Individu method.
 */
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
	/// <objid>9152e8e8-26ca-11df-9ec2-001b772d4220</objid>
	public  partial class Individu : ObjetMetier
	{
		#region Attributs persistants


		/// <objid>5e7682bd-26cb-11df-9ec2-001b772d4220</objid>
		public   PUIndividuel ParcelleUnitaire;
		
		/// <objid>4b262863-276c-11df-a354-001b772d4220</objid>
		public   string Etiquette;

		/// <objid>4ebb8423-276c-11df-a354-001b772d4220</objid>
		public   DateTime DateApparition;

		/// <objid>4eeaaa73-276c-11df-a354-001b772d4220</objid>
		public   DateTime DateDisparition;

		/// <objid>ade4b8c8-26d1-11df-9ec2-001b772d4220</objid>
		public   double Latitude;

		/// <objid>c1ae1234-26d1-11df-9ec2-001b772d4220</objid>
		public   double Longitude;

		/// <objid>0966ed54-3cd6-11df-b266-001fe183ca0a</objid>
		public   List<AbstractChampOptionnel> ChampsOptionnels = new List<AbstractChampOptionnel>();

		/// <objid>b063b288-902b-11df-92a3-001b772d4220</objid>
		public   string IdRFIDCodeBarre;

		/// <objid>0a7599b8-b69e-11df-aa24-001b772d4220</objid>
		public   bool MailleVide;

		/// <objid>75263f74-1fcd-11e0-bf09-00238b5acf00</objid>
		public   bool Mort;

		#endregion

		#region Operations

		/// <exclude/>
		///<summary>Accepte un visiteur</summary>  
		///<param name="visiteur">le visiteur acceptee</param>   
		public override void Accept(IObjetMetierVisiteur visiteur) {
		   // Calls the Individu-specific visitor method on this instance.
		   visiteur.VisiterIndividu(this);
		}
		#endregion
		
		/// <summary>
		/// This is excluded from XML because it only aliases the ParcelleUnitaire field.
		/// </summary>
		[XmlIgnore]
		public override ObjetMetier Parent
		{
			get { return ParcelleUnitaire; }
			// Only null or a PUIndividuel is accepted. For example, assigning a Dispositif leaves
			// ParcelleUnitaire unchanged instead of clearing it.
			set
			{
				PUIndividuel parent = value as PUIndividuel;

				// A value of another type gives a null parent but a non-null value, so this test
				// fails and the assignment is skipped.
				if (parent != null || value == null)
					ParcelleUnitaire = parent;
			}
		}

		/// <summary>
		/// The value is constant: every Individu reports TypeUniteParcours.Individu.
		/// </summary>
		[XmlIgnore]
		public override TypeUniteParcours? TypeUnite { get { return TypeUniteParcours.Individu; } }
	}
}
