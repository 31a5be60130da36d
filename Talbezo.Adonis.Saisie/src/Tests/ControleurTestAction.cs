/*
 * Builds, caches and runs the validation test actions for each measure panel during data entry.
 * Each panel's actions are built on first use from the variable's mandatory flag, its scale and
 * its configured tests, then cached; tests added later are queued and appended on the next build
 * call. RealiseTestPreconditionnel runs only the first precalculation action that can test, while
 * RealiseTest runs the other actions in order and stops at the first failure. A shared in-progress
 * flag makes calls that arrive while a test runs return at once. EnregistreErreurs later gathers
 * the invalid actions into the error manager, and Clear drops every cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using System.Windows.Forms;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Saisie.Tests
{
    internal class ControleurTestAction
    {
        #region ATTRIBUTS

        /// <summary>
        /// State code manager, passed only to interval test actions when they are created.
        /// </summary>
        private GestionCodeEtat mGestionCodetat = null;

        /// <summary>
        /// Cache of test actions per panel, filled by CreerTests; EnregistreErreurs and TestAChange
        /// walk every list in it.
        /// </summary>
        private IDictionary<IMesureVariablePanel, IList<AbstractTestAction>> mDicoTestActions = new Dictionary<IMesureVariablePanel, IList<AbstractTestAction>>();

        /// <summary>
        /// Tests added after a panel's list was built, waiting to be turned into actions;
        /// CreerTests drains a panel's entry and removes it.
        /// </summary>
        private IDictionary<IMesureVariablePanel, IList<Test>> mDicoTestAAjouter = new Dictionary<IMesureVariablePanel, IList<Test>>();

        /// <summary>
        /// Set while an action's Test runs, so calls made meanwhile return at once instead of
        /// starting another test.
        /// </summary>
        private bool mTestInProgress = false;

        private ErreurSaisieManager mErreurSaisieManager = new ErreurSaisieManager();

        #endregion
        #region CONSTRUCTEURS
        internal ControleurTestAction(GestionCodeEtat gestionCodetat)
        {
            mGestionCodetat = gestionCodetat;
        }
        #endregion
        #region METHODES
        public void RealiseTestPreconditionnel(IMesureVariablePanel mesurePanel, IEnumerable<MesureVariable> mesures)
        {
            if (mTestInProgress) return;
            try
            {
                var listeTest = CreerTests(mesurePanel, mesures);
                if (listeTest == null || listeTest.Count == 0) return;
                foreach (var action in listeTest)
                {
                    // Only the first action that is both precalculated and able to test is run;
                    // the rest are left for later calls.
                    if (action.TestPrecalcul && action.CanTest())
                    {
                        mTestInProgress = true;
                        action.Test();
                        mTestInProgress = false;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur lors de l'execution du test préconditionel:\n" + e.Message, "Erreur"
                   , MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clears the guard here because an exception thrown by Test skips the reset inside
                // the loop.
                mTestInProgress = false;
            }
        }

        private IList<AbstractTestAction> CreerTests(IMesureVariablePanel mesurePanel, IEnumerable<MesureVariable> mesures)
        {
            IList<AbstractTestAction> tests;
            // The list is built once per panel and the same instance is reused, so actions keep
            // their state between calls.
            if (!mDicoTestActions.TryGetValue(mesurePanel, out tests))
            {
                tests = new List<AbstractTestAction>();
                mDicoTestActions[mesurePanel] = tests;
                MesureVariable mesure = mesurePanel.Mesure;

                if (mesure.Variable.SaisieObligatoire)
                {
                    tests.Add(new TestObligatoireAction(mesurePanel));
                }

                if (mesure.Variable.Echelle != null)
                {
                    tests.Add(new TestEchelleNotationAction(mesurePanel));
                }

                foreach (var test in mesure.Variable.Tests)
                {
                    CreerTestAction(mesurePanel, mesures, tests, test);
                }                
            }
            // Queued tests are appended to the cached list once, then the queue entry is removed
            // so they are not added again.
            if (mDicoTestAAjouter.ContainsKey(mesurePanel))
            {
                foreach (var test in mDicoTestAAjouter[mesurePanel])
                {
                    CreerTestAction(mesurePanel, mesures, tests, test);
                }
                mDicoTestAAjouter.Remove(mesurePanel);
            }
            return tests;
        }

        private void CreerTestAction(IMesureVariablePanel mesurePanel, IEnumerable<MesureVariable> mesures, IList<AbstractTestAction> tests, Test test)
        {
            try
            {
                AbstractTestAction actionTest = null;
                // Dispatch by test type in this order: interval, combination, comparison, then
                // conditional; a test of any other type gets no action.
                TestSurIntervalles testSurIntervalleScalaire = test as TestSurIntervalles;
                if (testSurIntervalleScalaire != null)
                {
                    actionTest = new TestSurIntervalleAction(mesurePanel, testSurIntervalleScalaire, mGestionCodetat);
                }
                else
                {
                    TestCombinaisonEntreVariables testCombinaison = test as TestCombinaisonEntreVariables;
                    if (testCombinaison != null)
                    {
                        actionTest = new TestCombinaisonAction(mesurePanel, mesures, testCombinaison);
                    }
                    else
                    {
                        TestsDeComparaison testComparaison = test as TestsDeComparaison;
                        TestConditionnelEntreVariables testConditionnel = test as TestConditionnelEntreVariables;
                        if (testComparaison != null)
                        {
                            actionTest = new TestComparaisonAction(mesurePanel, mesures, testComparaison);
                        }
                        else if (testConditionnel != null)
                        {
                            actionTest = new TestPrecalculAction(mesurePanel, mesures, testConditionnel);
                        }
                    }
                }

                if (actionTest != null)
                {
                    tests.Add(actionTest);
                }
            }
            catch (TestException exTest)
            {
                MessageBox.Show(exTest.Message, "Attention"
                     , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public bool RealiseTest(IMesureVariablePanel mesurePanel, IEnumerable<MesureVariable> mesures)
        {
            // Answers true during a running test so that the nested call never blocks the entry.
            if (mTestInProgress) return true;
            bool testOk = true;
            try
            {
                MesureVariable mesure = mesurePanel.Mesure;
                var listeTest = CreerTests(mesurePanel, mesures);
                // A panel with no tests, or a measure outside the current session, counts as
                // passing.
                if (listeTest == null || listeTest.Count == 0 || !SaisieDao.Instance.DansSessionCourante(mesure))
                {
                    return true;
                }
                foreach (var action in listeTest)
                {
                    if (action.CanTest())
                    {
                        // Precalculation actions are skipped here; RealiseTestPreconditionnel runs
                        // them.
                        if (!action.TestPrecalcul)
                        {
                            mTestInProgress = true;
                            testOk = action.Test();
                            // A failing action stops the loop and its result is returned; the
                            // guard is cleared after the loop.
                            if (!testOk)
                            {
                                break;
                            }
                            else if (action.MetadonneeErreur != null)
                            {
                                ControleurMetadonnee.Instance.DemarrerModifierMetadonnee(
                                    action.MetadonneeErreur, "Erreur test");
                                SaisieDao.Instance.AjouterMetadonnee(action.MetadonneeErreur);
                                CreerTestEchoue(action);
                            }
                            mTestInProgress = false;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur lors de l'execution des tests:\n" + e.Message, "Erreur"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }
            // Reached after a break, a normal end or a caught exception, so the guard is always
            // cleared before returning.
            mTestInProgress = false;
            return testOk;
        }

        private void CreerTestEchoue(AbstractTestAction actionTest)
        {
            // Only actions with error metadata produce a failed-test record.
            if (actionTest.MetadonneeErreur != null)
            {
                TestEchoue testEchoue = new TestEchoue();
                testEchoue.MesureVariable = actionTest.MesurePanelAttache.Mesure;                
                testEchoue.Test = actionTest.TestARealiser;
                // Writes straight into the session being entered, unlike EnregistreErreurs, which
                // goes through the error manager.
                SaisieDao.Instance.SaisieEnCours.TestsEchoues.Add(testEchoue);
            }
        }

        internal void Clear()
        {
            // After clearing, the next test call rebuilds each panel's actions from its variable.
            mDicoTestActions.Clear();
            mErreurSaisieManager.Vide();
            mDicoTestAAjouter.Clear(); 
        }
        
        internal void EnregistreErreurs()
        {
            // The error manager is emptied first so repeated calls list each invalid action once,
            // not once per call.
            mErreurSaisieManager.Vide();

            foreach (IList<AbstractTestAction> testAction in mDicoTestActions.Values)
            {
                foreach (AbstractTestAction action in testAction)
                {
                    // Only actions whose last run was invalid are recorded; their metadata is
                    // stored and, when a test is attached, an error with its message is added.
                    if (!action.TestValide)
                    {
                        if (action.MetadonneeErreur != null)
                        {
                            SaisieDao.Instance.AjouterMetadonnee(action.MetadonneeErreur);
                        }
                        if (action.TestARealiser != null)
                        {
                            TestEchoue testEchoue = new TestEchoue();
                            // Uses the action's own measure, whereas CreerTestEchoue reads the
                            // measure from the attached panel.
                            testEchoue.MesureVariable = action.MesureAttache;
                            testEchoue.Test = action.TestARealiser;
                            mErreurSaisieManager.AjouterErreur(testEchoue, action.MessageErreur);
                        }                        
                    }
                }
            }
        }

        internal void TestAChange(Test test, TypeGestionVariableTest typeGestionVariableTest)
        {
            // On modification, every cached action built from this same test instance is reset,
            // across all panels.
            if (typeGestionVariableTest == TypeGestionVariableTest.Modification)
            {
                foreach (IList<AbstractTestAction> listeTestAction in mDicoTestActions.Values)
                {
                    foreach (AbstractTestAction action in listeTestAction)
                    {
                        if (action.TestARealiser == test)
                        {
                            action.Reinitialise();
                        }
                    }
                }
            }
            else if (typeGestionVariableTest == TypeGestionVariableTest.Ajout)
            {
                // On addition, only panels already cached for the test's variable are affected.
                IEnumerable<IMesureVariablePanel> listePanel = mDicoTestActions.Keys.Where(mesurePanel => mesurePanel.Mesure.Variable == test.Variable);
                if (listePanel != null)
                {
                    foreach (IMesureVariablePanel mesurePanel in listePanel)
                    {
                        IList<Test> tests;
                        if (!mDicoTestAAjouter.TryGetValue(mesurePanel, out tests))
                        {
                            tests = new List<Test>();
                            mDicoTestAAjouter[mesurePanel] = tests;
                        }
                        // The test waits in the queue until CreerTests next runs for that panel,
                        // which turns it into an action.
                        tests.Add(test);
                    }
                }
                
            }
        }
        #endregion
    }
}
