extern alias saisie;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AdonisTerrain;
using saisie::Talbezo.Adonis.Saisie;
using Talbezo.Adonis.Accueil;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Le programme lancé par Program.Main, comme la commande de démarrage: l'accueil avec
    /// connexion, l'écran principal et ses onglets dans chaque mode, ses raccourcis et ses menus.
    /// Les étapes sont jouées par AccueilTests.Pilote.
    /// </summary>
    [Collection("Donnees")]
    public class ProgrammeTests
    {
        private static readonly string Journal = Path.Combine(ServicesTests.Donnees, "log.txt");

        /// <summary>
        /// Program.Main jusqu'à sa fin; une erreur qu'il a attrapée et écrite dans le journal fait échouer
        /// </summary>
        private static void Lance(params Func<bool>[] etapes)
        {
            File.Delete(Journal);
            MethodInfo main = typeof(AdonisFormPrincipale).Assembly.GetType("AdonisTerrain.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            sQuitter = 0;
            using (Timer quitte = new Timer { Interval = 300 })
            {
                // la question de l'écran principal quand il se ferme (Quitter, fin de l'accueil, échec): Oui
                quitte.Tick += (source, e) =>
                {
                    foreach (Form boite in Application.OpenForms.Cast<Form>().Where(f => Texte(f).Contains("quitter l'application")).ToList())
                    {
                        sQuitter++;
                        boite.DialogResult = DialogResult.Yes;
                    }
                };
                quitte.Start();
                AccueilTests.Pilote(() => { main.Invoke(null, null); return true; }, etapes);
            }
            Assert.Empty(Application.OpenForms.OfType<AdonisFormPrincipale>());
            // le graphe (singleton) ne garde pas le cheminement de ce lancement
            Talbezo.Adonis.Ihm.Graph.GraphControleur.Instance.InitCheminement(null);
            Assert.False(File.Exists(Journal), File.Exists(Journal) ? File.ReadAllText(Journal) : null);
        }

        /// <summary>
        /// Les confirmations de Quitter reçues
        /// </summary>
        private static int sQuitter;

        private static string Texte(Form boite)
        {
            FieldInfo texte = boite.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return texte == null ? "" : (string)texte.GetValue(boite);
        }

        private static AdonisFormPrincipale Principale
        {
            get { return Application.OpenForms.OfType<AdonisFormPrincipale>().Single(); }
        }

        private static TabControl Onglets
        {
            get { return (TabControl)Principale.Controls.Find("mTabControl", true).Single(); }
        }

        private static T Champ<T>(string nom) where T : Control
        {
            return (T)Principale.Controls.Find(nom, true).Single();
        }

        private static void Menu(string texte)
        {
            Principale.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>()).Single(m => m.Text == texte).PerformClick();
        }

        /// <summary>
        /// Connexion, type de saisie, projet et cheminement sur l'accueil, jusqu'à l'écran principal
        /// </summary>
        private static Func<bool>[] Ouvre(bool avecLogin, string bouton, string cheminement)
        {
            return new[]
            {
                Quand(() => Application.OpenForms.OfType<AccueilForm>().Any(), () =>
                {
                    if (avecLogin)
                    {
                        AccueilTests.Connecte("jdupont", "ble2026");
                    }
                    AccueilTests.Choisit(bouton);
                    AccueilTests.Menu("Suivant");
                    AccueilTests.Menu("Suivant");
                    if (cheminement != null)
                    {
                        AccueilTests.Controle<ListBox>("mListBoxCheminement").SelectedItem = cheminement;
                        AccueilTests.Menu("Suivant");
                    }
                }),
                Quand(() => Application.OpenForms.OfType<AdonisFormPrincipale>().Any(f => f.Enabled && f.Visible) && Onglets.TabPages.Count > 0, () => { })
            };
        }

        /// <summary>
        /// Fait l'action quand la condition tient, en répondant d'ici là aux boîtes modales
        /// </summary>
        private static Func<bool> Quand(Func<bool> condition, Action action)
        {
            return () =>
            {
                if (RepondBoite(DialogResult.Yes) || !condition())
                    return false;
                sFinie = false;
                action();
                sFinie = true;
                return true;
            };
        }

        /// <summary>
        /// Attend la prochaine boîte modale et y répond
        /// </summary>
        private static Func<bool> Boite(DialogResult reponse)
        {
            return () => RepondBoite(reponse);
        }

        /// <summary>
        /// Répond à la boîte modale ouverte, s'il y en a une: une métadonnée demandée est terminée sans
        /// rien saisir, une boîte de message reçoit la réponse
        /// </summary>
        private static bool RepondBoite(DialogResult reponse)
        {
            Form boite = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f is AccueilForm));
            if (boite == null)
                return false;
            Button terminer = boite.Controls.Find("mBtnTerminer", true).OfType<Button>().FirstOrDefault();
            boite.BeginInvoke((Action)(() =>
            {
                if (terminer != null)
                    terminer.PerformClick();
                else
                    boite.DialogResult = reponse;
            }));
            return true;
        }

        private static void Appelle(Control control, string methode, EventArgs args)
        {
            typeof(Control).GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Vrai quand la dernière action commencée est finie (un changement d'onglet laisse passer
        /// les messages, et donc les étapes suivantes, pendant près d'une seconde)
        /// </summary>
        private static bool sFinie = true;

        /// <summary>
        /// L'action, une fois la précédente finie
        /// </summary>
        private static Func<bool> Verifie(Action verification)
        {
            return Quand(() => sFinie, verification);
        }

        [Fact]
        public void Demarrage_ChaqueModeAvecSesOnglets_PuisQuitterConfirme()
        {
            AccueilTests.Vide();
            ServicesTests.Importe("EssaiBle");
            ServicesTests.Importe("EssaiOrge");
            ServicesTests.Importe("EssaiMais");
            var modes = new[]
            {
                Tuple.Create("mRdBtnNouvelleSaisie", "Chemin serpentin", "Saisie Graph Visu Situat Stats Param"),
                Tuple.Create("mRdBtnSaisieIdentite", (string)null, "Saisie Graph Spatial Recap Visu Situat Stats Param"),
                Tuple.Create("mRdBtnControle", "Contrôle rang par rang", "Graph Controle"),
            };
            foreach (var mode in modes)
            {
                Lance(Ouvre(true, mode.Item1, mode.Item2).Concat(new[]
                {
                    Verifie(() =>
                    {
                        Assert.Equal(mode.Item3, string.Join(" ", Onglets.TabPages.Cast<TabPage>().Select(t => t.Text)));
                        Principale.Close();
                    }),
                }).ToArray());
                Assert.Equal(1, sQuitter);
                SaisieDao.Instance.ViderSaisie();
            }
        }

        [Fact]
        public void Saisie_RaccourcisDOngletEtDeLaBarreDOutils_InterrompreEtReprendreGardeLesMesures_CloturerPermetLExport()
        {
            AccueilTests.Vide();
            ServicesTests.Importe("EssaiBle");
            Keys carte = RaccourcisManager.Touche(RaccourcisManager.Instance.Raccourcis.Single(r => r.Fonctionnalite == Fonctionnalite.SHOW_MAP));
            Keys modeAffichage = RaccourcisManager.Touche(RaccourcisManager.Instance.Raccourcis.Single(r => r.Fonctionnalite == Fonctionnalite.SWITCH_SAISIE));
            Lance(Ouvre(true, "mRdBtnNouvelleSaisie", "Chemin serpentin").Concat(new[]
            {
                Verifie(() =>
                {
                    Appelle(Principale, "OnKeyDown", new KeyEventArgs(carte));
                    Assert.Equal("Graph", Onglets.SelectedTab.Text);
                    Onglets.SelectedIndex = 0;
                    // la barre d'outils de l'onglet de saisie, pas celle de l'onglet de contrôle créée après elle
                    Button mode = (Button)Champ<SaisieBarreOutilControl>("mBarreOutilControl").Controls.Find("mBtnModeAffichage", true).Single();
                    Appelle(Principale, "OnKeyDown", new KeyEventArgs(modeAffichage));
                    Assert.Equal("Form", mode.Text);
                    Appelle(Principale, "OnKeyDown", new KeyEventArgs(modeAffichage));
                    MesureVariablePanel ligne = Champ<MesureVariableListe>("mPanelMesureVariableListe").MesureVariablePanels.Cast<MesureVariablePanel>().Single(p => p.Mesure.Variable.NomCourt == "LAR");
                    ligne.ControleSaisie.Text = "12";
                    Appelle(ligne.ControleSaisie, "OnKeyDown", new KeyEventArgs(Keys.Return));
                }),
                Verifie(() => Menu("Interrompre")),
            }).Concat(Ouvre(false, "mRdBtnRepriseSaisie", "Chemin serpentin")).Concat(new[]
            {
                Verifie(() =>
                {
                    Variable largeur = SaisieDao.Instance.Variables.Single(v => v.NomCourt == "LAR");
                    Assert.Equal(new[] { 12.0 }, SaisieDao.Instance.GetAllMesureVariable(largeur).Cast<MesureVariableReel>().Select(m => m.Valeur).ToArray());
                    Menu("Clôturer");
                }),
                Boite(DialogResult.Yes),
                Quand(() => Application.OpenForms.OfType<AccueilForm>().Any(), () =>
                {
                    AccueilTests.Choisit("mRdBtnTransfert");
                    AccueilTests.Menu("Suivant");
                    AccueilTests.Choisit("mRdBtnExport");
                    AccueilTests.Menu("Suivant");
                    Assert.Equal(new[] { "EssaiBle" }, AccueilTests.Projets);
                    AccueilTests.Ecran.Close();
                }),
            }).ToArray());
        }
    }
}
