/*
 * Holds the field entry (Saisie) of the loaded project, one XML file per route plus one for free
 * entry, in a single shared instance. CreerNouvelleSaisie and ReprendreSaisie both empty the
 * state, resolve the route by name in the loaded project, derive the file name and then call
 * Ouvrir, which appends a new Session and builds the list of objects still waiting for a measure.
 * Measures, metadata and failed tests are then added to, moved between or removed from the
 * sessions, and the read queries skip archived measures. Sauver writes the file. The last position
 * per file and the last X/Y survive ViderSaisie; the session, route and remaining list do not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.Serialisation;
using Talbezo.Adonis.Transfert;

namespace Talbezo.Adonis.Services.Dao
{
    /// <summary>
    /// Accès à la saisie du projet courant, le long d'un cheminement calculé ou en parcours libre:
    /// un fichier Saisie*.xml par cheminement dans le dossier du projet, une session par ouverture.
    /// Le projet doit être chargé (ModelMetierDao) avant la saisie: les mesures retrouvent leurs
    /// objets métier par leur identifiant.
    /// </summary>
    public sealed class SaisieDao : AbstractDao
    {
        /// <summary>
        /// Début du nom des fichiers de saisie
        /// </summary>
        public const string PrefixeFichier = "Saisie";

        /// <summary>
        /// The constructor is private, so this instance is the only one and every caller shares its
        /// session, route and remaining list.
        /// </summary>
        private static readonly SaisieDao mInstance = new SaisieDao();

        /// <summary>
        /// Dernière position connue dans chaque cheminement (clé: fichier de saisie), gardée d'une ouverture à l'autre
        /// </summary>
        private static readonly Dictionary<string, ObjetMetier> mPositions = new Dictionary<string, ObjetMetier>();

        /// <summary>
        /// The session opened by the last Ouvrir. It is the one that receives new measures and
        /// metadata. It is null after ViderSaisie, and AttacheMesureVariable and AjouterMetadonnee
        /// need it set.
        /// </summary>
        private Session mSessionEnCours;
        private CheminementCalcule mCheminementCourant;
        /// <summary>
        /// Objects still waiting for a measure. Ouvrir refills it, and it shrinks as measures are
        /// attached; its Count is NombreObjetsMetierRestantASaisir.
        /// </summary>
        private List<ObjetMetier> mObjetsRestants = new List<ObjetMetier>();
        /// <summary>
        /// Last coordinates given to MettreAjourLastXLastY. ViderSaisie does not reset them, so
        /// they carry over from one saisie to the next.
        /// </summary>
        private int mLastX;
        private int mLastY;

        /// <summary>
        /// The base receives the Saisie type; Instance is the only way to reach this object.
        /// </summary>
        private SaisieDao()
            : base(typeof(Saisie))
        {
        }

        public static SaisieDao Instance
        {
            get { return mInstance; }
        }

        /// <summary>
        /// No XML attribute overrides are given for the Saisie type.
        /// </summary>
        protected internal override XmlAttributeOverrides AttributesOverrides
        {
            get { return null; }
        }

        #region Saisie et session

        /// <summary>
        /// Null when no saisie is open or when the base's current object is not a Saisie.
        /// </summary>
        public Saisie SaisieEnCours
        {
            get { return ObjectMetierCourant as Saisie; }
        }

        public Session SessionEnCours
        {
            get { return mSessionEnCours; }
        }

        /// <summary>
        /// Les variables de la saisie
        /// </summary>
        public IEnumerable<Variable> Variables
        {
            // An empty list when nothing is open, so callers can enumerate without testing for
            // null.
            get { return SaisieEnCours == null ? new List<Variable>() : SaisieEnCours.Variables; }
        }

        /// <summary>
        /// Ouvre une nouvelle saisie du projet courant le long du cheminement <paramref name="cheminement"/> (null: parcours libre)
        /// </summary>
        public void CreerNouvelleSaisie(CheminementCalcule cheminement)
        {
            // The project is read before ViderSaisie; emptying the saisie does not touch the
            // project.
            ProjetDeSaisie projet = ModelMetierDao.Instance.ProjetSaisieCourant;
            ViderSaisie();
            // The route is matched by name in the loaded project. A name with no match gives null,
            // so the saisie goes to the free-entry file and CheminementImpose is false.
            mCheminementCourant = ChercheCheminement(cheminement);
            // FichierCourant must be set before Ouvrir, because mPositions is keyed by it in
            // MettreAjourCheminement and DonnePositionObjetMetierCourant.
            FichierCourant = NomFichier(projet, mCheminementCourant);
            Saisie saisie = new Saisie();
            saisie.StatusSaisie = StatutSaisie.EN_COURS;
            saisie.CheminementImpose = mCheminementCourant != null;
            // A new saisie copies the project's variables at creation. A resumed saisie keeps the
            // variables it was saved with, because ReprendreSaisie copies nothing.
            saisie.Variables.AddRange(projet.Variables);
            saisie.VariablesConnectees.AddRange(projet.VariablesConnectees);
            // This must be set before Ouvrir, which reads it through SaisieEnCours.
            ObjectMetierCourant = saisie;
            Ouvrir();
        }

        /// <summary>
        /// Reprend la saisie du projet courant faite le long du cheminement <paramref name="cheminement"/>; en ouvre une nouvelle s'il n'y en a pas
        /// </summary>
        public void ReprendreSaisie(CheminementCalcule cheminement)
        {
            ProjetDeSaisie projet = ModelMetierDao.Instance.ProjetSaisieCourant;
            ViderSaisie();
            mCheminementCourant = ChercheCheminement(cheminement);
            // The route is resolved before loading because InitialiseObjetApresChargement copies
            // it into every session. If SaisieEnCours is still null afterwards,
            // CreerNouvelleSaisie empties and resolves everything again.
            Chargement(NomFichier(projet, mCheminementCourant));
            if (SaisieEnCours == null)
            {
                CreerNouvelleSaisie(cheminement);
                return;
            }
            // A saisie closed by FermerSaisie (TERMINEE) returns to EN_COURS when it is resumed.
            SaisieEnCours.StatusSaisie = StatutSaisie.EN_COURS;
            Ouvrir();
        }

        /// <summary>
        /// This needs an open SaisieEnCours and a loaded project. Every call appends one more
        /// session, so each create or resume adds a session, and earlier sessions keep their
        /// measures.
        /// </summary>
        private void Ouvrir()
        {
            ProjetDeSaisie projet = ModelMetierDao.Instance.ProjetSaisieCourant;
            // Set on every open; InitialiseAvantSerialisation keeps Variable.ProjetDeSaisie out of
            // the file.
            SaisieEnCours.ProjetDeSaisie = projet;
            SaisieEnCours.Plateforme = projet.Plateforme;
            mSessionEnCours = new Session();
            mSessionEnCours.Saisie = SaisieEnCours;
            mSessionEnCours.DateDebut = DateTime.Now;
            mSessionEnCours.CheminementCalcule = mCheminementCourant;
            mSessionEnCours.Experimentateur = AuthentificationDao.Instance.UtilisateurCourant;
            // IsAuthenticated is true only for a TypeAuthentification.Authentifie connection.
            mSessionEnCours.IsAuthenticated = AuthentificationDao.Instance.TypeConnection == TypeAuthentification.Authentifie;
            SaisieEnCours.Sessions.Add(mSessionEnCours);

            // Les objets restant à saisir: les feuilles du cheminement, ou de tous les dispositifs, sans mesure
            mObjetsRestants = new List<ObjetMetier>();
            if (mCheminementCourant != null)
            {
                // On a route, the remaining objects are the route's objects, in route order.
                mObjetsRestants.AddRange(mCheminementCourant.Objets);
            }
            else
            {
                // In free entry, the whole project is walked and only Individu and PUSurfacique
                // are collected, each once. Blocs and other containers are never counted as
                // remaining.
                ObjetMetierParcours parcours = new ObjetMetierParcours();
                parcours.Declenchement = ParcoursTypeDeclenchement.Debut;
                parcours.ParcoursObjetMetier += (source, e) =>
                {
                    if ((e.ObjetParcouru is Individu || e.ObjetParcouru is PUSurfacique) && !mObjetsRestants.Contains(e.ObjetParcouru))
                    {
                        mObjetsRestants.Add(e.ObjetParcouru);
                    }
                };
                parcours.Parcours(projet);
            }
            // Any object that has a non-archived measure in any session, earlier ones included, is
            // dropped. The HashSet makes each Contains a hash lookup. Example: 10 individuals, 3
            // of them measured in an earlier session, gives NombreObjetsMetierRestantASaisir = 7.
            ICollection<ObjetMetier> saisis = ObjetMetierSaisies();
            mObjetsRestants.RemoveAll(o => saisis.Contains(o));
        }

        protected override void InitialiseAvantSerialisation(SerialisationManager sr, bool writeMode)
        {
            sr.InitialiseSerialisationSaisie(false);
            // Le cheminement est donné par le nom du fichier; le projet n'est pas recopié dans la saisie
            sr.SerializerAssociation.EnregistreChampAIgnorer(typeof(Session), "CheminementCalcule");
            sr.SerializerAssociation.EnregistreChampAIgnorer(typeof(Variable), "ProjetDeSaisie");
            // This holds for the whole read or write run. Sauver sets it back to false after
            // writing.
            GestionnaireDeReference.Instance.WriteMode = writeMode;
        }

        protected override void InitialiseObjetApresChargement(SerialisationManager sManager)
        {
            if (SaisieEnCours == null)
            {
                return;
            }
            foreach (Session session in SaisieEnCours.Sessions)
            {
                // The route is not stored in the file, so every loaded session gets the route that
                // ReprendreSaisie resolved before loading.
                session.CheminementCalcule = mCheminementCourant;
                foreach (MesureVariable mesure in session.MesureVariables)
                {
                    // This runs for every measure in the file, archived copies included.
                    mesure.MettreAjourReference(GestionnaireDeReference.Instance);
                }
                foreach (Metadonnee metadonnee in session.Metadonnees)
                {
                    // The Session back-link is restored first; SuprimerMetadonnee relies on it to
                    // find the list that holds the metadata.
                    metadonnee.Session = session;
                    metadonnee.MettreAjourReference(GestionnaireDeReference.Instance);
                }
            }
        }

        public override void Sauver()
        {
            if (SaisieEnCours == null)
            {
                return;
            }
            // Nothing is written when no saisie is open. CreateDirectory does nothing when the
            // folder already exists.
            Directory.CreateDirectory(RepertoireCourant);
            base.Sauver();
            // Leaves the shared reference manager in read mode once the save is done.
            GestionnaireDeReference.Instance.WriteMode = false;
        }

        /// <summary>
        /// Termine la saisie: le projet pourra être transféré au bureau
        /// </summary>
        public void FermerSaisie()
        {
            if (SaisieEnCours != null)
            {
                // Only the in-memory status and end date change; Sauver must follow for them to
                // reach the file. After Ouvrir, mSessionEnCours is set whenever SaisieEnCours is.
                SaisieEnCours.StatusSaisie = StatutSaisie.TERMINEE;
                mSessionEnCours.DateFin = DateTime.Now;
            }
        }

        /// <summary>
        /// Clears the saisie, session, route and remaining list. mPositions, mLastX/mLastY and
        /// IncrementationAuto are kept.
        /// </summary>
        public void ViderSaisie()
        {
            ObjectMetierCourant = null;
            mSessionEnCours = null;
            mCheminementCourant = null;
            mObjetsRestants = new List<ObjetMetier>();
        }

        private static CheminementCalcule ChercheCheminement(CheminementCalcule cheminement)
        {
            // Le cheminement choisi à l'accueil n'est qu'une description (nom, utilisateur)
            if (cheminement == null)
            {
                return null;
            }
            // Returns the project's own instance with the same Nom, the first match, or null. Its
            // Objets are therefore the loaded objects that measures point to. A project must be
            // loaded.
            return ModelMetierDao.Instance.ProjetSaisieCourant.CheminementCalcules.FirstOrDefault(c => c.Nom == cheminement.Nom);
        }

        private static string NomFichier(ProjetDeSaisie projet, CheminementCalcule cheminement)
        {
            string nom = PrefixeFichier;
            if (cheminement != null)
            {
                // Characters that are not valid in a file name split the name and are replaced by
                // "_". Example: route "A/B" gives Saisie_A_B.xml, and no route gives Saisie.xml.
                nom += "_" + string.Join("_", cheminement.Nom.Split(Path.GetInvalidFileNameChars()));
            }
            // The file sits in the folder of ModelMetierDao's current file, next to the project.
            return Path.Combine(Path.GetDirectoryName(ModelMetierDao.Instance.FichierCourant), nom + ".xml");
        }

        #endregion

        #region Cheminement

        public CheminementCalcule CheminementCourant
        {
            get { return mCheminementCourant; }
        }

        /// <summary>
        /// Vrai quand la saisie n'impose pas le cheminement
        /// </summary>
        public bool IsCheminementCalculeLibre
        {
            // Also true when no saisie is open.
            get { return SaisieEnCours == null || !SaisieEnCours.CheminementImpose; }
        }

        public void MettreAjourCheminement(CheminementCalcule cheminement, ObjetMetier objetCourant)
        {
            // Records the object last reached, per saisie file. Nothing is stored without an open
            // file or with a null object.
            if (FichierCourant != null && objetCourant != null)
            {
                mPositions[FichierCourant] = objetCourant;
            }
        }

        /// <summary>
        /// Position où reprendre le cheminement: le dernier objet noté, sinon le dernier objet saisi du cheminement
        /// </summary>
        public int DonnePositionObjetMetierCourant(CheminementCalcule cheminement)
        {
            ObjetMetier objet;
            int position = -1;
            // The recorded object is matched by Id, not by reference, so it is still found in the
            // route's list after the project has been loaded again.
            if (FichierCourant != null && mPositions.TryGetValue(FichierCourant, out objet))
            {
                position = cheminement.Objets.FindIndex(o => o.Id == objet.Id);
            }
            // With no recorded object, or one no longer in the route, the position falls back to
            // the last route object that has a non-archived measure.
            if (position < 0)
            {
                ICollection<ObjetMetier> saisis = ObjetMetierSaisies();
                position = cheminement.Objets.FindLastIndex(o => saisis.Contains(o));
            }
            // Example: route [a, b, c], nothing recorded, and measures on a and b gives
            // FindLastIndex = 1. With nothing measured, -1 becomes 0, the start of the route.
            return Math.Max(position, 0);
        }

        public int NombreObjetsMetierRestantASaisir
        {
            get { return mObjetsRestants.Count; }
        }

        public void EnleveObjetRestantASaisir(ObjetMetier objetMetier)
        {
            mObjetsRestants.Remove(objetMetier);
        }

        #endregion

        #region Mesures

        private IEnumerable<MesureVariable> Mesures
        {
            get
            {
                if (SaisieEnCours == null)
                {
                    return new List<MesureVariable>();
                }
                // This is lazy, so every enumeration walks all sessions again. The archived copies
                // made by ArchiveAncienneMesure are hidden from every query built on it.
                return SaisieEnCours.Sessions.SelectMany(s => s.MesureVariables).Where(m => !m.IsArchive);
            }
        }

        public bool DansSessionCourante(MesureVariable mesure)
        {
            // Requires both the back-link and membership in the current session's list.
            return mSessionEnCours != null && mesure.Session == mSessionEnCours && mSessionEnCours.MesureVariables.Contains(mesure);
        }

        /// <summary>
        /// Rattache la mesure à la session courante
        /// </summary>
        public void AttacheMesureVariable(MesureVariable mesure)
        {
            // A measure from an earlier session is taken out of that session's list and moved into
            // the current one. An open session is required.
            if (mesure.Session != null && mesure.Session != mSessionEnCours)
            {
                mesure.Session.MesureVariables.Remove(mesure);
            }
            mesure.Session = mSessionEnCours;
            if (!mSessionEnCours.MesureVariables.Contains(mesure))
            {
                mSessionEnCours.MesureVariables.Add(mesure);
            }
            // NombreObjetsMetierRestantASaisir goes down as measures come in. If the object is
            // already out of the list, nothing changes.
            mObjetsRestants.Remove(mesure.ObjetMetier);
        }

        /// <summary>
        /// Garde dans sa session la valeur d'une mesure faite lors d'une session précédente, avant qu'elle ne change;
        /// avec <paramref name="rattacher"/>, la mesure passe dans la session courante
        /// </summary>
        public void ArchiveAncienneMesure(MesureVariable mesure, string ancienneValeur, bool rattacher)
        {
            // A measure with no session, or one already in the current session, is not archived;
            // its old value is overwritten in place, and it is not attached even when rattacher is
            // true.
            if (mesure.Session == null || mesure.Session == mSessionEnCours)
            {
                return;
            }
            // The copy is always alphanumeric and keeps the old value as text. IsArchive keeps it
            // out of Mesures, so the queries see only the live measure.
            MesureVariableAlphanumerique archive = new MesureVariableAlphanumerique();
            archive.Valeur = ancienneValeur;
            archive.IsArchive = true;
            archive.Variable = mesure.Variable;
            archive.ObjetMetier = mesure.ObjetMetier;
            archive.CodeEtat = mesure.CodeEtat;
            archive.Horodatage = mesure.Horodatage;
            archive.IndiceGeneratrice = mesure.IndiceGeneratrice;
            archive.Commentaire = mesure.Commentaire;
            archive.Session = mesure.Session;
            // The archive stays in the old session, next to the other measures made then.
            mesure.Session.MesureVariables.Add(archive);
            if (rattacher)
            {
                AttacheMesureVariable(mesure);
            }
        }

        public void SupprimerMesureVariable(MesureVariable mesure)
        {
            // Removes the measure only from its own session's list. Its archived copies are
            // separate measures and stay where they are.
            if (mesure.Session != null)
            {
                mesure.Session.MesureVariables.Remove(mesure);
            }
        }

        /// <summary>
        /// Supprime les mesures d'un objet métier (objet supprimé)
        /// </summary>
        public void SupprimerMesures(ObjetMetier objetMetier)
        {
            if (SaisieEnCours != null)
            {
                foreach (Session session in SaisieEnCours.Sessions)
                {
                    // Works on the raw lists of every session, not on Mesures, so archived copies
                    // of the object's measures are removed too.
                    session.MesureVariables.RemoveAll(m => m.ObjetMetier == objetMetier);
                }
            }
        }

        public IEnumerable<MesureVariable> GetMesureVariable(ObjetMetier objetMetier)
        {
            // ToList gives a snapshot, so later changes to the sessions do not alter what the
            // caller holds.
            return Mesures.Where(m => m.ObjetMetier == objetMetier).ToList();
        }

        public IEnumerable<MesureVariable> GetAllMesureVariable(Variable variable)
        {
            return Mesures.Where(m => m.Variable == variable).ToList();
        }

        /// <summary>
        /// Les objets métier qui ont des mesures
        /// </summary>
        public ICollection<ObjetMetier> ObjetMetierSaisies()
        {
            // Measures with no object are skipped. The set holds each measured object once and
            // gives fast Contains lookups in Ouvrir and DonnePositionObjetMetierCourant.
            return new HashSet<ObjetMetier>(Mesures.Where(m => m.ObjetMetier != null).Select(m => m.ObjetMetier));
        }

        public MesureVariable DerniereMesureIndividuPuSurfacique()
        {
            // OrderBy is stable, so measures with the same Horodatage keep their session order and
            // the last one listed wins. Returns null when no such measure exists.
            return Mesures.Where(m => m.ObjetMetier is Individu || m.ObjetMetier is PUSurfacique).OrderBy(m => m.Horodatage).LastOrDefault();
        }

        /// <summary>
        /// Les mesures préchargées du bureau pour un objet métier
        /// </summary>
        public IList<MesureVariable> ChercheMesuresPrechargees(ObjetMetier objetMetier)
        {
            // Searches the project's preloaded measures, not the saisie. A VariableGeneratrice is
            // searched together with its VariablesGenerees, one level deep.
            return ModelMetierDao.Instance.ProjetSaisieCourant.Variables
                .SelectMany(v => v is VariableGeneratrice ? new[] { v }.Concat(((VariableGeneratrice)v).VariablesGenerees) : new[] { v })
                .SelectMany(v => v.MesuresVariablesPrechargees)
                .Where(m => m.ObjetMetier == objetMetier).ToList();
        }

        public IList<MesureVariable> ChercheMesuresPrechargees(ObjetMetier objetMetier, int indice)
        {
            // Keeps only the preloaded measures whose IndiceGeneratrice equals indice.
            return ChercheMesuresPrechargees(objetMetier).Where(m => m.IndiceGeneratrice == indice).ToList();
        }

        #endregion

        #region Métadonnées

        public ICollection<Metadonnee> AllMetadonnees
        {
            get
            {
                if (SaisieEnCours == null)
                {
                    return new List<Metadonnee>();
                }
                // A new list on every call, covering the metadata of all sessions.
                return SaisieEnCours.Sessions.SelectMany(s => s.Metadonnees).ToList();
            }
        }

        /// <summary>
        /// Les métadonnées d'un objet métier ou d'une mesure
        /// </summary>
        public IList<Metadonnee> ChercheMetadonnees(object sujet)
        {
            // A metadata item tied to a measure matches only that measure. A metadata item with no
            // measure matches its object. An object never sees the metadata of its measures.
            return AllMetadonnees.Where(m => (m.MesureVariable != null && m.MesureVariable == sujet) || (m.MesureVariable == null && m.ObjetMetier == sujet)).ToList();
        }

        /// <summary>
        /// La métadonnée saisie pour un objet métier en réponse à une métadonnée à saisir, ou null
        /// </summary>
        public Metadonnee ChercheMetadonnee(ObjetMetier objetMetier, MetadonneeASaisir metadonneeASaisir)
        {
            // Example: Prefix "Photo" gives a search for names starting with "Photo_". An empty
            // Prefix with Nature Son gives names starting with "Son". The comparison is ordinal
            // and case-sensitive.
            string nom = string.IsNullOrEmpty(metadonneeASaisir.Prefix) ? metadonneeASaisir.Nature.ToString() : metadonneeASaisir.Prefix + "_";
            return AllMetadonnees.FirstOrDefault(m => m.ObjetMetier == objetMetier && m.Nature == metadonneeASaisir.Nature && m.Nom != null && m.Nom.StartsWith(nom, StringComparison.Ordinal));
        }

        public void AjouterMetadonnee(Metadonnee metadonnee)
        {
            // Needs an open session. The metadata always goes into the current session.
            metadonnee.Session = mSessionEnCours;
            mSessionEnCours.Metadonnees.Add(metadonnee);
        }

        public void SuprimerMetadonnee(Metadonnee metadonnee)
        {
            if (metadonnee.Session != null)
            {
                // Uses the back-link set by AjouterMetadonnee or restored on load.
                metadonnee.Session.Metadonnees.Remove(metadonnee);
            }
        }

        /// <summary>
        /// Supprime les métadonnées d'un objet métier (objet supprimé)
        /// </summary>
        public void SupprimerMetadonnee(ObjetMetier objetMetier)
        {
            if (SaisieEnCours != null)
            {
                foreach (Session session in SaisieEnCours.Sessions)
                {
                    // Goes through every session, not only the current one.
                    session.Metadonnees.RemoveAll(m => m.ObjetMetier == objetMetier);
                }
            }
        }

        /// <summary>
        /// Dossier des fichiers des métadonnées du projet
        /// </summary>
        public string RepertoireMetadonnees
        {
            get
            {
                // Created on every read, so callers can write to the returned folder right away.
                string repertoire = Path.Combine(RepertoireCourant, "metadonnees");
                Directory.CreateDirectory(repertoire);
                return repertoire;
            }
        }

        /// <summary>
        /// Chemin du fichier d'une métadonnée (le son enregistré)
        /// </summary>
        public string MetadonneeFileName(Metadonnee metadonnee)
        {
            // A recorded sound that names its file in Donnee keeps its existing path. Any other
            // case gets a new path.
            if (!string.IsNullOrEmpty(metadonnee.Donnee) && metadonnee.Nature == NatureMetadonnee.Son)
            {
                return Path.Combine(RepertoireMetadonnees, metadonnee.Donnee);
            }
            // The name comes from Nom, or from Nature when Nom is null, with invalid file-name
            // characters replaced by "_". Example: "a/b" becomes "a_b_" followed by the current
            // time in yyyyMMdd_HHmmss and ".wav". Two calls in the same second give the same path.
            string nom = string.Join("_", (metadonnee.Nom ?? metadonnee.Nature.ToString()).Split(Path.GetInvalidFileNameChars()));
            return Path.Combine(RepertoireMetadonnees, string.Format(CultureInfo.InvariantCulture, "{0}_{1:yyyyMMdd_HHmmss}.wav", nom, DateTime.Now));
        }

        #endregion

        #region Tests échoués

        /// <summary>
        /// Needs an open saisie. A duplicate is a test with the same MesureVariable and the same
        /// Test.
        /// </summary>
        public void AjouterTestEchoue(TestEchoue testEchoue)
        {
            // un test déjà noté pour cette mesure (à une validation ou une sauvegarde précédente) ne l'est pas de nouveau
            if (!SaisieEnCours.TestsEchoues.Any(t => t.MesureVariable == testEchoue.MesureVariable && t.Test == testEchoue.Test))
            {
                SaisieEnCours.TestsEchoues.Add(testEchoue);
            }
        }

        public void RetirerTestsEchoues(MesureVariable mesure)
        {
            // Removes every failed test recorded for this measure, so they can be recorded again
            // after a new check.
            SaisieEnCours.TestsEchoues.RemoveAll(t => t.MesureVariable == mesure);
        }

        #endregion

        #region Spatialisation

        public int GetLastX()
        {
            return mLastX;
        }

        public int GetLastY()
        {
            return mLastY;
        }

        public void MettreAjourLastXLastY(int x, int y)
        {
            // Kept outside the saisie, so ViderSaisie and opening another route leave them as they
            // are.
            mLastX = x;
            mLastY = y;
        }

        /// <summary>
        /// Pas d'incrémentation automatique des coordonnées
        /// </summary>
        public Point IncrementationAuto { get; set; }

        #endregion
    }
}
