using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Statistiques;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// L'onglet Stats construit comme par la fenêtre principale, sur une saisie d'EssaiBle dont
    /// les mesures sont rattachées par SaisieDao
    /// </summary>
    [Collection("Donnees")]
    public class StatistiquesTests
    {
        private const int Bloc = 1;
        private const int Traitement = 3;

        private static Variable Var(string nom)
        {
            return SaisieDao.Instance.Variables.Single(v => v.Nom == nom);
        }

        private static T Champ<T>(Control ecran, string nom) where T : Control
        {
            return (T)ecran.Controls.Find(nom, true).Single();
        }

        /// <summary>
        /// Hauteurs des 12 individus du cheminement (bloc 1: PU 1 "Sans azote" et PU 2 "Azote 120",
        /// bloc 2: PU 3 "Azote 120" et PU 4 "Sans azote"), le dernier mort; floraisons des 4 PU.
        /// L'onglet est ouvert dans la fenêtre.
        /// </summary>
        private static StatistiqueControl OuvreOnglet(Form fenetre)
        {
            ServicesTests.Ouvre(ServicesTests.Importe("EssaiBle"), true);
            var objets = SaisieDao.Instance.CheminementCourant.Objets;
            int[] hauteurs = { 50, 54, 58, 70, 74, 78, 52, 56, 60, 80, 84, 0 };
            for (int i = 0; i < hauteurs.Length; i++)
            {
                SaisieDao.Instance.AttacheMesureVariable(new MesureVariableEntiere { Valeur = hauteurs[i], ObjetMetier = objets[i], Variable = Var("Hauteur"), Horodatage = DateTime.Now,
                    CodeEtat = i == 11 ? ModelMetierDao.Instance.CodeEtats.First(c => c.Intitule == "Mort") : null });
            }
            DateTime[] floraisons = { new DateTime(2026, 5, 12), new DateTime(2026, 5, 15), new DateTime(2026, 5, 14), new DateTime(2026, 5, 20) };
            for (int i = 0; i < floraisons.Length; i++)
            {
                SaisieDao.Instance.AttacheMesureVariable(new MesureVariableDate { Valeur = floraisons[i], ObjetMetier = objets[3 * i].Parent, Variable = Var("Floraison"), Horodatage = DateTime.Now });
            }
            StatistiqueControl onglet = new StatistiqueControl { Dock = DockStyle.Fill };
            fenetre.Controls.Add(onglet);
            fenetre.Show();
            new ControleurStatistiques(onglet, SaisieDao.Instance.CheminementCourant);
            return onglet;
        }

        /// <summary>
        /// Choisit le niveau et la variable, clique le bouton; rend les lignes de la grille dans l'ordre
        /// affiché: groupe, effectif, min, max, moyenne, écart
        /// </summary>
        private static List<string> Voir(StatistiqueControl onglet, string variable, int niveau, string bouton = "mBtnStats")
        {
            Champ<ComboBox>(onglet, "mCbNiveauIntegration").SelectedIndex = niveau;
            Champ<ComboBox>(onglet, "mCbVariables").SelectedItem = variable;
            Champ<Button>(onglet, bouton).PerformClick();
            DataTable table = (DataTable)Champ<DataGrid>(onglet, "mDatagrid").DataSource;
            string[] colonnes = { "Bloc", "PU", "Trait", "Effectif", "MinStr", "MaxStr", "MoyStr", "Ecart" };
            return table.DefaultView.Cast<DataRowView>().Select(ligne => string.Join("|", colonnes.Where(table.Columns.Contains)
                .Select(c => c == "Ecart" ? ((double)ligne[c]).ToString("0.00") : ligne[c].ToString()))).ToList();
        }

        /// <summary>
        /// Au premier tic où l'onglet a ouvert sa boîte modale (filtrage, histogramme), agit dessus puis la ferme
        /// </summary>
        private static void Dialogue(Action<NonFullScreenForm> action)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form boite = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (boite == null)
                {
                    return;
                }
                timer.Dispose();
                try
                {
                    action((NonFullScreenForm)boite);
                }
                catch (Exception)
                {
                    // le résultat attendu manque: l'assertion échoue
                }
                boite.Close();
            };
            timer.Start();
        }

        [Fact]
        public void Stats_ParBlocEtParTraitement_PuisFiltrees()
        {
            using (Form fenetre = new Form())
            {
                StatistiqueControl onglet = OuvreOnglet(fenetre);

                Assert.Equal(new[] { $"1|6|50|78|64|{11.52}", $"2|5|52|84|{66.4}|{14.59}" }, Voir(onglet, "Hauteur", Bloc));
                // les colonnes affichées viennent en tête (la grille de Mono peint les premières)
                Assert.Equal(new[] { "", "Bloc", "Effectif", "Min", "Max", "Moy", "Ecart" },
                    Champ<DataGrid>(onglet, "mDatagrid").TableStyles[0].GridColumnStyles.Cast<DataGridColumnStyle>().Take(7).Select(c => c.HeaderText));
                Assert.Equal(new[] { $"Sans azote|5|50|84|{65.2}|{15.66}", $"Azote 120|6|52|78|65|{10.49}" }, Voir(onglet, "Hauteur", Traitement));

                // le filtre ne garde que le bloc 1
                Dialogue(boite =>
                {
                    Champ<TreeView>(boite, "mTreeBlocs").Nodes[1].Checked = false;
                    Champ<Button>(boite, "mBtnValider").PerformClick();
                });
                Assert.Equal(new[] { $"Sans azote|3|50|58|54|{4.0:0.00}", $"Azote 120|3|70|78|74|{4.0:0.00}" }, Voir(onglet, "Hauteur", Traitement, "mBtnFiltrer"));
            }
        }

        [Fact]
        public void Histogramme_DeLaLigneCliqueeApresUnTri_ValeursDansLaClasseLaPlusProche()
        {
            using (Form fenetre = new Form())
            {
                StatistiqueControl onglet = OuvreOnglet(fenetre);
                Voir(onglet, "Hauteur", Bloc);
                DataGrid grille = Champ<DataGrid>(onglet, "mDatagrid");
                // trié sur l'effectif, le bloc 2 (5 mesures) passe en tête
                ((DataTable)grille.DataSource).DefaultView.Sort = "Effectif";
                int[] classes = null;
                string titre = null;
                Dialogue(boite =>
                {
                    titre = boite.Content.Controls.OfType<Label>().First().Text;
                    classes = (int[])typeof(HistogrammeControl).GetField("mDonneesBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(boite.Content);
                });
                Rectangle cellule = grille.GetCellBounds(0, 0);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grille, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cellule.X + 2, cellule.Y + 2, 0) });

                Assert.EndsWith("Bloc (5)", titre);
                // 52 56 60 80 84 en 8 classes centrées sur 52 + k (84 - 52) / 7: le maximum dans la dernière
                Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 1, 1 }, classes);
            }
        }

        [Fact]
        public void VariableDate_StatistiquesEnDates_VariableSansMesure_SansLigne()
        {
            using (Form fenetre = new Form())
            {
                StatistiqueControl onglet = OuvreOnglet(fenetre);

                // floraisons du bloc 1 le 12 et le 15 mai, du bloc 2 le 14 et le 20; l'écart est en jours
                Assert.Equal(new[]
                {
                    $"1|2|{new DateTime(2026, 5, 12):d}|{new DateTime(2026, 5, 15):d}|{new DateTime(2026, 5, 13):d}|{2.12}",
                    $"2|2|{new DateTime(2026, 5, 14):d}|{new DateTime(2026, 5, 20):d}|{new DateTime(2026, 5, 17):d}|{4.24}"
                }, Voir(onglet, "Floraison", Bloc));
                Assert.Empty(Voir(onglet, "Largeur", Bloc));

                // une variable liste notée sur l'échelle de la vigueur: la valeur hors échelle n'est pas une valeur
                Var("Observation").Echelle = Var("Vigueur").Echelle;
                var objets = SaisieDao.Instance.CheminementCourant.Objets;
                string[] observations = { "Faible", "verse", "Bonne" };
                for (int i = 0; i < observations.Length; i++)
                {
                    SaisieDao.Instance.AttacheMesureVariable(new MesureVariableAlphanumerique { Valeur = observations[i], ObjetMetier = objets[3 * i].Parent, Variable = Var("Observation"), Horodatage = DateTime.Now });
                }
                Assert.Equal(new[] { "1|2|2|2|2|NaN", "2|1|4|4|4|NaN" }, Voir(onglet, "Observation", Bloc));
            }
        }
    }
}
