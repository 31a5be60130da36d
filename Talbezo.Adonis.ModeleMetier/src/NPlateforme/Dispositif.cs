/*
 * Declares the persisted data of a Dispositif: its name, dates, keywords, managers, attachments,
 * anomalies, optional fields and its list of Blocs. The three overridden properties expose this
 * data through the generic ObjetMetier view. Parent maps onto the Plateforme field, Fils hands out
 * the Blocs list, and TypeUnite reports the fixed kind Dispositif. Accept lets a visitor walk the
 * tree of business objects by calling back the visitor method for this type.
 */
#pragma warning disable 1591

using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using System.Collections;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using System.Collections.Generic;
using System;
using Talbezo.Adonis.ModeleMetier.Utils;
namespace Talbezo.Adonis.ModeleMetier.NPlateforme
{
	/// <objid>de057763-1572-11df-9de2-001b772d4220</objid>
	public  partial class Dispositif : UniteDeParcours
	{
		#region Attributs persistants


		/// <objid>1aded6cc-26cb-11df-9ec2-001b772d4220</objid>
		public   Plateforme Plateforme;

		/// <objid>2f8fc1bc-26cb-11df-9ec2-001b772d4220</objid>
		public   System.Collections.Generic.List<Bloc> Blocs = new System.Collections.Generic.List<Bloc>();
		
		/// <objid>c683bf8c-26cb-11df-9ec2-001b772d4220</objid>
		public   Protocole Protocoles;

		/// <objid>8d8da2d1-3cae-11df-b266-001fe183ca0a</objid>
		public   string Nom;

		/// <objid>bb03bbe5-3cab-11df-b266-001fe183ca0a</objid>
		public   DateTime DateCreation;

		/// <objid>11230fea-26da-11df-9ec2-001b772d4220</objid>
		public   string[] MotsCles;

		/// <objid>f6aac873-2763-11df-a354-001b772d4220</objid>
		public   string Source;

		/// <objid>e47b9723-2762-11df-a354-001b772d4220</objid>
		public   System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NUtilisateur.Utilisateur> Gestionnaires = new System.Collections.Generic.List<Talbezo.Adonis.ModeleMetier.NUtilisateur.Utilisateur>();

		/// <objid>f6e4c433-2763-11df-a354-001b772d4220</objid>
		public   bool RepresentationSpatiale;

		/// <objid>f7272463-2763-11df-a354-001b772d4220</objid>
		public   EtatDispositif Etat;

		/// <objid>de1d6c83-2764-11df-a354-001b772d4220</objid>
		public   DateTime DateValidation;

		/// <objid>a3215383-2764-11df-a354-001b772d4220</objid>
		public   List<PiecesJointes> PiecesJointes = new List<PiecesJointes>();

		/// <objid>058f4948-902c-11df-92a3-001b772d4220</objid>
		public   TypeIdentifiantRFIDCodeBarre TypeIdentifiantRFIDCodeBarre;

		/// <objid>ebbe03b1-e26f-11df-91b6-00238b5ad06e</objid>
		public   List<Anomalie> Anomalies = new List<Anomalie>();
		
		/// <objid>465c05ac-dde2-11df-ae82-00238b5ad06e</objid>
		public   TypeSpatialisation Spatialisation;

		/// <objid>497c953e-23cf-11e0-9fb6-00238b5ad06e</objid>
		public   PlacementAutomatique PlacementAutomatique;

		/// <objid>f0a3ac9c-5c43-11e0-9528-00238b5ad06e</objid>
		public   List<ChampOptionnel> ChampsOptionnels = new List<ChampOptionnel>();

		/// <objid>d7bd693c-4feb-11e0-8493-001fe183ca0a</objid>
		public   bool PuSurfacique;

		/// <objid>9b001e7c-f594-11e0-ac5d-06242b3e76de</objid>
		public   Dispositif DispositifControle;

		/// <objid>d319e705-f594-11e0-ac5d-06242b3e76de</objid>
		public   string FichierAnomalies;

		/// <objid>673f6107-f89e-11e0-856a-06242b3e76de</objid>
		public   DateTime DateDernierControle;

		#endregion

		#region Operations

		/// <exclude/>
		///<summary>Accepte un visiteur</summary>  
		///<param name="visiteur">le visiteur acceptee</param>   
		public override void Accept(IObjetMetierVisiteur visiteur) {
		   // Double dispatch: the visitor's Dispositif-specific method runs, with this instance as
		   // its argument.
		   visiteur.VisiterDispositif(this);
		}
		#endregion
		
		/// <summary>
		/// XmlIgnore keeps this alias out of XML serialization, because the Plateforme field
		/// already holds the same reference. The setter casts with `as`, so a value that is not a
		/// Plateforme clears the field to null instead of leaving it unchanged.
		/// </summary>
		[XmlIgnore]
		public override ObjetMetier Parent { get { return Plateforme; } set {Plateforme = value as Plateforme;} }

		/// <summary>
		/// The value is constant and never null, even though the declared type is nullable.
		/// </summary>
		[XmlIgnore]
		public override TypeUniteParcours? TypeUnite { get { return TypeUniteParcours.Dispositif; } }

		/// <summary>
		/// Returns the Blocs list itself, not a copy, so items added or removed through Fils change
		/// Blocs directly. It is ignored in XML so the children are not written twice.
		/// </summary>
		[XmlIgnore]
		public override IList Fils { get { return Blocs; } }
	}
}

#pragma warning restore 1591
