using System;
using System.IO;
using System.Xml;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Services.Dao
{
    /// <summary>
    /// Etat de la saisie d'un projet, lu dans l'entête de ses fichiers Saisie*.xml
    /// </summary>
    public class EtatSaisie
    {
        /// <summary>
        /// Statut de la saisie du projet: non commencée sans fichier de saisie, terminée quand toutes
        /// ses saisies le sont, en cours sinon
        /// </summary>
        public StatutSaisie StatutSaisieEnCours { get; private set; }

        public void ChargerSaisie(string dossierProjet)
        {
            string[] fichiers = Directory.GetFiles(dossierProjet, SaisieDao.PrefixeFichier + "*.xml");
            bool toutesTerminees = true;
            foreach (string fichier in fichiers)
            {
                toutesTerminees &= LitStatut(fichier) == StatutSaisie.TERMINEE;
            }
            if (fichiers.Length == 0)
            {
                StatutSaisieEnCours = StatutSaisie.NON_COMMENCEE;
            }
            else
            {
                StatutSaisieEnCours = toutesTerminees ? StatutSaisie.TERMINEE : StatutSaisie.EN_COURS;
            }
        }

        private static StatutSaisie LitStatut(string fichier)
        {
            using (XmlReader reader = XmlReader.Create(fichier))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Saisie")
                    {
                        string statut = reader.GetAttribute("StatusSaisie");
                        return statut == null ? StatutSaisie.NON_COMMENCEE : (StatutSaisie)Enum.Parse(typeof(StatutSaisie), statut, true);
                    }
                }
            }
            return StatutSaisie.NON_COMMENCEE;
        }
    }
}
