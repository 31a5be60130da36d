/*
 * Answers the field-rights questions for the current project by reading the DroitTerrain that
 * matches the connection type, and shows the standard message when a right is missing.
 */
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Services
{
    /// <summary>
    /// Les droits de terrain de l'utilisateur sur le projet courant: ceux de l'utilisateur
    /// authentifié, ou ceux des autres utilisateurs
    /// </summary>
    public sealed class DroitManager
    {
        /// <summary>
        /// The constructor is private; Instance is the only object.
        /// </summary>
        private static readonly DroitManager mInstance = new DroitManager();

        private DroitManager()
        {
        }

        public static DroitManager Instance
        {
            get { return mInstance; }
        }

        private DroitTerrain Droits
        {
            get
            {
                // When no project is loaded, a new DroitTerrain is used, so every Peux* method
                // returns that object's default values.
                if (ModelMetierDao.Instance.ProjetSaisieCourant == null)
                {
                    return new DroitTerrain();
                }
                // An authenticated user gets DroitUtilisateurAuthentifie; any other connection
                // type gets DroitUtilisateurAutre.
                DroitTerrain droits = AuthentificationDao.Instance.TypeConnection == TypeAuthentification.Authentifie
                    ? ModelMetierDao.Instance.ProjetSaisieCourant.DroitUtilisateurAuthentifie
                    : ModelMetierDao.Instance.ProjetSaisieCourant.DroitUtilisateurAutre;
                // A project that defines no rights for this connection type falls back to a new
                // DroitTerrain.
                return droits ?? new DroitTerrain();
            }
        }

        public bool PeuxChangerCheminement()
        {
            return Droits.ChemImpALibre;
        }

        public bool PeuxActiverDesactiverMetadonne()
        {
            return Droits.SuspMeta;
        }

        public bool PeuxAjouterVariable()
        {
            return Droits.AddVar;
        }

        public bool PeuxSuspendreVariable()
        {
            return Droits.SuspVar;
        }

        public bool PeuxAjouterTest()
        {
            return Droits.AddTest;
        }

        public bool PeuxSuspendreTest()
        {
            return Droits.SuspTest;
        }

        /// <summary>
        /// Dit à l'utilisateur qu'il n'a pas le droit de faire une action ("activer/suspendre une métadonné")
        /// </summary>
        public static void AfficheErreur(string action)
        {
            // action is inserted word for word between "de " and ".", with no elision. Example:
            // "activer une variable" gives "Vous n'avez pas le droit de activer une variable."
            MessageBox.Show("Vous n'avez pas le droit de " + action + ".", "Droits insuffisants", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
    }
}
