/*
 * Keeps one ErreurSaisie per MesureVariable in a dictionary. The entry is created on a measure's
 * first error, and later messages are appended to it. The TestEchoue overload also records the
 * failed test on that entry and passes it to SaisieDao.Instance. RetireErreur drops the entry and
 * asks the DAO to remove that measure's failed tests, while Vide clears only the in-memory
 * dictionary.
 */
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Saisie
{
    /// <summary>
    /// Gestionde la liste des erreurs du projet de saisie.
    /// </summary>
    public sealed class ErreurSaisieManager
    {
        /// <summary>
        /// Liste des mesures en erreur.
        /// La clé est la mesure qui est en erreur.
        /// </summary>
        private Dictionary<MesureVariable, ErreurSaisie> mErreurs = new Dictionary<MesureVariable, ErreurSaisie>();
        /// <summary>
        /// Liste des erreurs.
        /// </summary>
        public IEnumerable<ErreurSaisie> Erreurs { get { return mErreurs.Values; } }

        public void AjouterErreur(MesureVariable mesure, string messageErreur)
        {
            ErreurSaisie erreur = null;
            if (mErreurs.ContainsKey(mesure))
            {
                erreur = mErreurs[mesure];
            }
            else
            {
                erreur = new ErreurSaisie(mesure);
                mErreurs[mesure] = erreur;
            }
            erreur.AjouteErreur(messageErreur);
        }

        /// <summary>
        /// Keyed by test.MesureVariable, so several failed tests on one measure accumulate in the
        /// same entry's TestsEchoues list.
        /// </summary>
        public void AjouterErreur(TestEchoue test, string messageErreur)
        {
            ErreurSaisie erreur = null;
            if (mErreurs.ContainsKey(test.MesureVariable))
            {
                erreur = mErreurs[test.MesureVariable];
            }
            else
            {
                erreur = new ErreurSaisie(test.MesureVariable);
                mErreurs[test.MesureVariable] = erreur;
            }
            erreur.TestsEchoues.Add(test);
            erreur.AjouteErreur(messageErreur);
            SaisieDao.Instance.AjouterTestEchoue(test);
        }

        public void RetireErreur(MesureVariable mesure)
        {
            // Removing a measure that has no entry does nothing here, yet the DAO call below still
            // runs for it.
            mErreurs.Remove(mesure);
            SaisieDao.Instance.RetirerTestsEchoues(mesure);
        }

        /// <summary>
        /// Vide les erreurs.
        /// </summary>
        public void Vide()
        {
            // Unlike RetireErreur, this does not call SaisieDao, so persisted failed tests are
            // left in place.
            mErreurs.Clear();
        }

        /// <summary>
        /// Retourne l'erreur associée à la mesure.
        /// </summary>
        public ErreurSaisie GetErreur(MesureVariable mesure)
        {
            if (mErreurs.ContainsKey(mesure))
            {
                return mErreurs[mesure];
            }
            // Null means the measure currently has no recorded error.
            return null;
        }

        public IEnumerable<ErreurSaisie> GetErreur(IEnumerable<MesureVariable> mesures)
        {
            // Results follow the order of mesures; measures without an entry are skipped, and a
            // measure listed twice yields its entry twice.
            List<ErreurSaisie> erreurs = new List<ErreurSaisie>();
            foreach(MesureVariable mesure in mesures)
            {
                if (mErreurs.ContainsKey(mesure))
                {
                    erreurs.Add(mErreurs[mesure]);
                }
            }
            return erreurs;
        }
    }
}
