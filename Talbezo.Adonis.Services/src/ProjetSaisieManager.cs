/*
 * Keeps, as a single shared instance, the data-entry projects found on the device and sorts them
 * into lists by entry state. Init scans each subfolder of the data root. For each folder holding a
 * projet.xml, it loads the entry state, builds a descriptor, and files it by status and by the
 * states of its dispositifs. GetProjetSaisie hands out the list matching a kind of entry, so Init
 * must have run first. Import and export each go through a new BureauCommunicationManager, and an
 * export with a positive result moves the project folder into a transfer folder under the same
 * root.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Communication;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Services
{
    public class ProjetSaisieManager
    {
        public const string NomFichierProjetXml = "projet.xml";

        #region Singleton

        /// <summary>
        /// Created when the type is first used, so the constructor below, with its folder creation,
        /// runs once per process.
        /// </summary>
        private static ProjetSaisieManager mInstance = new ProjetSaisieManager();

        public static ProjetSaisieManager Instance { get { return mInstance; } }

        #endregion

        #region Proprietes

        public IList<DescripteurProjetSaisie> Projets { get; private set; }

        public IList<DescripteurProjetSaisie> ProjetsSaisieNonCommence { get; private set; }

        public IList<DescripteurProjetSaisie> ProjetsSaisieEnCours { get; private set; }

        public IList<DescripteurProjetSaisie> ProjetsSaisieTransferable { get; private set; }

        public IList<DescripteurProjetSaisie> ProjetsSpatialisation { get; private set; }

        public IList<DescripteurProjetSaisie> ProjetsControle { get; private set; }

        #endregion

        #region ctor/Init

        /// <summary>
        /// Private so callers only reach the shared instance; it makes sure the data root exists
        /// before Init lists its subfolders, since Directory.GetDirectories throws on a missing
        /// folder.
        /// </summary>
        private ProjetSaisieManager()
        {
            // Le dossier des données
            if (!Directory.Exists("\\My Documents\\Adonis"))
            {
                Directory.CreateDirectory("\\My Documents\\Adonis");
            }
        }

        /// <summary>
        /// Rebuilds all six lists from scratch on each call, so a second call drops what was loaded
        /// before and rescans the disk. Before the first call every list property is null.
        /// </summary>
        public void Init()
        {
            Projets = new List<DescripteurProjetSaisie>();

            ProjetsSaisieNonCommence = new List<DescripteurProjetSaisie>();
            ProjetsSaisieEnCours = new List<DescripteurProjetSaisie>();
            ProjetsSaisieTransferable = new List<DescripteurProjetSaisie>();
            ProjetsSpatialisation = new List<DescripteurProjetSaisie>();
            ProjetsControle = new List<DescripteurProjetSaisie>();

            // Only direct subfolders of the root are scanned; deeper folders are not searched.
            string[] dossiersProjets = Directory.GetDirectories("\\My Documents\\Adonis");

            foreach (string projetDossier in dossiersProjets)
            {
                string projetFichierXml = Path.Combine(projetDossier, NomFichierProjetXml);

                // Seul les dossiers contenant un projet.xml sont des projets
                if (File.Exists(projetFichierXml))
                {
                    // A failure while loading one project is traced and that project skipped, so
                    // one bad folder does not stop the scan. A failure after the add below leaves
                    // the project in Projets but in no category list.
                    try
                    {
                        // The entry state is loaded from the folder first because the descriptor
                        // is built from it.
                        EtatSaisie etatSaisie = new EtatSaisie();
                        etatSaisie.ChargerSaisie(projetDossier);

                        DescripteurProjetSaisie descProjetSaisie = new DescripteurProjetSaisie(projetFichierXml, etatSaisie);
                        // A descriptor without a name is left out of every list, Projets included.
                        if (descProjetSaisie.Nom == null) continue;

                        // Chargement de l'état de saisie
                        descProjetSaisie.Saisie = etatSaisie;

                        // Every named project goes into Projets, including one whose status
                        // matches none of the switch cases below.
                        Projets.Add(descProjetSaisie);

                        // Each flag is true when at least one dispositif of the project is in that
                        // state.
                        Boolean projetPosede1DispositifSpatialise = (descProjetSaisie.EtatsDispositifs.Where(etat => etat == EtatDispositif.SaisieCoordonneeEnCours).Count() > 0);
                        Boolean projetPosede1DispositifPourControle = (descProjetSaisie.EtatsDispositifs.Where(etat => etat == EtatDispositif.ControleEnCours).Count() > 0);

                        // For not-started and in-progress projects, a dispositif in coordinate
                        // entry wins over one in control, and only projects with neither land in
                        // the status list. Example: a NON_COMMENCEE project with one dispositif in
                        // SaisieCoordonneeEnCours and one in ControleEnCours goes only to
                        // ProjetsSpatialisation. TERMINEE projects go to the transferable list
                        // whatever their dispositif states.
                        switch (descProjetSaisie.Saisie.StatutSaisieEnCours)
                        {
                            case StatutSaisie.NON_COMMENCEE:
                                if (projetPosede1DispositifSpatialise)
                                    ProjetsSpatialisation.Add(descProjetSaisie);
                                else if (projetPosede1DispositifPourControle)
                                    ProjetsControle.Add(descProjetSaisie);
                                else
                                    ProjetsSaisieNonCommence.Add(descProjetSaisie);
                                break;
                            case StatutSaisie.EN_COURS:
                                if (projetPosede1DispositifSpatialise)
                                    ProjetsSpatialisation.Add(descProjetSaisie);
                                else if (projetPosede1DispositifPourControle)
                                    ProjetsControle.Add(descProjetSaisie);
                                else
                                    ProjetsSaisieEnCours.Add(descProjetSaisie);
                                break;
                            case StatutSaisie.TERMINEE:
                                ProjetsSaisieTransferable.Add(descProjetSaisie);
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.Message);
                    }
                }
            }
        }

        #endregion ctor/Init

        #region Charger

        /// <summary>
        /// Returns the list built by Init itself, not a copy, so changes made through it show in
        /// this manager; an unlisted entry kind gets a new empty list.
        /// </summary>
        public IList<DescripteurProjetSaisie> GetProjetSaisie(TypeSaisie typeSaisie)
        {
            switch (typeSaisie)
            {
                case TypeSaisie.NouvelleSaisie:
                    return ProjetsSaisieNonCommence;
                case TypeSaisie.RepriseSaisie:
                    return ProjetsSaisieEnCours;
                case TypeSaisie.SaisieIdentite:
                    return ProjetsSpatialisation;
                case TypeSaisie.Controle:
                    return ProjetsControle;
                case TypeSaisie.Transfert:
                    return ProjetsSaisieTransferable;
                default:
                    return new List<DescripteurProjetSaisie>();
            }
        }

        #endregion

        #region Transfert

        /// <summary>
        /// Importe un projet de saisie sur le terrain venant du Bureau
        /// </summary>
        public ProjetDeSaisie ImportDepuisBureau(IBureauImport import, EventHandler eventPhaseChanged)
        {
            // A new communication manager is made per call, so no state is kept here between
            // imports.
            BureauCommunicationManager bureauCommun = new BureauCommunicationManager();
            return bureauCommun.ImportDepuisBureau(import, eventPhaseChanged);
        }

        /// <summary>
        /// Exporte un projet de saisie sur le Bureau
        /// Déplace les dossier du projet dans le dossier temporaire de transfert
        /// </summary>
        public int ExporteVersBureau(IBureauExport export, DescripteurProjetSaisie descProjetSaisie, EventHandler eventPhaseChanged)
        {
            BureauCommunicationManager bureauCommun = new BureauCommunicationManager();
            // Only a result above zero leads to moving the folder; zero or less leaves the project
            // where it is.
            int retour = bureauCommun.ExporteVersBureau(export, descProjetSaisie, eventPhaseChanged);

            if (retour > 0)
            {
                String dossierTransferesComplets = Path.Combine("\\My Documents\\Adonis", "__transfert__");
                // The project folder is found by its descriptor name under the root: a project
                // named P1 lives in \My Documents\Adonis\P1 and moves to \My
                // Documents\Adonis\__transfert__\P1.
                String dossierProjetEnCours = Path.Combine("\\My Documents\\Adonis", descProjetSaisie.Nom);

                if (!Directory.Exists(dossierTransferesComplets))
                    Directory.CreateDirectory(dossierTransferesComplets);

                dossierTransferesComplets = Path.Combine(dossierTransferesComplets, descProjetSaisie.Nom);

                // An earlier transfer of the same name is removed first, as Directory.Move fails
                // when the destination already exists.
                if (Directory.Exists(dossierTransferesComplets))
                    Directory.Delete(dossierTransferesComplets, true);

                // After the move the project is no longer a direct subfolder of the root. The
                // in-memory lists are not changed here, so they match the disk again only after
                // the next Init.
                Directory.Move(dossierProjetEnCours, dossierTransferesComplets);
            }

            return retour;
        }

        #endregion
    }
}
