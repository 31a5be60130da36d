namespace Talbezo.Adonis.Transfert
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;

    internal class InternalDeserialisation
    {
        /// <summary>
        /// Nom de l'attribut xml portant le type réel de l'objet métier
        /// </summary>
        private const string cstrAttributTypeXml = "type";

        /// <summary>
        /// Le document Xml du fichier importé
        /// </summary>
        private XDocument mXDocument;

        /// <summary>
        /// Configuration des champs/propriétés ayant des relations inverses
        /// </summary>
        private SerialisationAssociationManager mSerializerAssociationManager;

        /// <summary>
        /// Cache des objets déjà chargés
        /// </summary>
        private Dictionary<XElement, object> mObjetMetierCharge = new Dictionary<XElement, object>();

        /// <summary>
        /// Initializes a new instance of the InternalDeserialisation class.
        /// </summary>
        /// <param name="serializerAssociationManager">Accès aux informations des relations inverses</param>
        internal InternalDeserialisation(SerialisationAssociationManager serializerAssociationManager)
        {
            this.mSerializerAssociationManager = serializerAssociationManager;
        }

        /// <summary>
        /// Importe un fichier XML
        /// </summary>
        /// <param name="nomFichier">Le nom du fichier à charger</param>
        internal void ImporteFichier(string nomFichier)
        {
            this.mObjetMetierCharge = new Dictionary<XElement, object>();
            if (System.IO.File.Exists(nomFichier))
            {
                using (var myFile = System.IO.File.OpenText(nomFichier))
                using (var reader = XmlReader.Create(myFile, CreeParametresLecture()))
                {
                    this.mXDocument = XDocument.Load(reader);
                }
            }
            else
            {
                this.mXDocument = null;
                this.mObjetMetierCharge = null;
            }
        }

        /// <summary>
        /// Close - Termine l'import
        /// </summary>
        internal void Close()
        {
            if (this.mObjetMetierCharge != null)
            {
                this.mObjetMetierCharge.Clear();
            }

            this.mXDocument = null;
            this.mObjetMetierCharge = null;
        }

        /// <summary>
        /// Importe un Xml
        /// </summary>
        /// <param name="xml">Le xml dans une chaine de caractère</param>
        internal void ImporteXml(string xml)
        {
            using (var texte = new System.IO.StringReader(xml))
            using (var reader = XmlReader.Create(texte, CreeParametresLecture()))
            {
                this.mXDocument = XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Paramètres de lecture xml sans résolution d'entités externes
        /// </summary>
        /// <returns>les paramètres de lecture</returns>
        private static XmlReaderSettings CreeParametresLecture()
        {
            return new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };
        }

        /// <summary>
        /// Charge un objet métier
        /// </summary>
        /// <param name="parentType">Le type de l'objet métier parent de l'objet à charger, ou null si pas de parent</param>
        /// <param name="modelType">Le type de l'objet métier soit l'objet à charger</param>
        /// <returns>L'objet métier de type <paramref name="modelType"/></returns>
        internal object LoadModelType(Type parentType, Type modelType)
        {
            if (this.mXDocument != null)
            {
                var xEltofModel = this.mXDocument.Root;
                if (parentType != null)
                {
                    xEltofModel = getFirstElement(this.mXDocument.Root, parentType.Name);
                }

                if (xEltofModel == null)
                {
                    xEltofModel = this.mXDocument.Root;
                }

                xEltofModel = getFirstElement(xEltofModel, modelType.Name);
                if (xEltofModel == null)
                {
                    xEltofModel = this.mXDocument.Root;
                }

                return this.TraiteCreationObjetMetier(xEltofModel, modelType);
            }

            return null;
        }

        internal IList<T> LoadListModelType<T>(Type modelType) where T : class
        {
            List<T> result = null;
            if (this.mXDocument != null)
            {
                var xEltofModel = mXDocument.Root;
                var tabxEltofModel = getAllElements(xEltofModel, modelType.Name);
                if (tabxEltofModel != null)
                {
                    result = new List<T>();
                    foreach (var xModel in tabxEltofModel)
                    {
                        T itemMetier = TraiteCreationObjetMetier(xModel, modelType) as T;
                        if (itemMetier != null && !result.Contains(itemMetier))
                        {
                           result.Add(itemMetier);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Retourne tous les éléments xml correspondant à la recherche
        /// Peut contenir des espaces 
        /// exemple:
        /// @name.0  /ProjetDeSaisie/Variables/Variable @VariableConnectee.2 @nom.0"/Tableaux/Tableau" "Nom" 
        /// </summary>
        /// <param name="referenceElement">Id à rechercher</param>
        /// <param name="root">réperoire racine</param>
        /// <returns>tous les éléments xml correspondant</returns>
        public XElement[] GetReferenceElements(string referenceElement, XElement root)
        {
            var tabReferenceElement = referenceElement.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var length = tabReferenceElement.Count();
            XElement[] result = null;
            if (length > 0)
            {
                result = new XElement[length];
                for (int i = 0; i < length; i++)
                {
                    result[i] = GetReferenceElement(tabReferenceElement[i], root);
                }
            }
            return result;
        }

        /// <summary>
        /// Retourne le premier élément xml en utilisant l'id de référence
        /// </summary>
        /// <param name="referenceElement">Id à rechercher</param>
        /// <param name="root">réperoire racine</param>
        /// <returns>le premier élément xml correspondant</returns>
        public XElement GetReferenceElement(string referenceElement, XElement root)
        {
            XElement result = null;
            try
            {
                referenceElement = referenceElement.Trim();
                if (string.IsNullOrEmpty(referenceElement))
                {
                    return null;
                }

                var refElementDecomposed = referenceElement.Split('/');
                result = root;
                foreach (var refElt in refElementDecomposed)
                {
                    if (!string.IsNullOrEmpty(refElt))
                    {
                        string nomElement;
                        string index;

                        if (refElt.StartsWith("@"))
                        {
                            int indexPoint = refElt.IndexOf('.');
                            if (indexPoint == -1)
                            {
                                nomElement = refElt.Substring(1, refElt.Length - 1);
                                index = "0";
                            }
                            else
                            {
                                nomElement = refElt.Substring(1, indexPoint - 1);
                                index = refElt.Substring(indexPoint + 1);
                            }                            
                        }
                        else
                        {
                            nomElement = null;
                            index = refElt;
                        }

                        int p = int.Parse(index, System.Globalization.CultureInfo.InvariantCulture);
                        System.Collections.Generic.IEnumerable<XElement> elementsFils;
                        if (nomElement != null)
                        {
                            elementsFils = result.Elements(nomElement);    
                        }
                        else
                        {
                            elementsFils = result.Elements();
                        }
                        result = elementsFils.ElementAt(p);
                    }
                }
            }
            catch (Exception exep)
            {
                throw new SerialisationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Erreur lors de la recherche du noeud {0}. Contexte: GetElement \r\nMessage:{1}", referenceElement, exep.Message), exep);
            }

            return result;
        }

        /// <summary>
        /// Retourne le premier xml element ayant le nom <paramref name="name"/>
        /// </summary>
        /// <param name="xElementRacine">l'element xml racine</param>
        /// <param name="name">nom du tag xml elt à chercher</param>
        /// <returns>le premier xml element dans <paramref name="xElementRacine"/></returns>
        private static XElement getFirstElement(XElement xElementRacine, string name)
        {
            return xElementRacine.Elements().FirstOrDefault(elt => name.Equals(elt.Name.LocalName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Retourne tous les xml element ayant le nom <paramref name="name"/>
        /// </summary>
        /// <param name="xElementRacine">l'element xml racine</param>
        /// <param name="name">nom du tag xml elt à chercher</param>
        /// <returns>tous les xml element dans <paramref name="xElementRacine"/></returns>
        private static IEnumerable<XElement> getAllElements(XElement xElementRacine, string name)
        {
            return xElementRacine.Elements().Where(elt => name.Equals(elt.Name.LocalName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Retourne le premier xml attribut ayant le nom <paramref name="name"/>
        /// </summary>
        /// <param name="xElementRacine">l'element xml racine</param>
        /// <param name="name">nom du attribut d'un tag xml elt à chercher</param>
        /// <returns>le premier xml attribut dans <paramref name="xElementRacine"/></returns>
        private static XAttribute getFirstAttribute(XElement xElementRacine, string name)
        {
            return xElementRacine.Attributes().FirstOrDefault(elt => name.Equals(elt.Name.LocalName, StringComparison.Ordinal));
        }

        /// <summary>
        /// Traite les attributs du xml et alimente l'objet métier <paramref name="objetMetier"/>
        /// </summary>
        /// <param name="xElementRacine">le xml élément racine</param>
        /// <param name="objetMetier">l'object métier à alimenter</param>
        /// <param name="fields">l'objet métier fields</param>
        private void TraiteAttributs(XElement xElementRacine, object objetMetier, List<MemberInfo> fields)
        {
            var xAttributs = xElementRacine.Attributes();
            foreach (var xAttribut in xAttributs)
            {
                string nomAttribut = xAttribut.Name.LocalName;
                if (!string.Equals(nomAttribut, cstrAttributTypeXml, StringComparison.Ordinal))
                {
                    var member = fields.Find(t => t.Name.Equals(nomAttribut, StringComparison.InvariantCultureIgnoreCase)); 
                    FieldInfo fld = member as FieldInfo;
                    PropertyInfo pptr = null;
                    if (fld == null && member != null)
                    {
                        pptr = member as PropertyInfo;
                    }

                    if (fld == null && pptr == null)
                    {
                        System.Diagnostics.Trace.WriteLine("TraiteAttributs le champ " + nomAttribut + "n'existe pas sur le modèle métier!!");
                        continue;
                    }

                    Type typeChamp;
                    if (fld != null)
                    {
                        typeChamp = fld.FieldType;
                    }
                    else
                    {
                        typeChamp = pptr.PropertyType;
                    }

                    if (this.mSerializerAssociationManager.Ignore(typeChamp))
                    {
                        fields.Remove(fld);
                        continue;
                    }

                    if (typeChamp.IsValueType || typeChamp.Equals(typeof(string)))
                    {
                        // Si c'est un type valeur ou  une chaine nous avons directement la valeur
                        fields.Remove(fld);
                        if (fld != null)
                        {
                            fld.SetValue(objetMetier, ConvertFromString(typeChamp, xAttribut.Value));
                        }
                        else
                        {
                            pptr.SetValue(objetMetier, ConvertFromString(typeChamp, xAttribut.Value), null);
                        }
                    }
                    else
                    {
                        if (fld == null)
                        {
                            // PAS de Serialization des propriétés
                            continue;
                        }

                        if (typeof(System.Collections.IList).IsAssignableFrom(typeChamp))
                        {
                            // On a affaire à une liste d'éléments
                            var elementsListeConcernee = this.GetReferenceElements(xAttribut.Value, mXDocument.Root);
                            this.TraiteListe(fld, objetMetier, elementsListeConcernee);
                        }
                        else
                        {
                            // On a affaire à un élément référencé
                            fields.Remove(fld);
                            var eltIdconcerne = this.GetReferenceElement(xAttribut.Value, mXDocument.Root);
                            if (eltIdconcerne != null)
                            {
                                var item = TraiteCreationObjetMetier(eltIdconcerne, typeChamp);
                                this.GereRelationInverse(objetMetier, fld, item);
                                fld.SetValue(objetMetier, item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Traite les éléments du xml et alimente l'objet métier <paramref name="objetMetier"/>
        /// </summary>
        /// <param name="xElementRacine">le xml élément racine</param>
        /// <param name="objetMetier">l'object métier à alimenter</param>
        /// <param name="fields">l'objet métier fields</param>
        private void TraiteElements(XElement xElementRacine, object objetMetier, List<MemberInfo> fields)
        {
            var tabElementFils = xElementRacine.Elements();
            // Remarque: on ne garde pas l'ordre des xml en groupant par le nom du champ
            var tabElementFilsGrouped = tabElementFils.GroupBy(xmlElt => xmlElt.Name.LocalName);
            foreach (var xmlGrouped in tabElementFilsGrouped)
            {
                string nomVariable = xmlGrouped.Key;
                // On recherche le champ correspondant: Uniquement les champs
                var member = fields.Find(t => t.Name.Equals(nomVariable, StringComparison.InvariantCultureIgnoreCase));
                if (member == null)
                {
                    System.Diagnostics.Trace.WriteLine("TraiteAttributs le champ " + nomVariable + "n'existe pas sur le modèle métier!!");
                    continue;
                }

                fields.Remove(member);
                PropertyInfo pptr = null;
                Type typeChamp = null;
                FieldInfo fld = member as FieldInfo;
                if (fld == null)
                {
                    pptr = member as PropertyInfo;
                    typeChamp = pptr.PropertyType;
                }
                else
                {
                    typeChamp = fld.FieldType;
                }

                var items = xmlGrouped;
                if (items != null && items.Count() > 0)
                {
                    if (typeof(System.Collections.IList).IsAssignableFrom(typeChamp) && fld != null)
                    {
                        // On a affaire à une liste d'éléments
                        this.TraiteListe(fld, objetMetier, items.ToArray());
                    }
                    else
                    {
                        // On a affaire à un élément fils
                        var item = this.TraiteCreationObjetMetier(items.First(), typeChamp);
                        if (fld != null)
                        {
                            GereRelationInverse(objetMetier, fld, item);
                            fld.SetValue(objetMetier, item);
                        }
                        else
                        {
                            pptr.SetValue(objetMetier, item, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Traite les relations inverses associé à la composition <paramref name="field"/> 
        /// </summary>
        /// <param name="objetMetier">L'objet métier Composite </param>
        /// <param name="field">Le champ/propriété de composition de l'objet métier</param>
        /// <param name="item">Un objet composé de <paramref name="objetMetier"/></param>
        private void GereRelationInverse(object objetMetier, FieldInfo field, object item)
        {
            FieldInfo fieldInverse = mSerializerAssociationManager.Inverse(field);
            if (fieldInverse != null)
            {
                fieldInverse.SetValue(item, objetMetier);
            }
        }

        /// <summary>
        /// Crée l'objet Métier et invoque Serialize 
        /// </summary>
        /// <param name="xObjetMetier">le xml à partir duquel on crée l'objet méier</param>
        /// <param name="objetMetierType">Le type de l'objet métier à créer</param>
        /// <returns>l'objet métier alimenté à partir du xml passé en paramètre</returns>
        private object TraiteCreationObjetMetier(XElement xObjetMetier, Type objetMetierType)
        {
            object objetMetier = null;
            // Gestion de l'élément déjà existant pour éviter les doublons
            if (this.mObjetMetierCharge.ContainsKey(xObjetMetier))
            {
                return this.mObjetMetierCharge[xObjetMetier];
            }

            try
            {
                // Si c'est un type valeur ou  une chaine nous avons directement la valeur
                if (objetMetierType.IsValueType
                    || objetMetierType.Equals(typeof(string)))
                {
                    return ConvertFromString(objetMetierType, xObjetMetier.Value);
                }

                var xAttribut = getFirstAttribute(xObjetMetier, cstrAttributTypeXml);
                string typeStr = null;

                // On recherche le vrai type, l'objetMetierType peut être une classe de base
                // typeStr = @"ModeleMetier+NDossierDeSaisie+Variables.VariableVecteur"
                if (xAttribut != null)
                {
                    typeStr = xAttribut.Value;
                    var index = typeStr.LastIndexOf(':');
                    typeStr = typeStr.Substring(index + 1);
                }

                if (typeStr != null)
                {
                    Type typeReel = (from t in objetMetierType.Assembly.GetTypes() where
                                        t.Name.Equals(typeStr, StringComparison.InvariantCultureIgnoreCase)
                                    select t).FirstOrDefault();

                    if (typeReel != null)
                    {
                        objetMetierType = typeReel;
                    }
                }

                objetMetier = Activator.CreateInstance(objetMetierType);
                this.mObjetMetierCharge[xObjetMetier] = objetMetier;
                var fields = new List<MemberInfo>(objetMetierType.GetFields());
                var properties = mSerializerAssociationManager.Properties(objetMetierType);
                if (properties != null)
                {
                    foreach (var pty in properties)
                    {
                        fields.Add(pty);
                    }
                }

                // XMLElt traitement des atributs du xml 
                this.TraiteAttributs(xObjetMetier, objetMetier, fields);

                // Traitement des xml fils
                this.TraiteElements(xObjetMetier, objetMetier, fields);
            }
            catch (SerialisationException)
            {
                throw;
            }
            catch (Exception exep)
            {
                System.Diagnostics.Trace.WriteLine("CreeEtChargeObjetMetier Erreur:" + exep.StackTrace);
                throw new SerialisationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Erreur lors de l'initialisation de l'objet {0}. {1} Contexte: CreeEtChargeObjetMetier \r\nMessage:{2}", objetMetierType.Name, xObjetMetier.Name, exep.Message), exep);
            }

            return objetMetier;
        }

        /// <summary>
        /// Retourne la valeur d'un type textefield ou le nom de l'enumeration
        /// </summary>
        /// <param name="typeChamp">le type du champ sur lequel on souhaite remonter la valeur</param>
        /// <param name="valeurChamp">la valeur à tranformer</param>
        /// <returns>la valeur correctement transformée</returns>
        private static object ConvertFromString(Type typeChamp, string valeurChamp)
        {
            const string messageOrig = "Erreur lors de la création de la valeur du champ {0} de type {1} \n Vérifier que le fichier n'est pas obsolète\nDétails internes - ConvertFromString\n{2}";
            try
            {
                // gère la valeur nulle
                if (typeChamp.IsGenericType)
                {
                    var types = typeChamp.GetGenericArguments();
                    if (types.Length > 0)
                    {
                        typeChamp = types[0];
                    }
                }

                if (typeChamp == typeof(int))
                {
                    return int.Parse(valeurChamp, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (typeChamp == typeof(float))
                {
                    return float.Parse(valeurChamp, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (typeChamp == typeof(double))
                {
                    return double.Parse(valeurChamp, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (typeChamp == typeof(bool))
                {
                    return bool.Parse(valeurChamp);
                }

                if (typeChamp == typeof(DateTime))
                {
                    return DateTime.Parse(valeurChamp, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (typeChamp.IsEnum)
                {
                    try
                    {
                        return Enum.Parse(typeChamp, valeurChamp, true);
                    }
                    catch (Exception)
                    {
                        // Traite le cas des accents dans les enum avec champ textefield
                        FieldInfo[] champsEnum = typeChamp.GetFields(BindingFlags.Static | BindingFlags.Public);
                        var enumerationField = from p in champsEnum where p.Name.Replace("_", string.Empty).Equals(valeurChamp, StringComparison.CurrentCultureIgnoreCase) select p;
                        var fld = enumerationField.Single();
                        return fld.GetValue(null);
                    } 
                }

                return valeurChamp;
            }
            catch (Exception exception)
            {
                string message = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture, 
                    messageOrig,
                    valeurChamp,
                    typeChamp.Name,
                    exception.Message);
                System.Diagnostics.Trace.WriteLine("ConvertFromString Erreur:" + exception.Message);
                throw new SerialisationException(message, exception);
            }
        }

        /// <summary>
        /// Remplit une liste <paramref name="fieldListe"/> du type concret contenu dans la liste avec l'objet <paramref name="objetMetier"/>
        /// </summary>
        /// <param name="fieldListe">le champ de l'objet métier sous forme de liste</param>
        /// <param name="objetMetier">l'object métier associé à la liste</param>
        /// <param name="elementDeLaListe">les element fils du tag xml correspondant à la liste associé à l'objet métiet</param>
        private void TraiteListe(FieldInfo fieldListe, object objetMetier, XElement[] elementDeLaListe)
        {
            // recherche du type de l'objet de la liste
            try
            {
                // ICollection<Departement>
                Type typeListe = fieldListe.FieldType;
                object valeurListe = fieldListe.GetValue(objetMetier);
                System.Collections.IList listeReference = valeurListe as System.Collections.IList;
                Array tabReference = null;
                Type typeElement = null;

                Type[] types = typeListe.GetGenericArguments();
                if (types.Length > 0)
                {
                    typeElement = types[0];
                }
                else
                {
                    typeElement = typeListe.GetElementType();
                }

                // si le type est ignoré on le zappe                
                if (this.mSerializerAssociationManager.Ignore(typeElement))
                {
                    return;
                }                

                if (valeurListe == null)
                {
                    if (typeListe.IsArray)
                    {
                        valeurListe = Array.CreateInstance(typeElement, elementDeLaListe.Length);
                        tabReference = valeurListe as Array;
                    }
                    else
                    {
                        valeurListe = fieldListe.GetValue(objetMetier);
                        if (valeurListe == null)
                        {
                            valeurListe = Activator.CreateInstance(typeListe);
                        }
                    }

                    fieldListe.SetValue(objetMetier, valeurListe);
                    listeReference = valeurListe as System.Collections.IList;
                }

                if (elementDeLaListe != null)
                {
                    int index = 0;
                    foreach (var fils in elementDeLaListe)
                    {
                        var item = this.TraiteCreationObjetMetier(fils, typeElement);
                        GereRelationInverse(objetMetier, fieldListe, item);

                        // Alimentation de la liste
                        if (tabReference != null)
                        {
                            tabReference.SetValue(item, index);
                        }
                        else if (listeReference != null && !listeReference.Contains(item))
                        {
                            listeReference.Add(item);
                        }

                        index++;
                    }
                }
            }
            catch (SerialisationException)
            {
                throw;
            }
            catch (Exception exep)
            {
                string message = "TraiteListe Erreur: (" + fieldListe.Name + ") :" + exep.Message;
                System.Diagnostics.Trace.WriteLine(message);
                throw new SerialisationException(message, exep);
            }
        }
    }
}
