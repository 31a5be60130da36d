using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Services
{
    /// <summary>
    /// Les raccourcis clavier: une touche par fonctionnalité (Raccourci.RaccourciWAP, nom d'une valeur de
    /// System.Windows.Forms.Keys, "F1" ou "R, Control"), gardés dans Raccourcis.xml du dossier des données.
    /// Une touche appuyée sur un formulaire attaché appelle les abonnés de sa fonctionnalité, dans l'ordre
    /// de leur abonnement, jusqu'à ce que l'un arrête la propagation.
    /// </summary>
    public sealed class RaccourcisManager
    {
        private const string FichierRaccourcis = "Raccourcis.xml";

        private static readonly RaccourcisManager mInstance = new RaccourcisManager();

        private readonly Dictionary<Fonctionnalite, List<EventHandler<RaccourcisEventArgs>>> mAbonnes = new Dictionary<Fonctionnalite, List<EventHandler<RaccourcisEventArgs>>>();
        private readonly List<Form> mFormulaires = new List<Form>();

        private RaccourcisManager()
        {
            XmlSerializerManager.CreerSerializer(typeof(List<Raccourci>), null);
            Raccourcis = XmlSerializerManager.Charger(Fichier, typeof(List<Raccourci>)) as List<Raccourci> ?? new List<Raccourci>();
            string[] touchesParDefaut = { "PageDown", "PageUp", "F4", "F6", "F7", "F8", "F9", "F11", "F12", "F2", "F1", "F3", "F5" };
            foreach (Fonctionnalite fonctionnalite in Enum.GetValues(typeof(Fonctionnalite)))
            {
                if (!Raccourcis.Any(r => r.Fonctionnalite == fonctionnalite))
                {
                    Raccourci raccourci = new Raccourci();
                    raccourci.Fonctionnalite = fonctionnalite;
                    raccourci.RaccourciWAP = touchesParDefaut[(int)fonctionnalite];
                    Raccourcis.Add(raccourci);
                }
            }
        }

        public static RaccourcisManager Instance
        {
            get { return mInstance; }
        }

        private static string Fichier
        {
            get { return Path.Combine(AbstractDao.RepertoireAdonis, FichierRaccourcis); }
        }

        /// <summary>
        /// Un raccourci par fonctionnalité
        /// </summary>
        public List<Raccourci> Raccourcis { get; private set; }

        /// <summary>
        /// Abonne un traitement à une fonctionnalité. Un même traitement abonné de nouveau par le même objet,
        /// ou par un contrôleur recréé au redémarrage d'une saisie, remplace le précédent, pour qu'une touche
        /// n'agisse qu'une fois; chaque contrôle (la barre d'outils de chaque onglet) garde le sien tant qu'il
        /// n'est pas détruit.
        /// </summary>
        public void AbonneFonctionnalite(Fonctionnalite fonctionnalite, EventHandler<RaccourcisEventArgs> traitement)
        {
            List<EventHandler<RaccourcisEventArgs>> abonnes;
            if (!mAbonnes.TryGetValue(fonctionnalite, out abonnes))
            {
                abonnes = new List<EventHandler<RaccourcisEventArgs>>();
                mAbonnes[fonctionnalite] = abonnes;
            }
            abonnes.RemoveAll(a => a.Method == traitement.Method && (a.Target == traitement.Target || !(a.Target is Control) || ((Control)a.Target).IsDisposed));
            abonnes.Add(traitement);
        }

        /// <summary>
        /// Fait agir les raccourcis sur les touches du formulaire
        /// </summary>
        public void AttacheFormulaire(Form formulaire)
        {
            if (mFormulaires.Contains(formulaire))
            {
                return;
            }
            mFormulaires.Add(formulaire);
            formulaire.KeyPreview = true;
            formulaire.KeyDown += (source, e) => e.Handled = Declenche(e.KeyData, source);
        }

        private bool Declenche(Keys touche, object source)
        {
            Raccourci raccourci = Raccourcis.FirstOrDefault(r => Touche(r) == touche);
            List<EventHandler<RaccourcisEventArgs>> abonnes;
            if (raccourci == null || !mAbonnes.TryGetValue(raccourci.Fonctionnalite, out abonnes) || abonnes.Count == 0)
            {
                return false;
            }
            RaccourcisEventArgs args = new RaccourcisEventArgs(raccourci.Fonctionnalite);
            foreach (EventHandler<RaccourcisEventArgs> traitement in abonnes.ToList())
            {
                traitement(source, args);
                if (args.StopPropagation)
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// La touche d'un raccourci, Keys.None si elle n'est pas lisible
        /// </summary>
        public static Keys Touche(Raccourci raccourci)
        {
            try
            {
                return string.IsNullOrEmpty(raccourci.RaccourciWAP) ? Keys.None : (Keys)Enum.Parse(typeof(Keys), raccourci.RaccourciWAP, true);
            }
            catch (ArgumentException)
            {
                return Keys.None;
            }
        }

        /// <summary>
        /// Enregistre les raccourcis
        /// </summary>
        public void Sauver()
        {
            Directory.CreateDirectory(AbstractDao.RepertoireAdonis);
            XmlSerializerManager.Sauver(Raccourcis, Fichier);
        }
    }
}
