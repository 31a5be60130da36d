/*
 * Runs the data-entry services end to end against the program's data folder. Example projects are
 * packed by Bureau.Zip, imported through the desktop import path and listed again by
 * ProjetSaisieManager. They are then opened through ModelMetierDao, AuthentificationDao and
 * SaisieDao, which are process-wide singletons. Most tests begin by re-importing their project so
 * that they start from known files, and the collection definition stops them from running in
 * parallel on the shared folders. Closed entries are checked by exporting a zip and deserializing
 * its transfert.xml, and the path, login and shortcut services are driven through events and a
 * minimal form.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Talbezo.Adonis.Communication;
using Talbezo.Adonis.Stubs;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Les tests qui écrivent dans le dossier des données ne tournent pas en même temps
    /// </summary>
    [CollectionDefinition("Donnees", DisableParallelization = true)]
    public class CollectionDonnees
    {
    }

    /// <summary>
    /// Les services: projets du dossier des données, saisie, clôture et transfert par fichier,
    /// connexion et raccourcis. Le dossier des données est celui du programme (\My Documents\Adonis).
    /// </summary>
    [Collection("Donnees")]
    public class ServicesTests
    {
        /// <summary>
        /// Rooted path without a drive letter; project names are combined with it to clear folders
        /// and to check files the services write.
        /// </summary>
        internal const string Donnees = @"\My Documents\Adonis";

        /// <summary>
        /// Importe un exemple par fichier comme le fait l'accueil, et recharge les listes de projets
        /// </summary>
        internal static DescripteurProjetSaisie Importe(string nom)
        {
            // Both the live folder and the copy under __transfert__ are removed, so each import
            // starts with no earlier copy, including one moved there by a closing export.
            foreach (string dossier in new[] { Path.Combine(Donnees, nom), Path.Combine(Donnees, "__transfert__", nom) })
            {
                if (Directory.Exists(dossier))
                {
                    // Recursive delete, because a project folder holds subfolders such as
                    // echelles.
                    Directory.Delete(dossier, true);
                }
            }
            // One temp zip per project name, overwritten on every call.
            string zip = Path.Combine(Path.GetTempPath(), nom + ".zip");
            File.WriteAllBytes(zip, Bureau.Zip(nom));
            using (BureauImportFichier import = new BureauImportFichier())
            {
                // le fichier choisi dans la boîte d'ouverture
                typeof(BureauImportFichier).GetField("mNomFichierImport", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(import, zip);
                // A non-null result is the only success check made here; the reflection set above
                // replaces the open-file dialog.
                Assert.NotNull(ProjetSaisieManager.Instance.ImportDepuisBureau(import, null));
            }
            // Init rebuilds the lists from the data folder so the new project can be found; Single
            // throws if the name is missing or appears twice.
            ProjetSaisieManager.Instance.Init();
            return ProjetSaisieManager.Instance.Projets.Single(p => p.Nom == nom);
        }

        /// <summary>
        /// Ouvre le projet et sa saisie comme l'accueil: le cheminement choisi n'est qu'une description
        /// </summary>
        internal static void Ouvre(DescripteurProjetSaisie projet, bool nouvelle)
        {
            // Same order as the home screen: model, then current user, then the entry.
            ModelMetierDao.Instance.Chargement(projet.Fichier);
            AuthentificationDao.Instance.MajUtilisateurCourant();
            // Null when the project has no path; otherwise the first one is used.
            CheminementCalcule cheminement = projet.Cheminements.FirstOrDefault();
            // True starts a fresh entry, and false resumes the saved one.
            if (nouvelle)
            {
                SaisieDao.Instance.CreerNouvelleSaisie(cheminement);
            }
            else
            {
                SaisieDao.Instance.ReprendreSaisie(cheminement);
            }
        }

        /// <summary>
        /// Each example must land in the list for its entry type, with its metadata and unpacked
        /// files.
        /// </summary>
        [Fact]
        public void ImportParFichier_ChaqueExempleDansSaListe()
        {
            Importe("EssaiBle");
            Importe("EssaiOrge");
            DescripteurProjetSaisie mais = Importe("EssaiMais");
            // Fetched from the list rebuilt by the last import rather than kept from the first
            // call, so Contains compares against the current descriptors.
            DescripteurProjetSaisie ble = ProjetSaisieManager.Instance.Projets.Single(p => p.Nom == "EssaiBle");

            Assert.Contains(ble, ProjetSaisieManager.Instance.GetProjetSaisie(TypeSaisie.NouvelleSaisie));
            // Matched by name because no descriptor was kept for this project.
            Assert.Contains("EssaiOrge", ProjetSaisieManager.Instance.GetProjetSaisie(TypeSaisie.SaisieIdentite).Select(p => p.Nom));
            Assert.Contains(mais, ProjetSaisieManager.Instance.GetProjetSaisie(TypeSaisie.Controle));
            Assert.Equal("Plateforme de Mons", ble.NomPlateforme);
            Assert.Equal(new[] { "Chemin serpentin", "Chemin Marie" }, ble.Cheminements.Select(c => c.Nom));
            Assert.Equal("jdupont", ble.Cheminements[0].Utilisateur.Login);
            Assert.True(File.Exists(Path.Combine(Donnees, "EssaiBle", "echelles", "vigueur3.png")));
        }

        [Fact]
        public void Saisie_SauveeInterrompuePuisReprise_GardeSesMesuresEtSaPosition()
        {
            DescripteurProjetSaisie projet = Importe("EssaiBle");
            Ouvre(projet, true);
            CheminementCalcule cheminement = SaisieDao.Instance.CheminementCourant;
            // A fresh entry on this project starts with 12 objects left to enter.
            Assert.Equal(12, SaisieDao.Instance.NombreObjetsMetierRestantASaisir);
            // Index 4 is the fifth object of the path; the same index is read back after resuming.
            ObjetMetier individu = cheminement.Objets[4];
            MesureVariableEntiere mesure = new MesureVariableEntiere { Valeur = 57, ObjetMetier = individu, Variable = SaisieDao.Instance.Variables.First(v => v.Nom == "Hauteur"), Horodatage = DateTime.Now };
            SaisieDao.Instance.AttacheMesureVariable(mesure);
            // Removing the object is what later gives 11 left and a current position of 4.
            SaisieDao.Instance.EnleveObjetRestantASaisir(individu);
            SaisieDao.Instance.Sauver();
            // Clears the in-memory entry, so reopening must read what Sauver wrote.
            SaisieDao.Instance.ViderSaisie();

            ProjetSaisieManager.Instance.Init();
            // After the reload, the saved but unclosed entry must appear in the resume list.
            Assert.Contains(ProjetSaisieManager.Instance.Projets.Single(p => p.Nom == "EssaiBle"), ProjetSaisieManager.Instance.GetProjetSaisie(TypeSaisie.RepriseSaisie));
            Ouvre(projet, false);

            ObjetMetier individuRelu = SaisieDao.Instance.CheminementCourant.Objets[4];
            MesureVariable relue = SaisieDao.Instance.GetMesureVariable(individuRelu).Single();
            Assert.Equal(57, ((MesureVariableEntiere)relue).Valeur);
            Assert.Equal("Hauteur", relue.Variable.Nom);
            // The value belongs to the earlier session; resuming adds a new one, hence two
            // sessions.
            Assert.False(SaisieDao.Instance.DansSessionCourante(relue));
            Assert.Equal(2, SaisieDao.Instance.SaisieEnCours.Sessions.Count);
            Assert.Equal(11, SaisieDao.Instance.NombreObjetsMetierRestantASaisir);
            Assert.Equal(4, SaisieDao.Instance.DonnePositionObjetMetierCourant(SaisieDao.Instance.CheminementCourant));

            // une valeur d'une session précédente changée est archivée puis rattachée à la session courante
            SaisieDao.Instance.ArchiveAncienneMesure(relue, "57", true);
            // After archiving, the same measure object counts as current-session, and the
            // individual still has exactly one measure.
            Assert.True(SaisieDao.Instance.DansSessionCourante(relue));
            Assert.Single(SaisieDao.Instance.GetMesureVariable(individuRelu));
            // Leaves no entry open for the next test.
            SaisieDao.Instance.ViderSaisie();
        }

        [Fact]
        public void Cloture_RendLeProjetTransferable_EtLExportParFichierSeRelit()
        {
            DescripteurProjetSaisie projet = Importe("EssaiBle");
            Ouvre(projet, true);
            ObjetMetier individu = SaisieDao.Instance.CheminementCourant.Objets[0];
            CodeEtat mort = ModelMetierDao.Instance.CodeEtats.First(c => c.Intitule == "Mort");
            SaisieDao.Instance.AttacheMesureVariable(new MesureVariableEntiere { Valeur = 12, ObjetMetier = individu, Variable = SaisieDao.Instance.Variables.First(v => v.Nom == "Hauteur"), Horodatage = DateTime.Now });
            SaisieDao.Instance.AttacheMesureVariable(new MesureVariableBooleen { ObjetMetier = individu, CodeEtat = mort, Variable = SaisieDao.Instance.Variables.First(v => v.Nom == "Malade"), Horodatage = DateTime.Now });
            // Closing before saving is what stores the TERMINEE status checked in the archive.
            SaisieDao.Instance.FermerSaisie();
            SaisieDao.Instance.Sauver();
            SaisieDao.Instance.ViderSaisie();

            ProjetSaisieManager.Instance.Init();
            // Only a closed entry makes the project appear in the transfer list.
            DescripteurProjetSaisie termine = ProjetSaisieManager.Instance.GetProjetSaisie(TypeSaisie.Transfert).Single(p => p.Nom == "EssaiBle");
            string zip = Path.Combine(Path.GetTempPath(), "Transfert-EssaiBle.zip");
            using (BureauExportFichier export = new BureauExportFichier())
            {
                // Sets the output path directly in place of the save dialog.
                typeof(BureauExportFichier).GetField("mFichierSortie", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(export, zip);
                // One project exported is expected.
                Assert.Equal(1, ProjetSaisieManager.Instance.ExporteVersBureau(export, termine, null));
            }

            // Export moves the project folder under __transfert__, which is why Importe clears
            // both places.
            Assert.False(Directory.Exists(Path.Combine(Donnees, "EssaiBle")));
            Assert.True(File.Exists(Path.Combine(Donnees, "__transfert__", "EssaiBle", "projet.xml")));
            using (ZipFile archive = new ZipFile(zip))
            {
                Assert.NotNull(archive.GetEntry("wap"));
                // The entry is copied to a temp file because Charger takes a path.
                string transfert = new StreamReader(archive.GetInputStream(archive.GetEntry("transfert.xml"))).ReadToEnd();
                string fichier = Path.GetTempFileName();
                File.WriteAllText(fichier, transfert);
                Saisie saisie = (Saisie)new Talbezo.Adonis.Transfert.SerialisationManager().Charger(fichier, typeof(Saisie));
                Assert.Equal(StatutSaisie.TERMINEE, saisie.StatusSaisie);
                Assert.Equal("EssaiBle", saisie.ProjetDeSaisie.Nom);
                // Flattened in session order, so index 0 is the Hauteur value 12 and index 1 is
                // the Malade measure with state Mort.
                MesureVariable[] mesures = saisie.Sessions.SelectMany(s => s.MesureVariables).ToArray();
                Assert.Equal(12, ((MesureVariableEntiere)mesures[0]).Valeur);
                Assert.Equal("Hauteur", mesures[0].Variable.Nom);
                Assert.IsType<Individu>(mesures[0].ObjetMetier);
                Assert.Equal("Mort", mesures[1].CodeEtat.Intitule);
            }
        }

        [Fact]
        public void Cheminement_EnChangeantDeBloc_SortDeLaPuEtDuBlocPuisEntreDansLeBlocEtLaPu()
        {
            ModelMetierDao.Instance.Chargement(Importe("EssaiBle").Fichier);
            CheminementService service = new CheminementService();
            System.Collections.Generic.List<string> parcours = new System.Collections.Generic.List<string>();
            // Each event is recorded as "trigger id", so the order of exits and entries can be
            // compared.
            service.ParcoursObjetMetier += (source, e) => parcours.Add(e.Declenchement + " " + e.ObjetParcouru.Id);
            // le dernier individu du bloc 1, puis le premier du bloc 2
            service.DemarreCheminement(ModelMetierDao.Instance.ProjetSaisieCourant.CheminementCalcules[0], 5);
            // First step from the starting position, kept out of the record by the Clear below.
            service.IndividuPuSurfaciqueSuivant();
            parcours.Clear();
            // This step crosses from block 1 to block 2.
            service.IndividuPuSurfaciqueSuivant();
            // Exits go from the innermost level (unit, then block) before entries go from the
            // outermost (block, then unit); the order matters.
            Assert.Equal(new[] { "Sortie Dispositif:1;Bloc:1;PUIndividuel:2", "Sortie Dispositif:1;Bloc:1", "Entree Dispositif:1;Bloc:2", "Entree Dispositif:1;Bloc:2;PUIndividuel:3" }, parcours);
        }

        [Fact]
        public void Connexion_LoginEtMotDePasseDesExperimentateurs()
        {
            Importe("EssaiBle");
            // A wrong password and an unknown login must both fail.
            Assert.False(AuthentificationDao.Instance.Authentifier("jdupont", "mauvais"));
            Assert.False(AuthentificationDao.Instance.Authentifier("inconnu", "ble2026"));
            Assert.True(AuthentificationDao.Instance.Authentifier("jdupont", "ble2026"));
            Assert.Equal(TypeAuthentification.Authentifie, AuthentificationDao.Instance.TypeConnection);
            Assert.Equal("Dupont", AuthentificationDao.Instance.UtilisateurCourant.Nom);

            // Identifying by login alone gives the Identifie type, not Authentifie.
            AuthentificationDao.Instance.Identifier("visiteur");
            Assert.Equal(TypeAuthentification.Identifie, AuthentificationDao.Instance.TypeConnection);
            Assert.Equal("visiteur", AuthentificationDao.Instance.UtilisateurCourant.Login);
            // The model is reloaded after identification, before rights are checked.
            ModelMetierDao.Instance.Chargement(Path.Combine(Donnees, "EssaiBle", "projet.xml"));
            // An identified user may change the path but not add variables.
            Assert.False(DroitManager.Instance.PeuxAjouterVariable());
            Assert.True(DroitManager.Instance.PeuxChangerCheminement());
        }

        /// <summary>
        /// Exposes the protected OnKeyDown so a key press can be simulated without showing the
        /// form.
        /// </summary>
        private class Formulaire : Form
        {
            public void Touche(Keys touche)
            {
                OnKeyDown(new KeyEventArgs(touche));
            }
        }

        /// <summary>
        /// Handler call count; xUnit creates a new test-class instance per test, so it starts at 0.
        /// </summary>
        private int mAppels;

        private void Abonne(object source, RaccourcisEventArgs e)
        {
            mAppels++;
        }

        [Fact]
        public void Raccourci_AppelleUneFoisLeTraitementDeSaFonction()
        {
            using (Formulaire formulaire = new Formulaire())
            {
                RaccourcisManager.Instance.AttacheFormulaire(formulaire);
                // The key is taken from the configured SHOW_STATS shortcut rather than written
                // into the test.
                Keys touche = RaccourcisManager.Touche(RaccourcisManager.Instance.Raccourcis.Single(r => r.Fonctionnalite == Fonctionnalite.SHOW_STATS));
                RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SHOW_STATS, Abonne);
                // Subscribing the same handler twice must still give a single call.
                RaccourcisManager.Instance.AbonneFonctionnalite(Fonctionnalite.SHOW_STATS, Abonne);
                formulaire.Touche(touche);
                // An extra key press; the count of 1 requires it not to reach the SHOW_STATS
                // handler.
                formulaire.Touche(Keys.Z);
                Assert.Equal(1, mAppels);
            }
        }
    }
}
