/*
 * Offers a precomputed value for the measure being entered when a comparison between two other
 * values holds. The constructor finds the two compared measures once. CanTest decides whether the
 * attached measure is still missing in the current session. TestMesure then runs
 * CompareTestMesure, asks the user, and on acceptance writes the rule's value and state code into
 * the panel. TestMesure always returns true, so this test never blocks entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

using Talbezo.Adonis.Variables;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Saisie.Tests
{
    /// <summary>
    /// Test général portant sur la mesure en cours de saisie. Teste si les saisies correspondent à la Règle :
    /// La saisie se fait dans un champ A, un champ B sera renseignée.
    /// <see cref="TestsBasesControlesPanel"/>
    /// <seealso cref="TestBoolean"/>
    /// </summary>
    public class TestPrecalculAction : AbstractTestAction
    {
        /// <summary>
        /// Placeholders: {0} is the attached variable's name, {1} the proposed value, then {2} {3}
        /// {4} are the comparison variable, the condition and the compared value; the condition
        /// strings below are matched exactly against the test's Condition.
        /// </summary>
        private const string questionFormat = "{0} = {1}\r\nValeur précalculée par la règle [{2} {3} {4}]. \r\nAcceptez vous cette valeur ? ";
        private const string INF_EQ = "<=";
        private const string SUP_EQ = ">=";
        private const string EQ = "=";
        private const string INF = "<";
        private const string SUP = ">";

        /// <summary>
        /// Vrai si le test (ici de comparaison) est réalisable.
        /// </summary>
        private bool mAffectationPossible;

        /// <summary>
        /// La mesure qui doit être comparée à la valeur saisie. Lorsque l'affectation sera possible il faudra 
        /// afficher sa valeur comme valeur précalculée.
        /// </summary>
        private MesureVariable mMesureAComparerInitiale;

        /// <summary>
        /// Mesure associée à la valeur à comparer à la mesure associée. S'il n'y a pas de mesure associée, il y a la valeur
        /// mesureValeurConfigureeAComparer
        /// </summary>
        private MesureVariable mMesureAComparer2;

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="panelATester">Doit être un descendant de MesureVariablePanel.</param>
        /// <param name="mesures">collection des MesureVariable existantes ou non (non peuplées ie. participent à la saisie).</param>
        /// <param name="testPrecalcule">ConditionnelAffectStatique renseigné mais dont la variable n'est pas forcement en cours de saisie. Message : unique
        /// pour chaque comparaison de variable.</param>
        public TestPrecalculAction(IMesureVariablePanel panelATester, IEnumerable<MesureVariable> mesures, TestConditionnelEntreVariables testPrecalcule)
            : base(panelATester, testPrecalcule)
        {
            mAffectationPossible = true;
            // Only the first measure found for each variable is kept, and because of the else a
            // measure matching VariableAComparer is never also taken as the initial measure.
            foreach (MesureVariable uneMesure in mesures)
            {
                if (uneMesure.Variable == testPrecalcule.VariableAComparer && mMesureAComparer2 == null)
                {
                    mMesureAComparer2 = uneMesure;
                }
                else if (uneMesure.Variable == testPrecalcule.VariableDeComparaison && mMesureAComparerInitiale == null)
                {
                    //la variable de comparaison devient la variable à comparer : le sens de la comparaison est inversé.
                    mMesureAComparerInitiale = uneMesure;
                }
            }

            // When no measure exists for VariableAComparer, the test's configured value becomes
            // the right-hand side of the comparison.
            if (mMesureAComparer2 == null)
            {
                mMesureAComparer2 = testPrecalcule.ValeurAComparer;
            }

            // Failing here aborts construction, so a built instance has both sides of the
            // comparison set.
            if (mMesureAComparerInitiale == null || mMesureAComparer2 == null)
            {
                throw new TestException("Test Precalcul du test de combinaison: impossible de trouver les mesures de comparaison parmi les mesures. Vérifier que les variables sont actives. \nLe test sera ignoré");
            }
        }

        /// <summary>
        /// Si le test doit être déclenché alors que la mesure est en cours de saisie.
        /// </summary>
        internal override bool TestPrecalcul
        {
            get { return true; }
        }

        /// <summary>
        /// Affecte la valeur attendue à la mesure désignée.
        /// </summary>
        /// <returns>vrai sauf si incompatibilité de type</returns>
        protected override bool TestMesure()
        {
            // && binds tighter than ||, so the test is skipped when the state code's label is
            // exactly "donnée manquante", when the test is inactive, or when the value has already
            // been offered.
            if (MesureAttache.CodeEtat != null && String.Compare("donnée manquante", MesureAttache.CodeEtat.Intitule) == 0 ||
                !TestARealiser.Active || !mAffectationPossible)
            {
                return true;
            }

            if (CompareTestMesure())
            {
                TestConditionnelEntreVariables testCast = TestARealiser as TestConditionnelEntreVariables;
                string titre = "Test sur " + MesureAttache.Variable.NomCourt;
                string valeurProposee = FormateMesure(testCast.ValeurAAffecter);
                string valeurDeComparaison = FormateMesure(mMesureAComparer2);
                string question = String.Format(CultureInfo.CurrentCulture, questionFormat,
                    MesureAttache.Variable.Nom, valeurProposee,
                    testCast.VariableDeComparaison.Nom, testCast.Condition, valeurDeComparaison);

                // Only an accepted answer changes the panel: first the state code is copied, then
                // the control shows the value, then the panel refreshes its state display.
                if (ShowQuestion(question, titre))
                {
                    MesurePanelAttache.Mesure.CodeEtat = testCast.ValeurAAffecter.CodeEtat;
                    VariablesUtils.MettreAjourControle(MesurePanelAttache.ControleSaisie, testCast.ValeurAAffecter);
                    MesurePanelAttache.MettreAJourCodeEtat(true);
                }
                // Cleared whether the user accepted or refused, so this instance offers its value
                // at most once.
                mAffectationPossible = false;
            }
            return true;
        }

        /// <summary>
        /// Test si on est dans le cas du précalcul, ie si le code état est donnée manquante.
        /// </summary>
        internal override bool CanTest()
        {
            bool codeEtatManquant = false;
            // Date and hour measures count as missing when their state code equals the
            // missing-data code. A boolean with no state code counts as missing when its value is
            // false. Other types rely only on the empty-control check below.
            if (MesureAttache is MesureVariableDate || MesureAttache is MesureVariableHeure)
            {
                codeEtatManquant = (MesureAttache.CodeEtat != null && GestionCodeEtat.CodeEtatDonneesManquantes.Code == MesureAttache.CodeEtat.Code);
            }
            else if (MesureAttache is MesureVariableBooleen)
            {
                MesureVariableBooleen mesureVarBool = (MesureVariableBooleen)MesureAttache;

                if (MesureAttache.CodeEtat == null)
                {
                    codeEtatManquant = (!mesureVarBool.Valeur);
                }
            }
            // All three must hold: the value has not yet been offered, the measure is missing or
            // its control holds no entered value, and the panel's measure belongs to the session
            // in progress.
            if (mAffectationPossible && (codeEtatManquant || VariablesUtils.ValeurSaisie(MesureAttache, MesurePanelAttache.ControleSaisie) == null)
                && MesurePanelAttache.Mesure.Session == SaisieDao.Instance.SessionEnCours)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// teste si la condition est bien vérifée et si l'opération demande bien à être faite (affecter, ValeurAAnalyser est nulle).
        /// </summary>
        /// <returns></returns>
        private bool CompareTestMesure()
        {
            TestConditionnelEntreVariables testCast = TestARealiser as TestConditionnelEntreVariables;
            string condition = testCast.Condition;

            bool verifie = false;

            // The third argument is true only for the "=" condition, and a result of
            // Int32.MinValue is treated as not comparable, which leaves verifie false.
            int comparaisonEntierMesures = VariablesUtils.Compare(mMesureAComparerInitiale, mMesureAComparer2, (condition == EQ));

            if (comparaisonEntierMesures > Int32.MinValue)
            {
                // The sign of the result is read against the condition. With ">=", a result of 0
                // or 5 gives true and -3 gives false; with ">", 0 gives false. A condition
                // matching none of the five strings leaves verifie false.
                if (condition == SUP)
                {
                    verifie = (comparaisonEntierMesures > 0);
                }
                else if (condition == INF)
                {
                    verifie = (comparaisonEntierMesures < 0);
                }
                else if (condition == SUP_EQ)
                {
                    verifie = (comparaisonEntierMesures >= 0);
                }
                else if (condition == INF_EQ)
                {
                    verifie = (comparaisonEntierMesures <= 0);
                }
                else if (condition == EQ)
                {
                    verifie = (comparaisonEntierMesures == 0);
                }
            }
            return verifie;
        }
    }
}
