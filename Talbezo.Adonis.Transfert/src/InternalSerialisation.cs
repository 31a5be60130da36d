/*
 * Turns a graph of business objects into an XML document under an "adonis" root, reading each
 * object's registered properties and public fields by reflection. SerializeObjetMetierXml resets
 * the document and the mode, writes each input object, then AttacheReference appends every element
 * that was collected per type rather than nested. For composition fields, as reported by the
 * SerialisationAssociationManager, the children are nested inside the owner element. Other
 * object-valued members collect their targets per type and write an attribute holding path-like
 * reference strings. Shared maps link each object to its element and back, and cache computed
 * references, so an object reached twice yields one element; between calls, only Close clears
 * these maps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Reflection;

namespace Talbezo.Adonis.Transfert {
    /// <summary>
    /// Classe interne au package qui réalise la sérialisation
    /// </summary>
    internal class InternalSerialisation {
        /// <summary>
        /// Maps each object to its element, keyed through the objects' Equals and GetHashCode. An
        /// object found here is never written again, which also stops recursion on cycles.
        /// </summary>
        private Dictionary<object, XElement> mObjetMetierSerialized = new Dictionary<object, XElement>();
        /// <summary>
        /// Reverse map from element back to object, read by GetPosition to find the per-type list
        /// of an element that has no parent.
        /// </summary>
        private Dictionary<XElement, object> mXElementSerialized = new Dictionary<XElement, object>();
        /// <summary>
        /// Cache of reference strings. An element's reference is fixed the first time it is asked
        /// for, even if the element later gets a parent.
        /// </summary>
        private Dictionary<XElement, string> mXElementReferenceIDSerialized = new Dictionary<XElement, string>();
        /// <summary>
        /// Elements written in reference mode, grouped by runtime type. They stay parentless until
        /// AttacheReference appends them to the root, and an element's index in its list is its
        /// reference position.
        /// </summary>
        private Dictionary<Type, List<XElement>> mReferenceTypeSerialized = new Dictionary<Type, List<XElement>>();
        private XDocument mXDocument ;
        /// <summary>
        /// Element that newly created composed elements are added to. TraiteChamp swaps it and
        /// restores it around each object-valued field.
        /// </summary>
        private XElement mXParent;
        private XElement mXRoot;
        private SerialisationAssociationManager mSerializerAssociationManager;
        /// <summary>
        /// When true, new elements go to the per-type lists and are named after their type. When
        /// false, they are nested under mXParent and named after the field.
        /// </summary>
        private bool mReference;

        /// <summary>
        /// Constructeur interne
        /// </summary>
        /// <param name="serializerAssociationManager"></param>
        internal InternalSerialisation(SerialisationAssociationManager serializerAssociationManager) {
            mSerializerAssociationManager = serializerAssociationManager;
        }

        /// <summary>
        /// Sauvegarde l'objet metier selectionne
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <param name="nomFichier"></param>
        internal void SauveObjetMetier(object objetMetier, string nomFichier) {
            // Wraps the single object in a list so it takes the collection path. The document is
            // saved without indentation.
            List<object> liste = new List<object>();
            liste.Add(objetMetier);
            SerializeObjetMetierXml(liste);
            mXDocument.Save(nomFichier, SaveOptions.DisableFormatting);
        }


        /// <summary>
        /// Réinitialise l'état de la sérialisation
        /// </summary>
        internal void Close() {
            mXDocument = null;
            mXRoot = null;
            mReference = true;
            mObjetMetierSerialized.Clear();
            mXElementSerialized.Clear();
            mXElementReferenceIDSerialized.Clear();
            mReferenceTypeSerialized.Clear();
        }

        /// <summary>
        /// Serialize la liste d'objetMetier spécifiée.
        /// </summary>
        /// <param name="objets"></param>
        internal XDocument SerializeObjetMetierXml<T>(ICollection<T> objets) {
            // Only the document, root and mode are reset here. The object and reference maps keep
            // their content until Close, so a second call without Close treats earlier objects as
            // already written.
            mXDocument = new XDocument();
            mXRoot = new XElement("adonis");
            mXDocument.Add(mXRoot);
            mXParent = mXRoot;
            // Top-level objects start in reference mode, so each becomes a parentless element
            // named after its type, e.g. <ProjetDeSaisie>, held in the per-type list.
            mReference = true;
            foreach (T o in objets) {
                SerializeObjectMetier(o, false, "", true);
            }
            // Runs after every object and its fields are done, so the per-type lists are complete.
            // Types are appended in the dictionary's enumeration order, and each list in insertion
            // order.
            AttacheReference();
            return mXDocument;
        }

        private void AttacheReference() {
            foreach (KeyValuePair<Type, List<XElement>> p in mReferenceTypeSerialized) {
                mXRoot.Add(p.Value);
            }
        }

        /// <summary>
        /// A string becomes a child element holding the text, and any other value becomes an
        /// attribute whose text LINQ to XML derives from the value. Adding an attribute name the
        /// element already has makes Add throw.
        /// </summary>
        private static void SerialiseTypeValeur(XElement xElementObjetMetier, string nomChamp, Type typeChamp, object valeur) {
            if (typeChamp.Equals(typeof(String) )) {
                XElement xValeur = new XElement(nomChamp);
                xValeur.SetValue(valeur);
                xElementObjetMetier.Add(xValeur);
            } else {
                XAttribute xValeur = new XAttribute(nomChamp, valeur);
                xElementObjetMetier.Add(xValeur);
            }
        }

        /// <summary>
        /// Serialize un objet metier
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <param name="ajouteType"></param>
        /// <param name="nomChampObjet"></param>
        /// <param name="serialiseChamp"></param>
        /// <returns></returns>
        private XElement SerializeObjectMetier(object objetMetier, bool ajouteType, string nomChampObjet, bool serialiseChamp) {
            // For an object already written, the existing element is returned and no new one is
            // made, so shared objects and cycles produce a single element.
            if (mObjetMetierSerialized.ContainsKey(objetMetier)) {
                return mObjetMetierSerialized[objetMetier];
            }
            Type type = objetMetier.GetType();
            // In reference mode the field name is discarded: a field named Owner holding a Person
            // is written as <Person>.
            if (string.IsNullOrEmpty(nomChampObjet) || mReference) {
                nomChampObjet = type.Name;
            }

            XElement xElementObjetMetier = new XElement(nomChampObjet);
            // Callers set ajouteType when the runtime type differs from the declared type, so the
            // element records the actual type name.
            if (ajouteType) {
                xElementObjetMetier.Add(new XAttribute("type", type.Name));
            }
            // Registered before the fields are walked, so a field that leads back to this object
            // hits the check above instead of recursing.
            mObjetMetierSerialized[objetMetier] = xElementObjetMetier;
            mXElementSerialized[xElementObjetMetier] = objetMetier;
            // Nested elements are attached at once, which lets GetPosition count their earlier
            // siblings; reference-mode elements wait in their type's list.
            if (!mReference) {
                mXParent.Add(xElementObjetMetier);
            }else{
                List<XElement> list;
                if (!mReferenceTypeSerialized.TryGetValue(type, out list))
                {
                    list = new List<XElement>();
                    mReferenceTypeSerialized[type] = list;
                }
                list.Add(xElementObjetMetier);
            }
            // serialiseChamp is false only from the list branch of TraiteChamp, which writes the
            // fields afterwards.
            if (serialiseChamp) {
                SerializeChampsObjectMetier(objetMetier, xElementObjetMetier);
            }
            return xElementObjetMetier;
        }


        /// <summary>
        /// Serialize les champs de l'objetMetier 
        /// </summary>
        /// <param name="objetMetier"></param>
        /// <param name="xElementObjetMetier"></param>
        private void SerializeChampsObjectMetier(object objetMetier, XElement xElementObjetMetier) {
            Type type = objetMetier.GetType();
            // Registered properties are written before public fields, and fields follow the order
            // returned by Fields.
            try {
                IList<System.Reflection.FieldInfo> fields = mSerializerAssociationManager.Fields(type);
                IList<PropertyInfo> properties = mSerializerAssociationManager.Properties(type);
                // Properties returns null when neither the type nor any base type has registered
                // properties.
                if (properties != null) {
                    foreach (PropertyInfo propertyInfo in properties) {
                        object valeurChamp = propertyInfo.GetValue(objetMetier, null);
                        if (DoitSerialiserValeur(valeurChamp)) {
                            TraiteChamp(xElementObjetMetier, propertyInfo, propertyInfo.PropertyType, propertyInfo.Name, valeurChamp);
                        }
                    }
                }
                foreach (FieldInfo fieldInfo in fields) {
                    object valeurChamp = fieldInfo.GetValue(objetMetier);
                    if (DoitSerialiserValeur(valeurChamp)) {
                        TraiteChamp(xElementObjetMetier, fieldInfo, fieldInfo.FieldType, fieldInfo.Name, valeurChamp);
                    }
                }
            } catch (SerialisationException) {
                throw;
            } catch (Exception ex) {
                System.Diagnostics.Trace.WriteLine("SerializeObject Erreur :" + ex.StackTrace);
                throw new SerialisationException("Erreur lors de la sauvegarde : Objet" + objetMetier.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Traite le champs en fonction du type, seules les liste, objet métier et enum sont traîté.
        /// les autres types sont forcemment des valeurs immédiates ( int,float,double, ou string)
        /// </summary>
        /// <param name="xElementObjetMetier"></param>
        /// <param name="field"></param>
        /// <param name="typeChamp"></param>
        /// <param name="nomChamp"></param>
        /// <param name="valeur"></param>
        private void TraiteChamp(XElement xElementObjetMetier, MemberInfo field, Type typeChamp, string nomChamp, object valeur) {
            // Value types, enums included, and strings are written inline; everything else is an
            // object or a list.
            if (typeChamp.IsValueType || typeChamp.Equals(typeof(String))) {
                SerialiseTypeValeur(xElementObjetMetier, nomChamp, typeChamp, valeur);
            } else {
                // This is null for a property, and every check below returns false on null. So an
                // object-valued property is always written in reference mode and is never skipped.
                FieldInfo fieldInfo1 = field as FieldInfo;
                // Fields registered as ignored are left out entirely, as are back-pointers
                // registered as the destination of an inverse relation.
                if (!mSerializerAssociationManager.Ignore(fieldInfo1) && !mSerializerAssociationManager.EstUnInverse(fieldInfo1)) {
                    bool enComposition = mSerializerAssociationManager.EstDeComposition(fieldInfo1);
                    // Mode and parent are saved here and restored after the value is written, so a
                    // nested field does not change how later siblings are written.
                    bool referenceBackup = mReference;
                    mReference = !enComposition;
                    XElement xParentBackup = mXParent;
                    if (enComposition) {
                        mXParent = xElementObjetMetier;
                    } else {
                        mXParent = mXRoot;
                    }

                    StringBuilder message = new StringBuilder();
                    XElement xElt ;

                    // Any IList value, arrays and List<T> alike, takes the list branch; any other
                    // value is a single object.
                    System.Collections.IList liste = valeur as System.Collections.IList;
                    if (liste != null) {
                        // typechamp est soit un tableau soit un type derivé de IList sinon ça plante
                        Type[] argumentsGeneriques = typeChamp.GetGenericArguments();
                        Type typeElement;
                        if (argumentsGeneriques.Length > 0) {
                            typeElement = argumentsGeneriques[0];
                        } else {
                            typeElement = typeChamp.GetElementType();
                        }
                        List<object> elementAEnregistrerEnFinDeListe = new List<object>();
                        List<XElement> elementAEnregistrerEnFinDeListeUneFoisTraite = new List<XElement>();
                        foreach (object valeurCourante in liste) {
                            // Each scalar item becomes a child element named after the field, e.g.
                            // strings a and b in Codes give <Codes>a</Codes><Codes>b</Codes>.
                            if ((typeElement.IsValueType || typeElement.Equals(typeof(String)))) {
                                var xValeur = new XElement(nomChamp);
                                xValeur.SetValue(valeurCourante);
                                xElementObjetMetier.Add(xValeur);
                            } else {
                                bool deja = mObjetMetierSerialized.ContainsKey(valeurCourante);
                                if (deja ) {
                                    xElt = mObjetMetierSerialized[valeurCourante];
                                } else {
                                    // New items are created without their fields and queued. A
                                    // derived item in a list of its base type gets a type
                                    // attribute.
                                    xElt = SerializeObjectMetier(valeurCourante, !valeurCourante.GetType().Equals(typeElement), nomChamp, false);  
                                    elementAEnregistrerEnFinDeListeUneFoisTraite.Add(xElt);
                                    elementAEnregistrerEnFinDeListe.Add(valeurCourante);
                                }
                                // A freshly nested item needs no reference. Items written in
                                // reference mode, or written earlier, are listed by reference.
                                if (!enComposition || xElt.Parent == null || deja) {
                                    message.AppendFormat(" {0}", GetReference(xElt));
                                }
                            }
                        }
                        // Each item's fields are written only after every item of the list has its
                        // element and reference, in list order.
                        for (int i = 0; i < elementAEnregistrerEnFinDeListe.Count; i++) {
                            SerializeChampsObjectMetier(elementAEnregistrerEnFinDeListe[i], elementAEnregistrerEnFinDeListeUneFoisTraite[i]);
                        }
                        // Trims the leading space left by the format, giving e.g. "/@Protocole.0
                        // /@Protocole.1".
                        message =new StringBuilder( message.ToString().Trim());

                    } else {
                        bool deja = mObjetMetierSerialized.ContainsKey(valeur);
                        // Same rules as for list items, except the fields are written at once.
                        xElt = SerializeObjectMetier(valeur, !valeur.GetType().Equals(typeChamp), nomChamp, true);
                        if (!enComposition || xElt.Parent == null || deja) {
                            message = new StringBuilder(GetReference(xElt));
                        }
                    }
                    // No attribute is written when every item was nested or the list held only
                    // scalars.
                    if (message.Length > 0) {
                        XAttribute xValeur1 = new XAttribute(nomChamp, message.ToString());
                        xElementObjetMetier.Add(xValeur1);
                    }
                    mXParent = xParentBackup;
                    mReference = referenceBackup;
                }
            }
        }

        /// <summary>
        /// Récupère la réference de l'objet ( type.position)
        /// </summary>
        /// <param name="xElt"></param>
        /// <returns></returns>
        private string GetReference(XElement xElt) {
            // End of the parent chain; the path is built from the outermost ancestor inwards.
            if (xElt == null) {
                return "";
            }
            if (mXElementReferenceIDSerialized.ContainsKey(xElt)) {
                return mXElementReferenceIDSerialized[xElt];
            }
            // Example: a Dispositif nested third under Dispositifs, inside a parentless
            // ProjetDeSaisie that is first in its list, gives /@ProjetDeSaisie.0/@Dispositifs.2.
            string s = GetReference(xElt.Parent) + "/@" + xElt.Name + "." + GetPosition(xElt);
            mXElementReferenceIDSerialized[xElt] = s;
            return s;
        }


        /// <summary>
        /// Calcule la position dans l'element xElt
        /// </summary>
        /// <param name="xElt"></param>
        /// <returns></returns>
        private int GetPosition(XElement xElt) {
            int iPosition = 0;
            if (xElt.Parent != null) {
                XElement currentElt = xElt;
                // Starts at -1 because the loop also counts xElt itself. Only the unbroken run of
                // same-named elements just before it is counted, so in <A/><B/><B/><B/> the last B
                // gets 2.
                iPosition = -1;
                while ( currentElt != null && currentElt.Name.Equals(xElt.Name)) {
                    currentElt = currentElt.PreviousNode as XElement;
                    iPosition++;
                }
            } else {
                // A parentless element takes its index in the list for its object's runtime type;
                // an unknown element, such as the root, takes 0.
                if (mXElementSerialized.ContainsKey(xElt)) {
                    object o = mXElementSerialized[xElt];
                    if (mReferenceTypeSerialized.ContainsKey(o.GetType())){
                        List<XElement> l = mReferenceTypeSerialized[o.GetType()];
                        iPosition = l.IndexOf(xElt);
                        if (iPosition == -1) {
                            iPosition = 0;
                        }                                   
                    }else{
                        iPosition = 0;
                    }
                }
            }
            return iPosition;
        }


        /// <summary>
        /// méthode qui détermine si on doit serialiser un champ d'un objet metier:
        /// Les valeurs immédiates à 0 ne sont pas sérialisée ( int,double...)
        /// </summary>
        /// <param name="valeurChamp"></param>
        /// <returns></returns>
        private static bool DoitSerialiserValeur(object valeurChamp) {
            // Null, an int, float or double equal to zero, false, DateTime.MinValue, empty strings
            // and empty lists are skipped. Every other value is written even at its default,
            // including other numeric types, enums and objects that are not lists.
            if (valeurChamp == null) {
                return false;
            } else if (valeurChamp is int) {
                return !((int)valeurChamp == 0);
            } else if (valeurChamp is float) {
                return !((float)valeurChamp == 0);
            } else if (valeurChamp is double) {
                return !((double)valeurChamp == 0);
            } else if (valeurChamp is bool) {
                return (bool)valeurChamp;
            } else if (valeurChamp is DateTime) {
                return DateTime.MinValue != (DateTime)valeurChamp;
            } else if (valeurChamp is string) {
                return !string.IsNullOrEmpty(valeurChamp.ToString());
            } else {
                System.Collections.IList liste = valeurChamp as System.Collections.IList;
                return (liste == null) || (liste.Count > 0);
            }
        }
    }
}
