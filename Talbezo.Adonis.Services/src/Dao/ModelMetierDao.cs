using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NGraphique;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using Talbezo.Adonis.Services.Parameters;
using Talbezo.Adonis.Transfert;

namespace Talbezo.Adonis.Services.Dao
{
    /// <summary>
    /// Accès au projet de saisie courant (projet.xml): son chargement, ce que les écrans en lisent,
    /// et l'écriture des objets créés, modifiés ou supprimés sur le terrain.
    /// </summary>
    public sealed class ModelMetierDao : AbstractDao
    {
        private const string ConfigurationGraphFichier = "ConfigurationGraph.xml";

        private static readonly ModelMetierDao mInstance = new ModelMetierDao();

        private List<NatureZHE> mNaturesZhe = new List<NatureZHE>();
        private ConfigurationGraph mConfigurationGraph = new ConfigurationGraph();
        private bool mModifie;

        private ModelMetierDao()
            : base(typeof(ProjetDeSaisie))
        {
            XmlSerializerManager.CreerSerializer(typeof(ConfigurationGraph), null);
        }

        public static ModelMetierDao Instance
        {
            get { return mInstance; }
        }

        protected internal override XmlAttributeOverrides AttributesOverrides
        {
            get { return null; }
        }

        public ProjetDeSaisie ProjetSaisieCourant
        {
            get { return ObjectMetierCourant as ProjetDeSaisie; }
        }

        /// <summary>
        /// Les dispositifs du projet
        /// </summary>
        public IEnumerable<Dispositif> Dispositifs
        {
            get { return ProjetSaisieCourant == null ? new List<Dispositif>() : ProjetSaisieCourant.Dispositifs; }
        }

        /// <summary>
        /// Tous les dispositifs de la plateforme du projet
        /// </summary>
        public IEnumerable<Dispositif> TousDispositifs
        {
            get
            {
                if (ProjetSaisieCourant == null || ProjetSaisieCourant.Plateforme == null)
                {
                    return Dispositifs;
                }
                return ProjetSaisieCourant.Plateforme.Dispositifs.Union(Dispositifs);
            }
        }

        /// <summary>
        /// Vrai quand les parcelles du projet sont surfaciques: les feuilles sont alors les PU
        /// </summary>
        public bool ModePuSurfacique
        {
            get { return Dispositifs.Any(d => d.PuSurfacique); }
        }

        public IList<CodeEtat> CodeEtats
        {
            get { return ProjetSaisieCourant == null ? new List<CodeEtat>() : ProjetSaisieCourant.CodesEtats; }
        }

        /// <summary>
        /// Les natures des ZHE du projet
        /// </summary>
        public ICollection<NatureZHE> NaturesZhe
        {
            get { return mNaturesZhe; }
        }

        /// <summary>
        /// La maille du plan de la plateforme (null si le bureau n'en donne pas)
        /// </summary>
        public StructureGraphique StructureGraph
        {
            get { return (ProjetSaisieCourant == null || ProjetSaisieCourant.Plateforme == null) ? null : ProjetSaisieCourant.Plateforme.StructureGraphique; }
        }

        public ConfigurationGraph ConfigurationGraph
        {
            get { return mConfigurationGraph; }
        }

        /// <summary>
        /// Ce qui a été réalisé du projet en cours: sa saisie
        /// </summary>
        public SaisieDao RealiseProjetEnCours
        {
            get { return SaisieDao.Instance; }
        }

        public override void Chargement(string fichier)
        {
            GestionnaireDeReference.Instance.Vider();
            base.Chargement(fichier);
        }

        protected override void InitialiseObjetApresChargement(SerialisationManager sManager)
        {
            mModifie = false;
            mNaturesZhe = new List<NatureZHE>();
            ObjetMetierParcours parcours = new ObjetMetierParcours();
            parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
            parcours.ParcoursZhe += (source, e) =>
            {
                if (e.ObjetParcouru.NatureZHE != null && !mNaturesZhe.Any(n => n.Nom == e.ObjetParcouru.NatureZHE.Nom))
                {
                    mNaturesZhe.Add(e.ObjetParcouru.NatureZHE);
                }
            };
            parcours.Parcours(ProjetSaisieCourant);
            mConfigurationGraph = XmlSerializerManager.Charger(Path.Combine(RepertoireCourant, ConfigurationGraphFichier), typeof(ConfigurationGraph)) as ConfigurationGraph ?? new ConfigurationGraph();
        }

        /// <summary>
        /// Note un objet modifié: il sera écrit dans projet.xml par SauverObjetModifie
        /// </summary>
        public void EnregistreObjetModifie(ObjetMetier objetMetier)
        {
            mModifie = true;
        }

        /// <summary>
        /// Note un objet créé sur le terrain (il est déjà rattaché à son parent)
        /// </summary>
        public void EnregistreCreationObjetMetier(ObjetMetier objetMetier)
        {
            objetMetier.CreationManuelle = true;
            mModifie = true;
        }

        /// <summary>
        /// Note la suppression d'un objet; vrai si l'objet doit être retiré de son parent
        /// </summary>
        public bool EnregistreSuppressionObjetMetier(ObjetMetier objetMetier)
        {
            mModifie = true;
            return true;
        }

        /// <summary>
        /// Ecrit le projet dans projet.xml quand un de ses objets a changé
        /// </summary>
        public void SauverObjetModifie()
        {
            if (mModifie && ProjetSaisieCourant != null)
            {
                Sauver();
                mModifie = false;
            }
        }
    }
}
