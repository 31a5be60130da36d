/*
 * Holds the rules the XML serializer consults: which public fields are compositions nested in
 * their owner, which are ignored, which form owner and back-pointer pairs, and which types nest
 * all their object fields. It also records which types loading skips and which properties are
 * written per type. The internal constructor registers the rules for the business model, and the
 * public Enregistre methods can add more afterwards. Field checks walk up the base types by field
 * name, so a rule registered on a base type also applies to the field when it is read through a
 * derived type. Registration throws ArgumentException when the named public member does not exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Talbezo.Adonis.Transfert {
    public class SerialisationAssociationManager {
        /// <summary>
        /// les champs en compostion sont serialiser directement dans l'objet
        /// exemeple les dispositifs sont serialises dans le projet de saisie.
        /// <code>
        ///    EnregistreChampComposition(typeof(ProjetDeSaisie), "Dispositifs");
        /// </code>
        /// doit être stocké dans le context de chargement de l'appli pour tout les autres traitement
        /// </summary>
        /// <param name="type"></param>
        /// <param name="nomChamp"></param>
        public void EnregistreChampComposition(Type type, string nomChamp) {
            // GetField with one argument finds public fields only. The dictionary maps the field
            // to itself and serves as a set, so registering twice is harmless.
            FieldInfo fieldInfo = type.GetField(nomChamp);
            if (fieldInfo == null) {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "le champ '{0}' sur '{1}' n'existe pas", nomChamp, type.Name));
            }
            mAssocComposition[fieldInfo] = fieldInfo;
        }
        /// <summary>
        /// Every field read from this type, or from a type derived from it, counts as composition
        /// whatever the field's own type.
        /// </summary>
        public void EnregistreTypeComposition(Type type) {
            mTypeComposition[type] = type;
        }
        private Dictionary<FieldInfo, FieldInfo> mAssocComposition = new Dictionary<FieldInfo, FieldInfo>();
        private Dictionary<Type, Type> mTypeComposition = new Dictionary<Type, Type>();
        /// <summary>
        /// Enregistrement du fait que l'on doit pas sérialiser ce champs
        /// </summary>
        /// <param name="type"></param>
        /// <param name="nomChamp"></param>
        public void EnregistreChampAIgnorer(Type type, string nomChamp) {
            FieldInfo fieldInfo = type.GetField(nomChamp);
            if (fieldInfo == null) {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "le champ '{0}' sur '{1}' n'existe pas", nomChamp, type.Name));
            }
            mAssocIgnore[fieldInfo] = fieldInfo;
        }
        /// <summary>
        /// Read through Ignore(Type), not by the field checks used when writing.
        /// </summary>
        public void EnregistreTypeAIgnorerLorsDuChargement(Type type) {
            mTypeToIgnoreWhenLoading[type] = type;
        }

        /// <summary>
        /// Enregistrement d'une propriété à sérialiser sur le type
        /// </summary>
        /// <param name="type"></param>
        /// <param name="nomPropriete"></param>
        public void EnregistrePropriete(Type type, string nomPropriete) {
            // Public properties only. A registration on a derived type hides the base type's list
            // rather than extending it, because lookup stops at the nearest registered type, and
            // duplicates are not filtered.
            PropertyInfo propertyInfo = type.GetProperty(nomPropriete);
            if (propertyInfo == null) {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "la propriété '{0}' sur '{1}' n'existe pas", nomPropriete, type.Name));
            }
            IList<PropertyInfo> liste;
            if (!mProperties.TryGetValue(type, out liste)) {
                liste = new List<PropertyInfo>();
                mProperties[type] = liste;
            }
            liste.Add(propertyInfo);
        }
        /// <summary>
        /// Maps the owner's collection or reference field to the field on the element type that
        /// points back. EstUnInverse consults only the values.
        /// </summary>
        private Dictionary<FieldInfo, FieldInfo> mAssocInverse = new Dictionary<FieldInfo, FieldInfo>();
        private Dictionary<FieldInfo, FieldInfo> mAssocIgnore = new Dictionary<FieldInfo, FieldInfo>();
        private Dictionary<Type, Type> mTypeToIgnoreWhenLoading = new Dictionary<Type, Type>();
        /// <summary>
        /// Per-type property lists in registration order; Properties returns these list instances
        /// as they are.
        /// </summary>
        private Dictionary<Type, IList<PropertyInfo>> mProperties = new Dictionary<Type, IList<PropertyInfo>>();
      

        /// <summary>
        /// Constructeur 
        /// </summary>
        internal SerialisationAssociationManager() {
            // Every name below is checked here, so renaming a model field or making it non-public
            // makes the constructor throw ArgumentException.
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.ProjetDeSaisie), "Dispositifs");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.ProjetDeSaisie), "Variables");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.ProjetDeSaisie), "CodesEtats");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.ProjetDeSaisie), "MetadonneesASaisir");

            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.Dispositif), "Blocs");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.Dispositif), "Protocoles");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.Bloc), "SousBlocs");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.AbstractBloc), "ParcellesUnitaire");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.PUIndividuel), "Individus");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.UniteDeParcours), "ZHEAvecEpaisseurs");

            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable), "Echelle");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable), "MesuresVariablesPrechargees");

            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.Dispositif), "Anomalies");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProtocole.Protocole), "Facteurs");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProtocole.Protocole), "Traitements");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProtocole.Facteur), "Modalites");

            // Blocs is registered as a composition on Dispositif, and Dispositif is the
            // back-pointer on its element type. When each bloc is written, its Dispositif field is
            // skipped.
            EnregistreRelationInverse(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.Dispositif), "Blocs", "Dispositif");
            EnregistreRelationInverse(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.Dispositif), "Protocoles", "Dispositif");
            EnregistreRelationInverse(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.Bloc), "SousBlocs", "Bloc");
            EnregistreRelationInverse(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.AbstractBloc), "ParcellesUnitaire", "AbstractBloc");

            // Each of these types makes every object field read from it nested, not only fields
            // registered by name.
            EnregistreTypeComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Materiel));
            EnregistreTypeComposition(typeof(Talbezo.Adonis.ModeleMetier.NConceptDeBase.CodeEtat));
            EnregistreTypeComposition(typeof(Talbezo.Adonis.ModeleMetier.NPlateforme.NatureZHE));

            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NSaisieTerrain.Saisie), "Sessions");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NSaisieTerrain.Session), "MesureVariables");
            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NSaisieTerrain.Session), "Metadonnees");
            EnregistreRelationInverse(typeof(Talbezo.Adonis.ModeleMetier.NSaisieTerrain.Saisie), "Sessions", "Saisie");
            EnregistreRelationInverse(typeof(Talbezo.Adonis.ModeleMetier.NSaisieTerrain.Session), "MesureVariables", "Session");

            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.EchelleNotation), "Notations");

            EnregistreChampComposition(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.VariableGeneratrice), "VariablesGenerees");
            EnregistreRelationInverse(typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.VariableGeneratrice), "VariablesGenerees", "VariableGeneratrice");
            
            // The only type registered to be skipped when loading.
            EnregistreTypeAIgnorerLorsDuChargement(typeof(Talbezo.Adonis.ModeleMetier.NGraphique.Labels));
        }

        /// <summary>
        /// Retourne la liste des fields sur le type specifié
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal IList<FieldInfo> Fields(Type type) {
            // Type.GetFields() without flags returns public instance and static fields, in an
            // order reflection does not guarantee.
            List<FieldInfo> listeFields = new List<FieldInfo>(type.GetFields());
            // For Saisie, Sessions is moved to the end so it is serialized after every other
            // public field. Removing inside the loop works because the loop breaks at once.
            if (type == typeof(Talbezo.Adonis.ModeleMetier.NSaisieTerrain.Saisie)) {
                foreach (FieldInfo field in listeFields) {
                    if (field.Name == "Sessions") {
                        listeFields.Remove(field);
                        listeFields.Add(field);
                        break;
                    }
                }
            }
            return listeFields;
        }
        internal IList<PropertyInfo> Properties(Type type)
        {
            return CalculePropertiesRecursif(type);
        }

        /// <summary>
        /// Méthode privée qui calcule les propriétés d'un type de manière récursive
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private IList<PropertyInfo> CalculePropertiesRecursif(Type type)
        {
            // Returns the list registered on the nearest type in the base chain, or null when no
            // type up to object has one. Lists from several levels are not merged.
            IList<PropertyInfo> liste = null;
            if (!mProperties.TryGetValue(type, out liste))
            {
                Type baseType = type.BaseType;
                if (baseType != null)
                {
                    liste = CalculePropertiesRecursif(baseType);

                }
                else
                {
                    liste = null;
                }
            }            
            return liste;
        }


        /// <summary>
        /// True when the type, or any base type below object, is registered with
        /// EnregistreTypeComposition; object itself is never tested.
        /// </summary>
        internal bool EstDeComposition(System.Type type) {
            bool bContient = mTypeComposition.ContainsKey(type);
            if (!bContient) {
                // on verifie les types de base
                Type typeBase = type.BaseType;
                if ((typeBase != null) && (typeBase != typeof(object))) {
                    bContient = EstDeComposition(typeBase);
                }
            }
            return bContient;
        }



        internal bool EstDeComposition(FieldInfo field) {
            if (field == null) {
                return false;
            }
            // ReflectedType is the type the field was fetched through, so a field read from a
            // composition type counts whatever it holds.
            Type type = field.ReflectedType;
            bool bContient = mAssocComposition.ContainsKey(field);
            if (!bContient) {
                bContient = EstDeComposition(type);
            }
            if (!bContient) {
                // on verifie les types de base
                Type typeBase = type.BaseType;
                if ((typeBase != null) && (typeBase != typeof(object))) {
                    field = typeBase.GetField(field.Name);
                    if (field != null) {
                        bContient = EstDeComposition(field);
                    }
                }
            }
            return bContient;
        }

        /// <summary>
        /// Méthode qui indique si on ignore ce type lors du chargement
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal bool Ignore(Type  type) {
            // Null gives false, and only exact types match, with no base-type walk.
            if (type == null) {
                return false;
            }
            return mTypeToIgnoreWhenLoading.ContainsKey(type);
        }


        /// <summary>
        /// Méthode privée qui indique si on ignore a la sérialisation
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        internal bool Ignore(FieldInfo field) {
            if (field == null) {
                return false;
            }
            // Same base-type walk as EstDeComposition(FieldInfo), but registrations on the owning
            // type play no part.
            bool bContient = mAssocIgnore.ContainsKey(field);
            if (!bContient) {
                // on verifie les types de base
                Type typeBase = field.ReflectedType.BaseType;
                if ((typeBase != null) && (typeBase != typeof(object))) {
                    field = typeBase.GetField(field.Name);
                    if (field != null) {
                        bContient = Ignore(field);
                    }
                }
            }
            return bContient;
        }

        internal bool EstUnInverse(FieldInfo field) {
            if (field == null) {
                return false;
            }
            // Scans the values, the back-pointer side; being registered as a source field does not
            // count.
            bool bContient = mAssocInverse.ContainsValue(field);
            if (!bContient) {
                // on verifie les types de base
                Type typeBase = field.ReflectedType.BaseType;
                if ((typeBase != null) && (typeBase != typeof(object))) {
                    field = typeBase.GetField(field.Name);
                    if (field != null) {
                        bContient = EstUnInverse(field);
                    }
                }
            }
            return bContient;
        }


        internal FieldInfo Inverse(FieldInfo field) {
            if (field == null) {
                return null;
            }
            FieldInfo fireldInverse = null;
            // Looks up by source field. Unlike the other walks, this one reaches object, whose
            // GetField finds no public field, which ends the recursion with null.
            if (!mAssocInverse.TryGetValue(field,out fireldInverse)) {
                // on verifie les types de base
                Type typeBase = field.ReflectedType.BaseType;
                if (typeBase != null) {
                    field = typeBase.GetField(field.Name);
                    if (field != null) {
                        fireldInverse = Inverse(field);
                    }
                }
            }
            return fireldInverse;
        }

        public void EnregistreRelationInverse(Type typeSource, string nomChampSource, string nomChampDestination) {
            FieldInfo field = typeSource.GetField(nomChampSource);
            const string messageErreur = "EnregistreRelationInverse - le champ '{0}' sur '{1}' n'existe pas";
            if (field == null) {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, messageErreur, nomChampSource, typeSource.Name));
            }
            // For a generic list field, the name is looked up on the first generic argument, e.g.
            // X for a List<X>. An array field has no generic argument, so the lookup runs on the
            // array type, finds nothing and throws.
            Type type = field.FieldType;
            if (typeof(System.Collections.IList).IsAssignableFrom(type)) {
                Type[] typeTab = type.GetGenericArguments();
                if (typeTab.Length > 0) {
                    type = typeTab[0];
                }
            }
            FieldInfo champInverse = type.GetField(nomChampDestination);
            if (champInverse == null) {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, messageErreur, nomChampDestination, type.Name));
            }
            // A second registration for the same source field replaces the first.
            mAssocInverse[field] = champInverse;
        }
    }
}
