/*
 * Defines the abstract base for objects in the network model. Every instance registers itself with
 * the shared GestionnaireDeReference when it is built. It exposes a default tree shape that
 * subclasses override: no parent, no children, and no unit type. It also builds a hierarchical Id
 * on demand from the parent's Id, the runtime type name and Numero. The XmlInclude list lets
 * XmlSerializer write and read the listed subclasses wherever an ObjetMetier is declared.
 */
using System;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NGraphique;
using System.Collections;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using Talbezo.Adonis.ModeleMetier.Utils;
using System.Globalization;
using Softeam.CSharp;
namespace Talbezo.Adonis.ModeleMetier.NConceptDeBase
{
    /// <summary>
    /// Classe mère des objets du modèle du réseau 3
    /// </summary>
    [objingid("96b25c26-38bb-11df-b2bc-001b772d4220")]
    [XmlInclude(typeof(Plateforme))]
    [XmlInclude(typeof(PUSurfacique))]
    [XmlInclude(typeof(ZHESansEpaisseur))]
    [XmlInclude(typeof(Individu))]
    [XmlInclude(typeof(PUIndividuel))]
    [XmlInclude(typeof(ZHEAvecEpaisseur))]
    [XmlInclude(typeof(Bloc))]
    [XmlInclude(typeof(SousBloc))]
    [XmlInclude(typeof(Dispositif))]
    public abstract class ObjetMetier : IComposantObjet
    {
        		/// <summary>
        		/// Property Parent
        		/// </summary>
        		[XmlIgnore]
        		public virtual ObjetMetier Parent
        		{
        			// The base object has no parent, so this returns null, and the setter below
        			// discards any value. Subclasses such as Bloc override both.
        			get
        			{
        				return null;
        			}
        			set
        			{ }
        		}
        
        		/// <summary>
        		/// Property Fils
        		/// </summary>
        		[XmlIgnore]
        		public virtual IList Fils
        		{
        			// Returns null in the base class. Id and GetChildsFromType read this, so a
        			// subclass that can be a parent must override it.
        			get
        			{
        				return null;
        			}
        		}
        		/// <summary>
        		/// The base version ignores the requested type and returns every child. Bloc
        		/// overrides it to filter by type.
        		/// </summary>
        		public virtual IList GetChildsFromType(Nullable<TypeUniteParcours> type)
        		{
        			return Fils;
        		}
        		public String Id
        		{
        			get
        			{
        				// An explicitly assigned mId always wins. When it is empty, an Id is built
        				// from the parent chain.
        				String result = mId;
        				if (String.IsNullOrEmpty(mId))
        				{
        
        					// A Plateforme parent contributes no prefix, so objects directly under
        					// a Plateforme get a root-level Id.
        					if ((Parent != null) && !(Parent is Plateforme))
        					{
        						result = Parent.Id + ";";
        						// A zero Numero is filled in here as a side effect: the 1-based
        						// position of this object in the parent's Fils list. If the object
        						// is not in that list, IndexOf gives -1, so Numero becomes 0.
        						if (Numero == 0)
        						{
        							Numero = Parent.Fils.IndexOf(this) + 1;
        						}
        					}
        					else
        					{
        						result = "";
        					}
        					// Example: the parent's Id is "Bloc:2" and this object is a SousBloc
        					// at index 0 of the parent's Fils. Numero becomes 1 and the Id is
        					// "Bloc:2;SousBloc:1". The invariant culture keeps the number
        					// formatting the same on every machine.
        					result = string.Format(CultureInfo.InvariantCulture, "{0}{1}:{2}", result, GetType().Name, Numero);
        					// The computed Id is cached only when there is a parent. An object
        					// without a parent rebuilds its Id on every read, so a later change to
        					// Numero is still reflected.
        					if (Parent != null)
        						mId = result;
        
        				}
        				return result;
        			}
        			set
        			{
        				mId = value;
        			}
        		}
        		/// <summary>
        		/// X
        		/// </summary>
        		[objingid("6032bb71-7aba-11df-8eec-001b772d4220")]
        		public int X;
        
        		/// <summary>
        		/// Y
        		/// </summary>
        		[objingid("6032e281-7aba-11df-8eec-001b772d4220")]
        		public int Y;
        
        		/// <summary>
        		/// Etat d'un bloc
        		/// </summary>
        		[objingid("c4fe6899-2c39-11df-b528-001b772d4220")]
        		public String Statut;
        
        		/// <summary>
        		/// Commentaire sur l'objet du modèle réseau III
        		/// </summary>
        		[objingid("d227f773-276d-11df-a354-001b772d4220")]
        		public String Commentaire;
        
        		/// <summary>
        		/// Commentaire du bureau
        		/// </summary>
        		[objingid("eaea9b8a-52db-11df-ad4d-001b772d4220")]
        		public String CommentaireBureau;
        
        		/// <summary>
        		/// Création manuelle
        		/// </summary>
        		[objingid("7543db1e-793e-11df-bb26-001a6b119204")]
        		public Boolean CreationManuelle = false;
        
        		/// <summary>
        		/// Position among siblings, used in the Id. A value of 0 means not yet assigned,
        		/// and Id then computes it.
        		/// </summary>
        		[objingid("93e3e2d9-c623-11df-ba76-00242b3e76de")]
        		public int Numero;
        		[objingid("e35b27da-eb24-11df-8fb2-00238b5ad06e")]
        		public StatutObjetMetier[] Statuts;
        
        		[objingid("f885d0c8-0ea2-11e0-a405-00238b5acf00")]
        		public CodeEtat CodeEtat;
        
        		/// <summary>
        		/// Forme graphique associée à l'objet métier
        		/// </summary>
        		[objingid("12e655b2-64dd-11e0-b28c-00238b5ad06e")]
        		public StructureGraphique StructureGraphique;
        
        		/// <summary>
        		/// Couleur du contour
        		/// </summary>
        		[objingid("8a710892-85fc-11e0-b250-00238b5ad06e")]
        		public String Couleur;
        
        		/// <summary>
        		/// Texture du contour
        		/// </summary>
        		[objingid("24dad57a-85fd-11e0-b250-00238b5ad06e")]
        		public String Texture;
        
        		private String mId;
        
        		private Int32? mCodeEtat;
        
        		/// <summary>
        		/// Every construction, including construction by the deserializer, goes through
        		/// this registration with the shared reference manager.
        		/// </summary>
        		public ObjetMetier()
        		{
        			GestionnaireDeReference.Instance.EnregistreObjetMetier(this);
        		}
        
        		#region Properties
                /// <summary>
                /// Prefers the code of the attached CodeEtat object. The value kept in mCodeEtat is
                /// returned only when no CodeEtat is attached.
                /// </summary>
                public virtual Int32? NumeroCodeEtat
                {
                    get
                    {
                        if (this.CodeEtat != null)
                        {
                            return CodeEtat.Code;
                        }
                        else
                        {
                            return mCodeEtat;
                        }
                    }
                    // Only mCodeEtat is stored. While CodeEtat is non-null, the getter keeps
                    // returning CodeEtat.Code, whatever was set here.
                    set
                    {
                        mCodeEtat = value;
                    } 
                }

                /// <summary>
                /// Null in the base class. Subclasses return their own TypeUniteParcours value, as
                /// Bloc does.
                /// </summary>
                [XmlIgnore]
                public virtual Nullable<TypeUniteParcours> TypeUnite
                {
                    get
                    {
                        return null;
                    }
                }
                #endregion
                #region Methods
                /// <summary>
                /// Visitor entry point. Each concrete subclass calls the IObjetMetierVisiteur
                /// method that matches its own type.
                /// </summary>
                public abstract void Accept(IObjetMetierVisiteur visiteur);
        #endregion
    }
}
