/*
 * Drives the EssaiBle example through xUnit tests of variables: the value editor for each variable
 * type, the test and metadata wizards operated as a user would, and the rating-scale control. Each
 * test first calls OuvreEssaiBle to import and open the project, signed in or not, then looks up
 * variables by name with Var. The wizard tests find the open form with Ecran, set its controls by
 * name with Champ and validate with Valider. RepondOk runs an action while a timer accepts each
 * modal box it finds and records the box titles. Tests that listen to
 * ControleurTestVariable.TestsChanged unsubscribe in finally, so the shared instance keeps no
 * handler for later tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.Variables;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Les variables sur l'exemple EssaiBle: les éditeurs de valeur de chaque type, les
    /// assistants des tests et des métadonnées à saisir conduits comme par l'utilisateur, l'échelle
    /// de notation.
    /// </summary>
    [Collection("Donnees")]
    public class VariablesTests
    {
        /// <summary>
        /// Imports EssaiBle again before connecting, so each call starts from the example's stored
        /// state. With authentifie the sign-in must succeed or the test fails here; otherwise a
        /// session without authentication is opened, which the metadata test uses to get its
        /// refusal.
        /// </summary>
        private static void OuvreEssaiBle(bool authentifie)
        {
            DescripteurProjetSaisie projet = ServicesTests.Importe("EssaiBle");
            if (authentifie)
            {
                Assert.True(AuthentificationDao.Instance.Authentifier("jdupont", "ble2026"));
            }
            else
            {
                AuthentificationDao.Instance.ConnecterNonAuthentifie();
            }
            ServicesTests.Ouvre(projet, true);
        }

        /// <summary>
        /// Single throws when no variable, or more than one, carries the name, so a renamed or
        /// duplicated variable in the example fails the test at lookup.
        /// </summary>
        private static Variable Var(string nom)
        {
            return SaisieDao.Instance.Variables.Single(v => v.Nom == nom);
        }

        /// <summary>
        /// Fait l'action en répondant OK aux boîtes modales qu'elle ouvre; rend leurs titres
        /// </summary>
        private static List<string> RepondOk(Action action)
        {
            List<string> titres = new List<string>();
            // The timer ticks only while messages are pumped, as they are in the modal loop of any
            // box that action opens. Disposing it at the end of the using block stops it, so boxes
            // opened later are not answered.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot so the loop does not enumerate OpenForms while boxes
                    // are being closed.
                    foreach (Form boite in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        titres.Add(boite.Text);
                        // Setting DialogResult on a modal form ends its ShowDialog with that
                        // result, which lets the action continue past the box.
                        boite.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                action();
            }
            // An action that opens no box returns an empty list, and the tests compare the exact
            // sequence of titles.
            return titres;
        }

        private static T Ecran<T>() where T : Form
        {
            // DoEvents lets pending messages run so that a form opened by the previous call is
            // listed in OpenForms. SingleOrDefault gives null when no form of type T is open,
            // which the tests use to check that a wizard closed, and it throws if two are open.
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().SingleOrDefault();
        }

        private static TControl Champ<TControl>(Control ecran, string nom) where TControl : Control
        {
            // Find with true searches all nested controls. Single requires exactly one control
            // with that name, and the cast throws if that control has another type.
            return (TControl)ecran.Controls.Find(nom, true).Single();
        }

        private static void Valider(Form form)
        {
            // Clicks the second item of the form's main menu, which the tests use as the validate
            // action; a form without a Menu fails here.
            form.Menu.MenuItems[1].PerformClick();
        }

        [Fact]
        public void Adapteurs_TexteSaisieDevientMesureEtRevient_EtMesureVide()
        {
            OuvreEssaiBle(true);
            // Uses the current culture's decimal separator so the typed weight parses on any
            // machine locale.
            string virgule = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Each case gives the text typed, the text expected back from ValeurMesure and whether
            // a new measure counts as empty. For example, Poids typed as 3 point 14159 must read
            // back as 3.14, and Malade typed as 1 reads back as true. Boolean, date and time
            // measures are expected to be non-empty from creation.
            var cas = new[]
            {
                new { Nom = "Hauteur", Tape = "57", Attendu = "57", NeuveVide = true },
                new { Nom = "Poids", Tape = "3" + virgule + "14159", Attendu = 3.14.ToString(CultureInfo.CurrentCulture), NeuveVide = true },
                new { Nom = "Observation", Tape = "verse", Attendu = "verse", NeuveVide = true },
                new { Nom = "Malade", Tape = "1", Attendu = true.ToString(), NeuveVide = false },
                new { Nom = "Floraison", Tape = "15/06/2026", Attendu = "15/06/2026", NeuveVide = false },
                new { Nom = "HeureMesure", Tape = "14:30", Attendu = "14:30", NeuveVide = false }
            };
            foreach (var c in cas)
            {
                Variable variable = Var(c.Nom);
                MesureVariable mesure = VariablesUtils.CreerMesureVariable(variable);
                Assert.Equal(c.NeuveVide, VariablesUtils.MesureVide(mesure));
                // The editor is filled with the typed text and then read into the measure;
                // MettreAjourMesureVariable reads from the editor, so it must come second.
                Control editeur = VariablesUtils.CreerIhm(mesure);
                VariablesUtils.MettreAjourControle(mesure, editeur, c.Tape);
                VariablesUtils.MettreAjourMesureVariable(mesure, editeur);
                Assert.False(VariablesUtils.MesureVide(mesure), c.Nom);
                Assert.Equal(c.Attendu, VariablesUtils.ValeurMesure(mesure));

                // et retour: un nouvel éditeur montre la mesure, qui se relit à l'identique
                MesureVariable relue = VariablesUtils.CreerMesureVariable(variable);
                // A second editor built from the stored measure and read into a new measure checks
                // that the editor shows the stored value, not just the typed text.
                VariablesUtils.MettreAjourMesureVariable(relue, VariablesUtils.CreerIhm(mesure));
                Assert.Equal(c.Attendu, VariablesUtils.ValeurMesure(relue));
            }
            // un champ numérique vidé vide sa mesure
            foreach (string nom in new[] { "Hauteur", "Poids" })
            {
                MesureVariable mesure = VariablesUtils.CreerMesureVariable(Var(nom));
                Control editeur = VariablesUtils.CreerIhm(mesure);
                VariablesUtils.MettreAjourControle(mesure, editeur, "12");
                VariablesUtils.MettreAjourMesureVariable(mesure, editeur);
                // Clearing the editor's Text and reading it again must empty the measure rather
                // than keep the earlier 12.
                editeur.Text = "";
                VariablesUtils.MettreAjourMesureVariable(mesure, editeur);
                Assert.True(VariablesUtils.MesureVide(mesure), nom);
            }
            // A date measure built directly with no value counts as empty, unlike one from
            // CreerMesureVariable, which the table above expects to be non-empty.
            Assert.True(VariablesUtils.MesureVide(new MesureVariableDate { Variable = Var("Floraison") }));
            Assert.Equal(TypeVariable.Date, VariablesUtils.TypeMesure(VariablesUtils.CreerMesureVariable(Var("Floraison"))));
        }

        [Fact]
        public void TestDeComparaison_EcartModifieDansLAssistant()
        {
            OuvreEssaiBle(true);
            // Collects every TestsChanged notification, so the test can check that exactly one, a
            // modification of this test, is raised, and only on final validation.
            List<VariableTestChangeEventArgs<Test>> changements = new List<VariableTestChangeEventArgs<Test>>();
            EventHandler<VariableTestChangeEventArgs<Test>> abonne = (s, e) => changements.Add(e);
            ControleurTestVariable.Instance.TestsChanged += abonne;
            try
            {
                // Keeps a reference to the single Poids comparison test, so the later checks prove
                // it was changed in place.
                TestsDeComparaison test = (TestsDeComparaison)Var("Poids").Tests.Single();
                ControleurTestVariable.Instance.DemarrerModifierTest();
                // DemarrerModifierTest returns with the wizard still open, so the wizard is looked
                // up through OpenForms. Its first screen picks the variable, then its test by
                // displayed name.
                GestionTestVariableForm form = Ecran<GestionTestVariableForm>();
                Champ<ComboBox>(form, "mComboBoxVariable").SelectedItem = "Poids";
                Champ<ListBox>(form, "mListBoxTests").SelectedItem = "Poids face a la hauteur";
                Valider(form);

                // le second écran montre le test: la variable de comparaison et l'écart
                ComboBox variable = Champ<ComboBox>(form, "comboBox1");
                // The bound editors are the first control inside panel1 and panel2 of the current
                // screen, and the stored minimum is -100.
                Control min = Champ<Panel>(form.EcranCourant, "panel1").Controls[0];
                Control max = Champ<Panel>(form.EcranCourant, "panel2").Controls[0];
                Assert.Equal("Hauteur", variable.SelectedItem);
                Assert.Equal("-100", min.Text);
                variable.SelectedItem = "Vigueur";
                // With the minimum cleared, validating must neither close the wizard nor raise
                // TestsChanged.
                min.Text = "";
                Valider(form);
                Assert.Empty(changements);
                min.Text = "-20";
                max.Text = "20";
                // With the range -20 to 20, validation shows one confirmation box, which RepondOk
                // answers, and closes the wizard.
                List<string> titres = RepondOk(() => Valider(form));

                Assert.Equal(new[] { "Modifications effectuées" }, titres);
                Assert.Null(Ecran<GestionTestVariableForm>());
                Assert.Same(Var("Vigueur"), test.VariableDeComparaison);
                // The bounds are read back as doubles from MinMaxDouble, although they were typed
                // as integers.
                Assert.Equal(-20, ((MinMaxDouble)test.Ecart).MinDouble);
                Assert.Equal(20, ((MinMaxDouble)test.Ecart).MaxDouble);
                Assert.Same(test, changements.Single().VariableTest);
                Assert.Equal(TypeGestionVariableTest.Modification, changements.Single().Modification);
            }
            finally
            {
                // Unsubscribing even when the test fails stops this list from receiving events
                // from later tests.
                ControleurTestVariable.Instance.TestsChanged -= abonne;
            }
        }

        [Fact]
        public void TestConditionnel_AjouteDansLAssistant()
        {
            OuvreEssaiBle(true);
            List<VariableTestChangeEventArgs<Test>> changements = new List<VariableTestChangeEventArgs<Test>>();
            EventHandler<VariableTestChangeEventArgs<Test>> abonne = (s, e) => changements.Add(e);
            ControleurTestVariable.Instance.TestsChanged += abonne;
            try
            {
                // Adds a conditional test; the first screen picks EtatSanitaire, the variable that
                // the test assigns to.
                ControleurTestVariable.Instance.DemarrerAjouterTest(TypeVariableTest.Conditionnel);
                GestionTestVariableForm form = Ecran<GestionTestVariableForm>();
                Champ<ComboBox>(form, "mComboBoxVariable").SelectedItem = "EtatSanitaire";
                Valider(form);

                // si Hauteur > 100 alors EtatSanitaire = 3
                Champ<ComboBox>(form, "mCbVariableAComparer").SelectedItem = "Hauteur";
                // The greater-than box together with the --Valeur-- entry compares Hauteur with a
                // constant. It is stored as Condition ">" with a null VariableAComparer.
                Champ<CheckBox>(form, "mCheckBoxSup").CheckState = CheckState.Checked;
                Champ<ComboBox>(form, "comboBox2").SelectedItem = "--Valeur--";
                // The comparison value 100 and the assigned value 3 are both read back as integer
                // measures.
                Champ<Panel>(form, "mPanelCompariason").Controls[0].Text = "100";
                Champ<Panel>(form.EcranCourant, "panel2").Controls[0].Text = "3";
                List<string> titres = RepondOk(() => Valider(form));

                Assert.Equal(new[] { "Modifications effectuées" }, titres);
                Variable etat = Var("EtatSanitaire");
                TestConditionnelEntreVariables test = (TestConditionnelEntreVariables)etat.Tests.Last();
                // EtatSanitaire had one test before. The new test is appended last, is active and
                // is tied to that variable.
                Assert.Equal(2, etat.Tests.Count);
                Assert.Same(etat, test.Variable);
                Assert.True(test.Active);
                Assert.Equal(TypeVariableTest.Conditionnel, test.Type);
                Assert.Same(Var("Hauteur"), test.VariableDeComparaison);
                Assert.Null(test.VariableAComparer);
                Assert.Equal(">", test.Condition);
                Assert.Equal(100, ((MesureVariableEntiere)test.ValeurAComparer).Valeur);
                Assert.Equal(3, ((MesureVariableEntiere)test.ValeurAAffecter).Valeur);
                Assert.Same(test, changements.Single().VariableTest);
                Assert.Equal(TypeGestionVariableTest.Ajout, changements.Single().Modification);
            }
            finally
            {
                ControleurTestVariable.Instance.TestsChanged -= abonne;
            }
        }

        [Fact]
        public void MetadonneeASaisir_Suspendue_SeulementAvecLeDroit()
        {
            // Without authentication, the command only shows a Droits insuffisants box and opens
            // no form.
            OuvreEssaiBle(false);
            List<string> refus = RepondOk(() => ControleurMetadonneeAsaisir.Instance.DemarrerActiverSuspendreMetadonnee());
            Assert.Equal(new[] { "Droits insuffisants" }, refus);
            Assert.Null(Ecran<GestionMetadonneeForm>());

            // Reopening EssaiBle restores the metadata, then signs in with rights.
            OuvreEssaiBle(true);
            MetadonneeASaisir son = ModelMetierDao.Instance.ProjetSaisieCourant.MetadonneesASaisir.Single(m => m.Nature == NatureMetadonnee.Son);
            ControleurMetadonneeAsaisir.Instance.DemarrerActiverSuspendreMetadonnee();
            GestionMetadonneeForm form = Ecran<GestionMetadonneeForm>();
            ListView liste = Champ<ListView>(form, "listView1");
            // Every metadata item starts active and shows as a checked row. Unchecking the row
            // whose text contains Son suspends only that item.
            Assert.All(liste.Items.Cast<ListViewItem>(), item => Assert.True(item.Checked));
            liste.Items.Cast<ListViewItem>().Single(item => item.Text.Contains("Son")).Checked = false;
            List<string> titres = RepondOk(() => Valider(form));

            Assert.Equal(new[] { "Modifications effectuées" }, titres);
            Assert.False(son.Active);
            // Single also proves there is exactly one other metadata item to enter, and that it
            // stays active.
            Assert.True(ModelMetierDao.Instance.ProjetSaisieCourant.MetadonneesASaisir.Single(m => m != son).Active);
        }

        [Fact]
        public void EchelleDeNotation_ChoixAuClavierAvecSesImages()
        {
            OuvreEssaiBle(true);
            EchelleNotation echelle = Var("Vigueur").Echelle;
            EchelleNotationControl control = new EchelleNotationControl();
            // Attaches the Vigueur scale with 2 as the current value.
            control.AttacheEchelle(echelle, "2");
            using (NonFullScreenForm form = new NonFullScreenForm("Echelle " + echelle.Nom, control, true))
            {
                // OnKeyDown is protected on Control, so reflection raises key events on the form
                // without real keyboard input.
                MethodInfo touche = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                DialogResult resultat = DialogResult.None;
                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // The timer stops on its first tick so the keys are sent once. Down moves
                        // the choice from 2 to 3, and Enter closes the dialog with OK.
                        timer.Stop();
                        touche.Invoke(form, new object[] { new KeyEventArgs(Keys.Down) });
                        touche.Invoke(form, new object[] { new KeyEventArgs(Keys.Enter) });
                    };
                    timer.Start();
                    // ShowDialog blocks in a modal loop, and the timer tick runs during that loop.
                    resultat = form.ShowDialog();
                }
                Assert.Equal(DialogResult.OK, resultat);
                List<PictureBox> images = control.Controls.Find("mPictureBox", true).Cast<PictureBox>().ToList();
                // The scale has five notations, each shown with an image 64 pixels wide; the
                // choice after Down is 3, labelled Moyenne.
                Assert.Equal(5, images.Count);
                Assert.All(images, image => Assert.Equal(64, image.Image.Width));
                Assert.Equal(3, control.SelectedNotation.Valeur);
                Assert.Equal("Moyenne", control.SelectedNotation.Texte);
            }
        }
    }
}
