using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using System.IO;

namespace Talbezo.Adonis.Services.Dao
{
	/// <summary>
	/// Gestion de la serialization
	/// On crée chaque serializer une fois pour toute.
	/// La création d'un Serializer est hors norme d'un point de vu de la gestion memoire
	/// Voir la doc de la classe XmlSerializer : http://msdn2.microsoft.com/fr-fr/library/system.xml.serialization.xmlserializer.aspx
	/// </summary>
	public static class XmlSerializerManager
	{
		private static Dictionary<Type, XmlSerializer> serializers = new Dictionary<Type, XmlSerializer>();

		public static void Sauver(Object objet, string fichier)
		{
			if (objet != null && !string.IsNullOrEmpty(fichier))
			{
				lock (serializers)
				{
					XmlSerializer serializer = GetSerializer(objet.GetType());
					using (FileStream fs = File.Open(fichier, FileMode.Create, FileAccess.Write))
					{
                        serializer.Serialize(fs, objet);
					}
				}
			}
		}

		public static Object Charger(string fichier, Type typeObjetMetier)
		{
			Object objet = null;
			if (!string.IsNullOrEmpty(fichier) && File.Exists(fichier))
			{
				lock(serializers)
				{
                    XmlSerializer serializer = GetSerializer(typeObjetMetier);
					using (FileStream fs = File.Open(fichier, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						objet = serializer.Deserialize(fs);
					}
				}
			}

			return objet;
		}

        /// <summary>
        /// Create and save the XmlSerializer associated to the typeObjectMetier
        /// </summary>
        /// <param name="typeObjectMetier">ObjetMetier type</param>
        /// <param name="atributeOverides">List of attributes to be overridden from ObjetMetier type</param>
        public static void CreerSerializer(Type typeObjectMetier, XmlAttributeOverrides atributeOverides)
        {
            lock (serializers)
            {
                if (!serializers.ContainsKey(typeObjectMetier))
                {
                    serializers[typeObjectMetier] = new XmlSerializer(typeObjectMetier, atributeOverides, null, null, null);
                }
            }
        }

        /// <summary>
        /// Return the XmlSerializer associated to the typeObjectMetier
        /// </summary>
        /// <param name="typeObjectMetier">ObjetMetier type</param>
        /// <returns>the XmlSerializer associated to the typeObjectMetier. Exception is the serializer isn't already created (ensure you had called CreerSerialiser before this function)</returns>
        private static XmlSerializer GetSerializer(Type typeObjectMetier)
		{
			XmlSerializer serializer = null;
			if (serializers.ContainsKey(typeObjectMetier))
				serializer = serializers[typeObjectMetier];
			else
			{
				throw new AdonisDaoException(string.Format(CultureInfo.CurrentCulture, "Le serializer pour {0} n'est pas enregistré!", typeObjectMetier.Name));
			}

			return serializer;
		}
	}
}
