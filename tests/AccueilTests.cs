/*
 * Drives the welcome wizard end to end on the UI thread. Each test opens the screen through
 * Pilote, which plays scripted steps from WinForms timers while the screen's modal loop runs, and
 * then checks the session, the titles and the data folder. Helpers find controls by name on the
 * single open AccueilForm, click enabled menu items and check radio buttons. Vide, Projet and
 * ServicesTests imports prepare the data folder. Transfer tests run the desk side from Bureau on a
 * background task and wait for it after the screen closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Talbezo.Adonis.Accueil;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Stubs;
using Xunit;

// Le bureau tourne sur une tâche à part; les tests l'attendent sur leur propre fil, celui des écrans
#pragma warning disable xUnit1031

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// L'assistant d'accueil tel que le programme l'ouvre, conduit sur le fil de l'écran comme
    /// par l'utilisateur: connexion, type de saisie et projet, cheminement, transfert par la station
    /// d'accueil face au bureau de remplacement
    /// </summary>
    [Collection("Donnees")]
    public class AccueilTests
    {
        /// <summary>
        /// Shared with ServicesTests, so imports and the folders cleared here use the same data
        /// folder. Belonging to the Donnees collection keeps these tests from running in parallel
        /// with others in that collection.
        /// </summary>
        private const string Donnees = ServicesTests.Donnees;

        /// <summary>
        /// Ouvre l'accueil et joue les étapes, une par tick, y compris pendant une boîte modale qu'une
        /// étape a ouverte (chaque tick arme d'abord un nouveau minuteur: celui qui tourne encore ne
        /// revient pas); une étape qui rend faux est rejouée au tick suivant. Au-delà de 60 s, tout est fermé.
        /// </summary>
        private static bool Accueil(bool avecLogin, params Func<bool>[] etapes)
        {
            return Pilote(() => AccueilControleur.Instance.AfficheAccueil(avecLogin), etapes);
        }

        /// <summary>
        /// L'accueil sans login face au bureau de remplacement, qui ne reste pas à l'écoute si le test échoue
        /// </summary>
        private static void Accueil(Task bureau, params Func<bool>[] etapes)
        {
            // The guard wraps the whole screen run, so it is disposed whether the steps succeed or
            // throw.
            using (new BureauTests.Garde(bureau))
                Accueil(false, etapes);
        }

        /// <summary>
        /// Lance l'écran et joue les étapes comme ci-dessus
        /// </summary>
        internal static bool Pilote(Func<bool> lance, params Func<bool>[] etapes)
        {
            int etape = 0;
            // The deadline is measured in Environment.TickCount milliseconds, 60000 after the
            // start.
            int fin = Environment.TickCount + 60000;
            bool fini = false;
            Exception erreur = null;
            Action planifie = null;
            planifie = () =>
            {
                // Each timer fires once. Because of the 200 ms interval, a step that keeps
                // returning false is retried about five times a second.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    timer.Stop();
                    timer.Dispose();
                    // Set once lance returns, so a tick still pending after the screen closes does
                    // nothing and arms no further timer.
                    if (fini)
                        return;
                    planifie();
                    try
                    {
                        if (Environment.TickCount > fin)
                            throw new TimeoutException("Bloqué à l'étape " + etape);
                        if (etape < etapes.Length)
                        {
                            // The index moves on before the step runs, so a tick firing while this
                            // step waits in a modal box plays the next step. A false result puts
                            // the index back, and the same step runs again on a later tick.
                            int courante = etape++;
                            if (!etapes[courante]())
                                etape = courante;
                        }
                    }
                    catch (Exception e)
                    {
                        // Only the first error is kept. Setting etape to the step count stops
                        // further steps, and closing every open form, last listed first, lets the
                        // modal loops end so lance can return.
                        erreur = erreur ?? e;
                        etape = etapes.Length;
                        Application.OpenForms.Cast<Form>().Reverse().ToList().ForEach(f => f.Close());
                    }
                };
                timer.Start();
            };
            planifie();
            bool resultat;
            try
            {
                // lance runs the screen's modal loop on this thread, and the timer ticks are
                // handled inside it.
                resultat = lance();
            }
            finally
            {
                fini = true;
            }
            if (erreur != null)
                ExceptionDispatchInfo.Capture(erreur).Throw();
            return resultat;
        }

        internal static AccueilForm Ecran
        {
            // Single throws unless exactly one AccueilForm is open.
            get { return Application.OpenForms.OfType<AccueilForm>().Single(); }
        }

        internal static string Titre
        {
            get { return Controle<Label>("mLblTitre").Text; }
        }

        /// <summary>
        /// Un controle de la page affichée
        /// </summary>
        internal static T Controle<T>(string nom) where T : Control
        {
            // The search includes nested controls, and Single fails the test when the name is
            // missing or found more than once.
            return (T)Ecran.Controls.Find(nom, true).Single();
        }

        internal static void Menu(string texte)
        {
            // Only an enabled item with exactly this text can be clicked. A disabled, missing or
            // duplicated item makes Single throw.
            Ecran.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == texte && m.Enabled).PerformClick();
        }

        internal static void Choisit(string bouton)
        {
            Controle<RadioButton>(bouton).Checked = true;
        }

        internal static string[] Projets
        {
            get { return Controle<ListBox>("mListBoxProjet").Items.Cast<DescripteurProjetSaisie>().Select(p => p.Nom).ToArray(); }
        }

        internal static void Connecte(string login, string motDePasse)
        {
            Controle<TextBox>("mTxtLogin").Text = login;
            Controle<TextBox>("mTxtMotDePasse").Text = motDePasse;
            Menu("Valider");
        }

        /// <summary>
        /// Le dossier des données sans projet
        /// </summary>
        internal static void Vide()
        {
            // The data folder is created if needed and emptied of subfolders; files at its root
            // stay.
            Directory.CreateDirectory(Donnees);
            foreach (string dossier in Directory.GetDirectories(Donnees))
            {
                Directory.Delete(dossier, true);
            }
        }

        /// <summary>
        /// Une copie du projet EssaiBle sous un autre nom, avec une saisie de ce statut
        /// </summary>
        private static void Projet(string nom, StatutSaisie statut)
        {
            string dossier = Path.Combine(Donnees, nom);
            Directory.CreateDirectory(dossier);
            // The copy is renamed by plain text replacement of the Nom element, so EssaiBle must
            // already be imported. The status is written as its enum name, for example
            // StatusSaisie="TERMINEE".
            File.WriteAllText(Path.Combine(dossier, "projet.xml"), File.ReadAllText(Path.Combine(Donnees, "EssaiBle", "projet.xml")).Replace("<Nom>EssaiBle</Nom>", "<Nom>" + nom + "</Nom>"));
            File.WriteAllText(Path.Combine(dossier, "Saisie.xml"), "<Saisie StatusSaisie=\"" + statut + "\" />");
        }

        [Fact]
        public void Connexion_MauvaisMotDePasseResteSurLaPage_LoginSeulOuRienContinuent()
        {
            ServicesTests.Importe("EssaiBle");
            bool avertit = false;
            // The last step closes the screen, and the test expects AfficheAccueil to report false
            // for that.
            Assert.False(Accueil(true,
                () => { Connecte("jdupont", "mauvais"); return true; },
                () =>
                {
                    // la boîte d'avertissement, modale, est fermée comme par OK
                    Form boite = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Authentification");
                    // Returning false until the warning box exists makes Pilote retry this step on
                    // later ticks.
                    if (boite == null)
                        return false;
                    avertit = true;
                    boite.Close();
                    return true;
                },
                () =>
                {
                    Assert.Equal("Authentification", Titre);
                    // After the refused login the page stays on authentication with the password
                    // box emptied.
                    Assert.Equal("", Controle<TextBox>("mTxtMotDePasse").Text);
                    Connecte("jdupont", "ble2026");
                    Assert.Equal("Connexion Authentifiée", Titre);
                    Ecran.Close();
                    return true;
                }));
            Assert.True(avertit);
            Assert.Equal("Dupont", AuthentificationDao.Instance.UtilisateurCourant.Nom);

            // Each case logs in with an empty password: a non-empty login is expected to give the
            // identified title, and an empty login the non-authenticated one.
            foreach (string[] cas in new[] { new[] { "visiteur", "Connexion Identifiée" }, new[] { "", "Connexion Non Authentifiée" } })
            {
                Accueil(true, () =>
                {
                    Connecte(cas[0], "");
                    Assert.Equal(cas[1], Titre);
                    Ecran.Close();
                    return true;
                });
            }
        }

        [Fact]
        public void TypeSaisie_UnBoutonParListeNonVide_ChacunListeSesProjets()
        {
            string[] boutons = { "mRdBtnNouvelleSaisie", "mRdBtnRepriseSaisie", "mRdBtnSaisieIdentite", "mRdBtnControle" };
            Vide();
            Accueil(false, () =>
            {
                // With no project in the data folder, all four input-type buttons are disabled and
                // transfer is preselected.
                Assert.All(boutons, b => Assert.False(Controle<RadioButton>(b).Enabled));
                Assert.True(Controle<RadioButton>("mRdBtnTransfert").Checked);
                Ecran.Close();
                return true;
            });

            ServicesTests.Importe("EssaiBle");
            ServicesTests.Importe("EssaiOrge");
            ServicesTests.Importe("EssaiMais");
            Projet("EssaiReprise", StatutSaisie.EN_COURS);
            Projet("EssaiTermine", StatutSaisie.TERMINEE);
            // For each button in order, the single expected project is listed here. The TERMINEE
            // copy is expected only in the export list.
            string[] projets = { "EssaiBle", "EssaiReprise", "EssaiOrge", "EssaiMais" };
            try
            {
                Accueil(false, () =>
                {
                    Assert.True(Controle<RadioButton>("mRdBtnNouvelleSaisie").Checked);
                    for (int i = 0; i < boutons.Length; i++)
                    {
                        Choisit(boutons[i]);
                        Menu("Suivant");
                        Assert.Equal(new[] { projets[i] }, Projets);
                        Menu("Retour");
                    }
                    Choisit("mRdBtnTransfert");
                    Menu("Suivant");
                    Choisit("mRdBtnExport");
                    Menu("Suivant");
                    Assert.Equal(new[] { "EssaiTermine" }, Projets);
                    Ecran.Close();
                    return true;
                });
            }
            finally
            {
                // Both copies are removed even if the screen run fails, so later tests see only
                // imported projects.
                Directory.Delete(Path.Combine(Donnees, "EssaiReprise"), true);
                Directory.Delete(Path.Combine(Donnees, "EssaiTermine"), true);
            }
        }

        [Fact]
        public void Ouverture_NouvelleSurLeCheminementChoisi_SpatialisationEtControle()
        {
            Vide();
            ServicesTests.Importe("EssaiBle");
            ServicesTests.Importe("EssaiOrge");
            ServicesTests.Importe("EssaiMais");
            // Each case pairs a type button with the path to choose. Null skips the path page, and
            // the session is then expected to have no current path.
            var cas = new[] { Tuple.Create("mRdBtnNouvelleSaisie", "Chemin Marie"), Tuple.Create("mRdBtnSaisieIdentite", (string)null), Tuple.Create("mRdBtnControle", "Contrôle rang par rang") };
            foreach (var c in cas)
            {
                Assert.True(Accueil(false, () =>
                {
                    Choisit(c.Item1);
                    Menu("Suivant");
                    // Two Suivant clicks leave the type page and then the project page, without
                    // choosing a project explicitly.
                    Menu("Suivant");
                    if (c.Item2 != null)
                    {
                        ListBox cheminements = Controle<ListBox>("mListBoxCheminement");
                        cheminements.SelectedItem = c.Item2;
                        Menu("Suivant");
                    }
                    return true;
                }));
                Assert.NotNull(SaisieDao.Instance.SessionEnCours);
                Assert.Equal(c.Item2, SaisieDao.Instance.CheminementCourant?.Nom);
                // Each case empties the session so the next one starts without an open input.
                SaisieDao.Instance.ViderSaisie();
            }
        }

        [Fact]
        public void ImportParStation_FinitAvecLeProjetDansLaListe()
        {
            Vide();
            // The desk side starts listening before the screen opens. It sends the import mode
            // byte, then the EssaiBle zip.
            Task bureau = Task.Run(() => Bureau.Importe("EssaiBle"));
            Accueil(bureau,
                () =>
                {
                    Menu("Suivant");
                    Choisit("mRdBtnTransfertStationAccueil");
                    Menu("Suivant");
                    return true;
                },
                () =>
                {
                    // The result page is recognised by its title and its Terminer item. Until both
                    // are present the step returns false and is played again.
                    if (Titre != "Import status" || !Ecran.Menu.MenuItems.Cast<MenuItem>().Any(m => m.Text == "Terminer"))
                        return false;
                    Assert.Equal("Le projet EssaiBle a été importé.", Controle<Label>("mLblResultat").Text);
                    Menu("Terminer");
                    Menu("Suivant");
                    Assert.Equal(new[] { "EssaiBle" }, Projets);
                    Ecran.Close();
                    return true;
                });
            // Wait returns false if the desk task has not ended within 5 s, and rethrows a
            // desk-side failure wrapped in AggregateException.
            Assert.True(bureau.Wait(5000));
        }

        [Fact]
        public void ExportParStation_LeBureauRecoitLaSaisieTerminee()
        {
            Vide();
            // EssaiBle is opened, closed and saved, then the session is emptied, so a finished
            // input exists only on disk for the export to find.
            ServicesTests.Ouvre(ServicesTests.Importe("EssaiBle"), true);
            SaisieDao.Instance.FermerSaisie();
            SaisieDao.Instance.Sauver();
            SaisieDao.Instance.ViderSaisie();
            // GetTempFileName creates an empty file, which Bureau.Exporte truncates and fills with
            // what the device sends.
            string recu = Path.GetTempFileName();
            Task bureau = Task.Run(() => Bureau.Exporte(recu));
            Accueil(bureau,
                () =>
                {
                    Menu("Suivant");
                    Choisit("mRdBtnExport");
                    Choisit("mRdBtnTransfertStationAccueil");
                    Menu("Suivant");
                    Menu("Suivant");
                    return true;
                },
                () =>
                {
                    if (Titre != "Export status" || !Ecran.Menu.MenuItems.Cast<MenuItem>().Any(m => m.Text == "Terminer"))
                        return false;
                    Assert.Equal("1 saisie(s) du projet EssaiBle exportée(s).", Controle<Label>("mLblResultat").Text);
                    Ecran.Close();
                    return true;
                });
            Assert.True(bureau.Wait(5000));

            // The export is expected to leave a __transfert__/EssaiBle folder in the data folder.
            // The received zip is expected to hold a transfert.xml entry.
            Assert.True(Directory.Exists(Path.Combine(Donnees, "__transfert__", "EssaiBle")));
            using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(recu))
            {
                string fichier = Path.GetTempFileName();
                // The entry is copied to a temporary file because Charger takes a file path.
                File.WriteAllText(fichier, new StreamReader(zip.GetInputStream(zip.GetEntry("transfert.xml"))).ReadToEnd());
                Saisie saisie = (Saisie)new Talbezo.Adonis.Transfert.SerialisationManager().Charger(fichier, typeof(Saisie));
                Assert.Equal(StatutSaisie.TERMINEE, saisie.StatusSaisie);
                Assert.Equal("EssaiBle", saisie.ProjetDeSaisie.Nom);
            }
        }
    }
}
