using System.Linq;
using Talbezo.Adonis.ModeleMetier.NUtilisateur;

namespace Talbezo.Adonis.Services.Dao
{
    /// <summary>
    /// L'utilisateur du terminal: authentifié par son login et son mot de passe parmi les
    /// expérimentateurs des projets présents, identifié par son seul login, ou non authentifié.
    /// </summary>
    public sealed class AuthentificationDao
    {
        private static readonly AuthentificationDao mInstance = new AuthentificationDao();

        /// <summary>
        /// L'utilisateur tel qu'il s'est connecté, avant qu'un projet ne soit ouvert
        /// </summary>
        private Utilisateur mUtilisateurConnecte;

        private AuthentificationDao()
        {
            TypeConnection = TypeAuthentification.NonAuthentifie;
        }

        public static AuthentificationDao Instance
        {
            get { return mInstance; }
        }

        public TypeAuthentification TypeConnection { get; private set; }

        public Utilisateur UtilisateurCourant { get; private set; }

        /// <summary>
        /// Connecte l'expérimentateur de ce login et de ce mot de passe; faux s'il n'est déclaré dans aucun projet
        /// </summary>
        public bool Authentifier(string login, string motDePasse)
        {
            Utilisateur utilisateur = ChercheUtilisateur(login, u => u.MotDePasse == motDePasse);
            if (utilisateur == null)
            {
                return false;
            }
            Connecte(TypeAuthentification.Authentifie, utilisateur);
            return true;
        }

        /// <summary>
        /// Continue sous ce login, sans vérifier de mot de passe
        /// </summary>
        public void Identifier(string login)
        {
            Utilisateur utilisateur = ChercheUtilisateur(login, u => true);
            if (utilisateur == null)
            {
                utilisateur = new Utilisateur();
                utilisateur.Login = login;
            }
            Connecte(TypeAuthentification.Identifie, utilisateur);
        }

        /// <summary>
        /// Continue sans utilisateur
        /// </summary>
        public void ConnecterNonAuthentifie()
        {
            Connecte(TypeAuthentification.NonAuthentifie, null);
        }

        private void Connecte(TypeAuthentification type, Utilisateur utilisateur)
        {
            TypeConnection = type;
            mUtilisateurConnecte = utilisateur;
            UtilisateurCourant = utilisateur;
        }

        private static Utilisateur ChercheUtilisateur(string login, System.Func<Utilisateur, bool> condition)
        {
            return ProjetSaisieManager.Instance.Projets
                .SelectMany(p => p.Experimentateurs)
                .FirstOrDefault(u => u.Login == login && condition(u));
        }

        /// <summary>
        /// Revient à l'utilisateur connecté, au retour à l'accueil
        /// </summary>
        public void Reset()
        {
            UtilisateurCourant = mUtilisateurConnecte;
        }

        /// <summary>
        /// Prend l'utilisateur du projet chargé qui a le login de l'utilisateur connecté
        /// </summary>
        public void MajUtilisateurCourant()
        {
            if (mUtilisateurConnecte == null || ModelMetierDao.Instance.ProjetSaisieCourant == null)
            {
                return;
            }
            Utilisateur utilisateur = ModelMetierDao.Instance.ProjetSaisieCourant.Experimentateurs.FirstOrDefault(u => u.Login == mUtilisateurConnecte.Login);
            UtilisateurCourant = utilisateur ?? mUtilisateurConnecte;
        }
    }
}
