namespace Talbezo.Adonis.Transfert
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Gestionnaire pour la Sérialisation & la Désérialisation 
    /// </summary>
    public class SerialisationManager
    {
        /// <summary>
        /// Mécanisme de chargement des types
        /// </summary>
        private InternalDeserialisation mInternalDeserialisation;

        /// <summary>
        /// Mécanisme pour sérialiser
        /// </summary>
        private InternalSerialisation mInternalSerialisation;

        /// <summary>
        /// Gère les relations inverses
        /// </summary>
        private SerialisationAssociationManager mSerializerAssociationManager = new SerialisationAssociationManager();

        /// <summary>
        /// Initializes a new instance of the <see cref="SerialisationManager"/> class.
        /// </summary>
        public SerialisationManager()
        {
            this.mInternalDeserialisation = new InternalDeserialisation(this.mSerializerAssociationManager);
            this.mInternalSerialisation = new InternalSerialisation(this.mSerializerAssociationManager);
        }

        /// <summary>
        /// Gets le gestionnaire des champs/propriétés etat relations inverses
        /// </summary>
        public SerialisationAssociationManager SerializerAssociation
        {
            get { return this.mSerializerAssociationManager; }
        }

        /// <summary>
        /// Ferme le fichier xml et clear les structures de cache utilisés pour charger les objets métier
        /// </summary>
        public void Close()
        {
            if (this.mInternalDeserialisation != null)
            {
                this.mInternalDeserialisation.Close();
            }

            if (this.mInternalSerialisation != null)
            {
                this.mInternalSerialisation.Close();
            }
        }

        /// <summary>
        /// Initialise la Sérialisation pour les besoins de la saisie de terrain
        /// </summary>
        public void InitialiseSerialisationSaisie(bool traiteTransfert)
        {
            if (!traiteTransfert)
            {
                this.SerializerAssociation.EnregistreChampAIgnorer(typeof(ModeleMetier.NSaisieTerrain.Saisie), "Plateforme");
                this.SerializerAssociation.EnregistreChampAIgnorer(typeof(ModeleMetier.NSaisieTerrain.Saisie), "ProjetDeSaisie");

                this.SerializerAssociation.EnregistreChampAIgnorer(typeof(ModeleMetier.NSaisieTerrain.MesureVariable), "ObjetMetier");
                this.SerializerAssociation.EnregistrePropriete(typeof(ModeleMetier.NSaisieTerrain.MesureVariable), "ObjetMetierId");
                this.SerializerAssociation.EnregistreChampAIgnorer(typeof(ModeleMetier.NSaisieTerrain.MesureVariable), "CodeEtat");
                this.SerializerAssociation.EnregistrePropriete(typeof(ModeleMetier.NSaisieTerrain.MesureVariable), "CodeEtatId");
                this.SerializerAssociation.EnregistrePropriete(typeof(ModeleMetier.NSaisieTerrain.MesureVariable), "NomVariable");

                this.SerializerAssociation.EnregistreChampAIgnorer(typeof(ModeleMetier.NProjetDeSaisie.Metadonnee), "ObjetMetier");
                this.SerializerAssociation.EnregistrePropriete(typeof(ModeleMetier.NProjetDeSaisie.Metadonnee), "ObjetMetierId");

                this.SerializerAssociation.EnregistreChampAIgnorer(typeof(ModeleMetier.NProjetDeSaisie.Variables.Variable), "VariableConnectee");
                this.SerializerAssociation.EnregistreChampAIgnorer(typeof(ModeleMetier.NProjetDeSaisie.Variables.Variable), "MesuresVariablesPrechargees");
                this.SerializerAssociation.EnregistrePropriete(typeof(ModeleMetier.NProjetDeSaisie.Variables.Variable), "VariableConnecteId");
            }

            this.SerializerAssociation.EnregistreChampComposition(typeof(ModeleMetier.NSaisieTerrain.Saisie), "Variables");
            this.SerializerAssociation.EnregistreChampComposition(typeof(ModeleMetier.NSaisieTerrain.Saisie), "TestsEchoues");

            this.SerializerAssociation.EnregistreChampComposition(typeof(ModeleMetier.NProjetDeSaisie.Variables.Variable), "Tests");
            this.SerializerAssociation.EnregistreChampComposition(typeof(ModeleMetier.NProjetDeSaisie.Variables.Variable), "Echelle");

            this.SerializerAssociation.EnregistreChampComposition(typeof(ModeleMetier.NSaisieTerrain.MesureVariable), "MesuresGenerees");
            
            this.SerializerAssociation.EnregistreTypeComposition(typeof(ModeleMetier.NConceptDeBase.MinMax));
        }

        /// <summary>
        /// Sauve un objet métier dans le fichier <paramref name="nomFichier"/>
        /// </summary>
        /// <param name="objetMetier">Le type de l'objet métier</param>
        /// <param name="nomFichier">Le nom du fichier à charger</param>
        public void SauveObjetMetier(object objetMetier, string nomFichier)
        {
            this.mInternalSerialisation.SauveObjetMetier(objetMetier, nomFichier);
        }

        /// <summary>
        /// Renvoie un SerialisationXml de l'objetMétier.
        /// </summary>
        /// <param name="objetMetier">Le type de l'objet métier</param>
        /// <returns>L'objet métier <paramref name="objetMetier"/></returns>
        public XDocument SerializeObjetMetierXml<T>(ICollection<T> objetMetier)
        {
            return this.mInternalSerialisation.SerializeObjetMetierXml<T>(objetMetier);
        }

        /// <summary>
        /// Charge le dernier fichier importé
        /// </summary>
        /// <param name="typeObjetMetier">Le type de l'objet métier</param>
        /// <returns>L'objet métier <paramref name="typeObjetMetier"/></returns>
        public object Charger(System.Type typeObjetMetier)
        {
            return this.mInternalDeserialisation.LoadModelType(null, typeObjetMetier);
        }

        public IList<T> ChargerList<T>(System.Type typeObjetMetier) where T : class
        {
            return this.mInternalDeserialisation.LoadListModelType<T>(typeObjetMetier);
        }

        /// <summary>
        /// Charge le dernier fichier importé
        /// </summary>
        /// <param name="parentTypeObjetMetier">Le type de l'objet métier parent</param>
        /// <param name="typeObjetMetier">Le type de l'objet métier</param>
        /// <returns>L'objet métier <paramref name="typeObjetMetier"/></returns>
        public object Charger(System.Type parentTypeObjetMetier, System.Type typeObjetMetier)
        {
            return this.mInternalDeserialisation.LoadModelType(parentTypeObjetMetier, typeObjetMetier);
        }

        /// <summary>
        /// Charge un objet métier
        /// </summary>
        /// <param name="nomFichier">Le nom du fichier à charger</param>
        /// <param name="typeObjetMetier">Le type de l'objet métier</param>
        /// <returns>L'objet métier <paramref name="typeObjetMetier"/></returns>
        public object Charger(string nomFichier, System.Type typeObjetMetier)
        {
            this.mInternalDeserialisation.ImporteFichier(nomFichier);
            return this.mInternalDeserialisation.LoadModelType(null, typeObjetMetier);
        }

        /// <summary>
        /// Charge un objet métier
        /// </summary>
        /// <param name="xml">le xml en chaine de caractère</param>
        /// <param name="typeObjetMetier">Le type de l'objet métier</param>
        /// <returns>L'objet métier <paramref name="typeObjetMetier"/></returns>
        internal object ChargerXml(string xml, System.Type typeObjetMetier)
        {
            this.mInternalDeserialisation.ImporteXml(xml);
            return this.mInternalDeserialisation.LoadModelType(null, typeObjetMetier);
        }
    }
}
