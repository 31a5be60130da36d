/*
 * Tests the Visu grid and the Situation panel of the visualisation on a freshly opened EssaiBle
 * entry, each shown in a form that the test instance owns. Measures are built in code and tied to
 * field objects and variables by Attache through SaisieDao, then the controls are asked to show a
 * level or a list. Dispose closes the form and empties the entry, so the next test starts with no
 * measures.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Visualisation;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Les onglets Visu et Situation dans une fenêtre, sur une saisie d'EssaiBle dont les mesures
    /// sont rattachées par SaisieDao
    /// </summary>
    [Collection("Donnees")]
    public class VisualisationTests : IDisposable
    {
        private readonly Form mForm = new Form();

        public VisualisationTests()
        {
            ServicesTests.Ouvre(ServicesTests.Importe("EssaiBle"), true);
        }

        public void Dispose()
        {
            mForm.Dispose();
            SaisieDao.Instance.ViderSaisie();
        }

        /// <summary>
        /// Sets the object, variable and timestamp before handing the measure to SaisieDao. A name
        /// ending in &gt; stands for the single variable generated by the named generating
        /// variable, so NbEpis&gt; gives the variable generated by NbEpis.
        /// </summary>
        private static MesureVariable Attache(MesureVariable mesure, ObjetMetier objet, string variable)
        {
            mesure.ObjetMetier = objet;
            mesure.Variable = variable.Contains(">") ? ((VariableGeneratrice)Var(variable.Split('>')[0])).VariablesGenerees.Single() : Var(variable);
            mesure.Horodatage = DateTime.Now;
            SaisieDao.Instance.AttacheMesureVariable(mesure);
            return mesure;
        }

        private static Variable Var(string nom)
        {
            return SaisieDao.Instance.Variables.Single(v => v.Nom == nom);
        }

        private static T Champ<T>(Control ecran) where T : Control
        {
            // OfType looks only at direct children, unlike Find, and Single needs exactly one
            // child of that type.
            return ecran.Controls.OfType<T>().Single();
        }

        [Fact]
        public void Visu_UneLigneParUniteDuNiveau_UneColonneParVariable()
        {
            var objets = SaisieDao.Instance.CheminementCourant.Objets;
            Attache(new MesureVariableEntiere { Valeur = 57 }, objets[0], "Hauteur");
            Attache(new MesureVariableBooleen { CodeEtat = ModelMetierDao.Instance.CodeEtats.First(c => c.Intitule == "Mort") }, objets[1], "Malade");
            // NbEpis gets 2 on the parent of the fourth object. Its two generated measures get 8
            // and 9, with indices 1 and 2.
            MesureVariable nombre = Attache(new MesureVariableEntiere { Valeur = 2 }, objets[3].Parent, "NbEpis");
            for (int i = 1; i <= 2; i++)
            {
                // Each generated measure is also added to the generating measure's
                // MesuresGenerees.
                nombre.MesuresGenerees.Add(Attache(new MesureVariableReel { Valeur = 7 + i, MesureGeneratrice = nombre, IndiceGeneratrice = i }, objets[3].Parent, "NbEpis>"));
            }
            VisualisationControle visu = new VisualisationControle { Dock = DockStyle.Fill };
            mForm.Controls.Add(visu);
            mForm.Show();
            // Sets the levels offered in the list before MettreAjour asks for the individual
            // level.
            visu.InitialiseNiveauParcours(new[] { TypeUniteParcours.Parcelle, TypeUniteParcours.Individu });
            visu.MettreAjour(TypeUniteParcours.Individu);

            DataTable individus = (DataTable)Champ<DataGrid>(visu).DataSource;
            // Individual rows have the coordinates, then one column per variable code. The Malade
            // measure with state Mort shows as 1.
            Assert.Equal(new[] { "X", "Y", "HT", "PDS", "VIG", "MAL" }, individus.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(objets.Select(o => o.X + "|" + o.Y), individus.Rows.Cast<DataRow>().Select(r => r["X"] + "|" + r["Y"]));
            Assert.Equal("57", individus.Rows[0]["HT"]);
            Assert.Equal("1", individus.Rows[1]["MAL"]);

            // le niveau choisi dans la liste: les 4 parcelles du cheminement, la génératrice et ses épis
            Champ<ComboBox>(visu).SelectedItem = TypeUniteParcours.Parcelle;
            DataTable parcelles = (DataTable)Champ<DataGrid>(visu).DataSource;
            Assert.Equal(4, parcelles.Rows.Count);
            DataRow parcelle = parcelles.Rows[1];
            Assert.Equal(objets[3].Parent.Numero.ToString(), parcelle["Num"]);
            Assert.Equal(new[] { "2", "8", "9" }, new[] { "NEP", "NbEpis1:LEP", "NbEpis2:LEP" }.Select(c => parcelle[c]));
            Assert.Equal(DBNull.Value, parcelles.Rows[0]["NEP"]);
        }

        [Fact]
        public void Situation_TestEchoueListe_EtBoutonSpatialisation()
        {
            Variable hauteur = Var("Hauteur");
            ObjetMetier individu = SaisieDao.Instance.CheminementCourant.Objets[0];
            MesureVariable mesure = Attache(new MesureVariableEntiere { Valeur = 500 }, individu, "Hauteur");
            // Records a failure of the single Hauteur test for the measure of 500.
            SaisieDao.Instance.AjouterTestEchoue(new TestEchoue { MesureVariable = mesure, Test = hauteur.Tests.Single() });
            SituationContole situation = new SituationContole { Dock = DockStyle.Fill };
            mForm.Controls.Add(situation);
            mForm.Show();
            int ouvertures = 0;
            situation.OuvreSpatialisation += (source, e) => ouvertures++;
            // With false, the spatialisation button stays hidden. After Initialise with true,
            // clicking it raises OuvreSpatialisation once.
            situation.Initialise(null, false);
            Assert.False(Champ<Button>(situation).Visible);

            Champ<ComboBox>(situation).SelectedItem = "Tests échoués";
            SituatTestsEchouesControl tests = (SituatTestsEchouesControl)Champ<Panel>(situation).Controls.Cast<Control>().Single();
            string bloc = ((ParcelleUnitaire)individu.Parent).AbstractBloc.Numero.ToString();
            // The expected text gives the block, plot unit and individual coordinates, then the
            // measure, then the name of the failed test.
            Assert.Equal("- B " + bloc + " / PU " + individu.Parent.Numero + " / Ind (" + individu.X + "," + individu.Y + ")" + Environment.NewLine
                + "Hauteur : 500" + Environment.NewLine + "Echec : Hauteur plausible", Champ<TextBox>(tests).Text.Trim());

            situation.Initialise(null, true);
            Champ<Button>(situation).PerformClick();
            Assert.Equal(1, ouvertures);
        }
    }
}
