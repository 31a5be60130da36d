/*
 * Runs the wizards on the tests of the entry's variables, in a GestionTestVariableForm: add a
 * comparison test (TestVariableControl2B) or a conditional test (TestVariableControl2D) to a
 * variable, modify one of these, or activate/suspend any test. Each Demarrer method checks the
 * user's right, releases the earlier run, builds the form and calls EcranSuivant, which shows
 * TestVariableControl0 (the variable, then its test). From there EcranSuivant shows the test's
 * screen, or ends the run; the end changes the test in memory, raises TestsChanged and closes the
 * form. EcranPrecedent goes back to the first screen, or closes the form from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Variables
{
    /// <summary>
    /// One shared instance runs one wizard at a time. Its fields hold the current form, its screens
    /// and the kind of test being added, and each start discards what the previous run left.
    /// </summary>
    public sealed class ControleurTestVariable : IDisposable
    {
        #region Instance

        public static ControleurTestVariable Instance
        {
            get { return mInstance; }
        }

        /// <summary>
        /// Created eagerly by the static initializer and shared by every caller.
        /// </summary>
        private static ControleurTestVariable mInstance = new ControleurTestVariable();

        #endregion

        /// <summary>
        /// Un test a été ajouté, modifié, activé ou suspendu.
        /// </summary>
        public event EventHandler<VariableTestChangeEventArgs<Test>> TestsChanged;

        #region Gestion des Tests

        /// <summary>
        /// Ajoute à une variable un test de comparaison (TypeVariableTest.Comparaison) ou un test
        /// conditionnel (TypeVariableTest.Conditionnel): ce sont les tests dont le terminal a l'écran.
        /// </summary>
        public void DemarrerAjouterTest(TypeVariableTest typeTest)
        {
            if (DroitManager.Instance.PeuxAjouterTest())
            {
                // mTypeTest matters only for adding. creerEcranTest reads it only when no test is
                // chosen, and testChoisi returns null only for Ajout.
                this.mTypeTest = typeTest;
                // Adding and modifying use two screens, the variable and then the test.
                // Activate/suspend passes one because it ends from the first screen.
                this.demarrer(TypeGestionVariableTest.Ajout, 2);
            }
            else
            {
                DroitManager.AfficheErreur("ajouter un test");
            }
        }

        public void DemarrerModifierTest()
        {
            // Modifying is allowed under the same right as adding.
            if (DroitManager.Instance.PeuxAjouterTest())
            {
                this.demarrer(TypeGestionVariableTest.Modification, 2);
            }
            else
            {
                DroitManager.AfficheErreur("modifier un test");
            }
        }

        public void DemarrerActiverSuspendreTest()
        {
            if (DroitManager.Instance.PeuxSuspendreTest())
            {
                this.demarrer(TypeGestionVariableTest.ActiverSuspendre, 1);
            }
            else
            {
                DroitManager.AfficheErreur("activer/suspendre un test");
            }
        }

        private void demarrer(TypeGestionVariableTest type, int nbEcrans)
        {
            // Dispose releases the previous form and screens and clears the fields. The instance
            // stays usable because the fields are set again just below.
            this.Dispose();
            this.mTestVariableControl0 = new TestVariableControl0();
            this.mGestionTestVariableForm = new GestionTestVariableForm(type, nbEcrans);
            // Must come after both fields are set. With no current screen on the form,
            // EcranSuivant fills TestVariableControl0 with the entry's variables and places it
            // before the form is shown.
            this.EcranSuivant();
            this.mGestionTestVariableForm.Show();
        }

        /// <summary>
        /// Le second écran, celui du test choisi (modification) ou du type de test à ajouter.
        /// </summary>
        private Control creerEcranTest()
        {
            // Going back to the first screen and forward again rebuilds the test screen, so the
            // screens built by an earlier pass are released first.
            liberer(this.mTestVariableControl2B);
            liberer(this.mTestVariableControl2D);
            Variable variable = this.mTestVariableControl0.VariableSelected;
            Test test = this.testChoisi();
            TestsDeComparaison comparaison = test as TestsDeComparaison;
            // The comparison screen is used for a chosen comparison test or for adding a
            // Comparaison. Anything else, including adding a Conditionnel or modifying a
            // conditional test, gets the conditional screen.
            if (comparaison != null || (test == null && this.mTypeTest == TypeVariableTest.Comparaison))
            {
                // A new test starts from a range built for the variable. An existing test shows
                // its own range.
                MinMax ecart = comparaison != null ? comparaison.Ecart : VariablesUtils.CreerMinMax(variable);
                this.mTestVariableControl2B = new TestVariableControl2B();
                // The tested variable is left out of the choices, so it cannot be compared with
                // itself.
                this.mTestVariableControl2B.Variables = SaisieDao.Instance.Variables.Where(v => v != variable);
                this.mTestVariableControl2B.EcartMin = VariablesUtils.CreerIhm(variable, ecart);
                this.mTestVariableControl2B.EcartMax = VariablesUtils.CreerIhm(variable, ecart);
                if (comparaison != null)
                {
                    // Only a modification fills the two range inputs and the chosen variable from
                    // the existing test.
                    VariablesUtils.MettreAjourControle(this.mTestVariableControl2B.EcartMin, this.mTestVariableControl2B.EcartMax, variable, ecart);
                    this.mTestVariableControl2B.VariableSelected = comparaison.VariableDeComparaison;
                }
                return this.mTestVariableControl2B;
            }

            // Variable1 (op) Variable2 ou --Valeur-- : la valeur est du type de Variable1
            TestConditionnelEntreVariables conditionnel = test as TestConditionnelEntreVariables;
            this.mTestVariableControl2D = new TestVariableControl2D();
            // Unlike the comparison screen, every variable is offered here, the attached one
            // included.
            this.mTestVariableControl2D.VariablesComparaison = SaisieDao.Instance.Variables;
            this.mTestVariableControl2D.VariableAttache = variable;
            if (conditionnel != null)
            {
                this.mTestVariableControl2D.VariableComparaisonSelected = conditionnel.VariableDeComparaison;
                this.mTestVariableControl2D.VariableComparaison2Selected = conditionnel.VariableAComparer;
                this.mTestVariableControl2D.OperateurSelected = conditionnel.Condition;
                // Les valeurs du test sont écrites sans leur variable
                if (conditionnel.ValeurAComparer != null)
                {
                    // Only a missing variable is filled in: the compared value takes the
                    // comparison variable, and the assigned value takes the attached variable.
                    // This writes into the test's own value objects before the user confirms
                    // anything.
                    conditionnel.ValeurAComparer.Variable = conditionnel.ValeurAComparer.Variable ?? conditionnel.VariableDeComparaison;
                    this.mTestVariableControl2D.CreerIhmAComparer(conditionnel.ValeurAComparer);
                }
                if (conditionnel.ValeurAAffecter != null)
                {
                    conditionnel.ValeurAAffecter.Variable = conditionnel.ValeurAAffecter.Variable ?? variable;
                    this.mTestVariableControl2D.CreerIhmAAffecter(conditionnel.ValeurAAffecter);
                }
            }
            return this.mTestVariableControl2D;
        }

        /// <summary>
        /// Écrit le test de l'écran: le test choisi (modification) ou un nouveau test, actif, ajouté
        /// aux tests de la variable.
        /// </summary>
        private void TerminerAjouterModifierTest()
        {
            // Only Ajout or Modification reach this point, because activate/suspend ends from the
            // first screen.
            TypeGestionVariableTest modification = this.mGestionTestVariableForm.TypeGestion;
            Variable variable = this.mTestVariableControl0.VariableSelected;
            Test test = this.testChoisi();
            // The screen in place, not mTypeTest, decides which kind of test is written.
            if (this.mGestionTestVariableForm.EcranCourant == this.mTestVariableControl2B)
            {
                // When modifying, the chosen test is edited in place. When adding, a new
                // comparison test is created with a range built for the variable, which the inputs
                // then update.
                TestsDeComparaison comparaison = test as TestsDeComparaison ?? new TestsDeComparaison() { Type = TypeVariableTest.Comparaison, Ecart = VariablesUtils.CreerMinMax(variable) };
                comparaison.VariableDeComparaison = this.mTestVariableControl2B.VariableSelected;
                VariablesUtils.MettreAjourMinMax(comparaison.Ecart, variable, this.mTestVariableControl2B.EcartMin, this.mTestVariableControl2B.EcartMax);
                test = comparaison;
            }
            else
            {
                // A new conditional test takes only its type here; its fields all come from the
                // screen below.
                TestConditionnelEntreVariables conditionnel = test as TestConditionnelEntreVariables ?? new TestConditionnelEntreVariables() { Type = TypeVariableTest.Conditionnel };
                conditionnel.VariableDeComparaison = this.mTestVariableControl2D.VariableComparaisonSelected;
                conditionnel.VariableAComparer = this.mTestVariableControl2D.VariableComparaison2Selected;
                conditionnel.ValeurAComparer = this.mTestVariableControl2D.MesureAComparer;
                conditionnel.ValeurAAffecter = this.mTestVariableControl2D.MesureAAffecter;
                conditionnel.Condition = this.mTestVariableControl2D.OperateurSelected;
                test = conditionnel;
            }

            // Only an added test gets its variable, an active state, a name and a place in the
            // variable's list. A modified test is already in that list and was changed in place
            // above.
            if (modification == TypeGestionVariableTest.Ajout)
            {
                test.Variable = variable;
                test.Active = true;
                // The name is computed before the Add, so the new test is not yet counted.
                test.Nom = nomTest(variable, test.Type);
                variable.Tests.Add(test);
            }
            this.raiseTestsChanged(test, modification);

            MessageBox.Show("Le test " + test.Nom + " a bien été " + (modification == TypeGestionVariableTest.Ajout ? "ajouté" : "modifié"), "Modifications effectuées", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.mGestionTestVariableForm.Close();
        }

        private void TerminerActiverSuspendreTest()
        {
            Test test = this.mTestVariableControl0.TestSelected;
            // The question follows the current state: an active test offers "Suspendre" and an
            // inactive one "Activer".
            string question = (test.Active ? "Suspendre" : "Activer") + " le test " + test.Nom + " ?";
            if (MessageBox.Show(question, "Activer/suspendre", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Yes flips the state and raises TestsChanged. No leaves the test unchanged, and
                // the form closes either way.
                test.Active = !test.Active;
                this.raiseTestsChanged(test, TypeGestionVariableTest.ActiverSuspendre);
            }
            this.mGestionTestVariableForm.Close();
        }

        /// <summary>
        /// Le test choisi sur le premier écran; aucun pour un ajout.
        /// </summary>
        private Test testChoisi()
        {
            // For Ajout this gives null even when a test is selected on the first screen.
            if (this.mGestionTestVariableForm.TypeGestion == TypeGestionVariableTest.Ajout)
            {
                return null;
            }
            return this.mTestVariableControl0.TestSelected;
        }

        /// <summary>
        /// Un nom qu'aucun autre test de la variable ne porte, par exemple "Comparaison 2".
        /// </summary>
        private static string nomTest(Variable variable, TypeVariableTest type)
        {
            // Counting starts after the number of existing tests and moves up past taken names.
            // Example: with "Comparaison 1" and "Comparaison 3" the count is 2, so 3 is tried,
            // found taken, and the name becomes "Comparaison 4". Names compare exactly, case
            // included.
            int numero = variable.Tests.Count + 1;
            while (variable.Tests.Exists(t => t.Nom == type + " " + numero))
            {
                numero++;
            }
            return type + " " + numero;
        }

        private void raiseTestsChanged(Test test, TypeGestionVariableTest modification)
        {
            // The delegate is copied to a local so that a handler removed after the null check
            // cannot leave a null to call.
            EventHandler<VariableTestChangeEventArgs<Test>> handler = this.TestsChanged;
            if (handler != null)
            {
                handler(this, new VariableTestChangeEventArgs<Test>(test, modification));
            }
        }

        #endregion

        #region Gestion des ecrans

        internal bool EcranValide(Control ecranCourant)
        {
            bool valide = true;
            // Screens are identified by reference against the fields.
            if (ecranCourant == this.mTestVariableControl0)
            {
                // Old marks are cleared first, so only the fault found by this check stays
                // underlined.
                this.mTestVariableControl0.DesouligneTout();
                TypeGestionVariableTest type = this.mGestionTestVariableForm.TypeGestion;
                Test test = this.mTestVariableControl0.TestSelected;
                // Checks run in order and stop at the first fault. With no variable, the variable
                // is underlined. With no test for a modify or activate/suspend run, the test list
                // is underlined. With a test that is neither comparison nor conditional, a
                // modification is refused with a message.
                if (this.mTestVariableControl0.VariableSelected == null)
                {
                    this.mTestVariableControl0.SouligneVariable();
                    valide = false;
                }
                else if (type != TypeGestionVariableTest.Ajout && test == null)
                {
                    this.mTestVariableControl0.SouligneTests();
                    valide = false;
                }
                else if (type == TypeGestionVariableTest.Modification && !(test is TestsDeComparaison || test is TestConditionnelEntreVariables))
                {
                    MessageBox.Show("Seuls les tests de comparaison et les tests conditionnels se modifient sur le terrain.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    valide = false;
                }
            }
            else if (ecranCourant == this.mTestVariableControl2B)
            {
                // The comparison screen checks its inputs against the variable chosen on the first
                // screen.
                valide = this.mTestVariableControl2B.EstValide(this.mTestVariableControl0.VariableSelected);
            }
            else if (ecranCourant == this.mTestVariableControl2D)
            {
                valide = this.mTestVariableControl2D.EstValide();
            }
            return valide;
        }

        internal void EcranSuivant()
        {
            // The step is chosen from the screen currently in place: none, the first screen, or a
            // test screen.
            Control ecranCourant = this.mGestionTestVariableForm.EcranCourant;
            if (ecranCourant == null)
            {
                this.mTestVariableControl0.Variables = SaisieDao.Instance.Variables;
                this.mGestionTestVariableForm.EcranCourant = this.mTestVariableControl0;
            }
            else if (ecranCourant == this.mTestVariableControl0)
            {
                if (this.mGestionTestVariableForm.TypeGestion == TypeGestionVariableTest.ActiverSuspendre)
                {
                    this.TerminerActiverSuspendreTest();
                }
                else
                {
                    // Adding and modifying move on to a test screen built for the current choice.
                    this.mGestionTestVariableForm.EcranCourant = this.creerEcranTest();
                }
            }
            else
            {
                // Any other screen is a test screen, and confirming it ends the run.
                this.TerminerAjouterModifierTest();
            }
        }

        //Gestion du bouton retour
        internal void EcranPrecedent()
        {
            Control ecranCourant = this.mGestionTestVariableForm.EcranCourant;
            // Going back from a test screen leaves that screen undisposed. The next creerEcranTest
            // or QuitterForm releases it, and the first screen keeps its choices because it is the
            // same control.
            if (ecranCourant == null || ecranCourant == this.mTestVariableControl0)
            {
                this.mGestionTestVariableForm.Close();
            }
            else
            {
                this.mGestionTestVariableForm.EcranCourant = this.mTestVariableControl0;
            }
        }

        /// <summary>
        /// The form is closing (shown with Show, it disposes itself and the screen it holds): the
        /// other screens are released and the fields cleared, so a new start is needed.
        /// </summary>
        internal void QuitterForm()
        {
            // The form is not disposed here; Dispose releases it before calling this.
            this.mGestionTestVariableForm = null;
            liberer(this.mTestVariableControl0);
            liberer(this.mTestVariableControl2B);
            liberer(this.mTestVariableControl2D);
            this.mTestVariableControl0 = null;
            this.mTestVariableControl2B = null;
            this.mTestVariableControl2D = null;
        }

        /// <summary>
        /// Controls that are already disposed, for example by the form holding them, are skipped.
        /// </summary>
        private static void liberer(Control ecran)
        {
            if ((ecran != null) && (false == ecran.IsDisposed))
            {
                ecran.Dispose();
            }
        }

        #endregion

        #region Implementation de IDispose

        public void Dispose()
        {
            // The form is released first, and QuitterForm then releases the screens and clears
            // every field.
            liberer(this.mGestionTestVariableForm);
            this.QuitterForm();
        }

        #endregion

        #region ATTRIBUTES

        private GestionTestVariableForm mGestionTestVariableForm;
        private TestVariableControl0 mTestVariableControl0;
        private TestVariableControl2B mTestVariableControl2B;
        private TestVariableControl2D mTestVariableControl2D;
        /// <summary>
        /// Not cleared by QuitterForm, so it keeps the type of the last test added.
        /// </summary>
        private TypeVariableTest mTypeTest;

        #endregion
    }
}
