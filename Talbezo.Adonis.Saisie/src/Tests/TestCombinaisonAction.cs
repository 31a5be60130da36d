/*
 * Checks that an arithmetic combination of two measures, operand 1 then operand 2, falls within
 * the test's limits. The constructor binds the panel's measure to the operand it matches and finds
 * the other operand among the form's measures. TestMesure computes the result as doubles. Outside
 * the limits it asks the user to confirm: a confirmed value is kept and noted as metadata, and a
 * refusal returns false. SauvegardeEtatTest records both operands' values as text, and HasChanged
 * compares the current values against that record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Saisie.Tests
{
    /// <summary>
    /// Opérations arithmétiques entre différentes variables et contrôler les résultats obtenus
    /// + - * /
    /// </summary>
    public class TestCombinaisonAction : AbstractTestAction
    {
        /// <summary>
        /// cette mesure doit-être la première dans l'opération
        /// </summary>
        private MesureVariable mMesureOperande1;

        /// <summary>
        /// valeur qui doit-être mesurée en même temps. Sous forme de MesureVariable mais pas toujours renseigné puisqu'il n'y a pas forcement de mesure associée.
        /// </summary>
        private MesureVariable mMesureOperande2;

        /// <summary>
        /// operateur de comparaison
        /// </summary>
        private OperateurDeTest mOperateurTest;

        /// <summary>
        /// These hold the operands' text values from the last SauvegardeEtatTest and are null until
        /// it runs. Before any save, HasChanged therefore reports a change whenever both current
        /// values are non-null.
        /// </summary>
        protected string mDerniereValeurTesteeOperande1;
        protected string mDerniereValeurTesteeOperande2;

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="panelATester">Doit être un descendant de MesureVariablePanel</param>
        /// <param name="mesures">collection des MesureVariable existantes ou non (non peuplées ie. participent à la saisie).</param>
        /// <param name="testCombinaison">
        /// ConditionnelVarVar renseigné mais dont la variable n'est pas forcement en cours de
        /// saisie.
        /// </param>
        public TestCombinaisonAction(IMesureVariablePanel panelATester, IEnumerable<MesureVariable> mesures, TestCombinaisonEntreVariables testCombinaison)
            : base(panelATester, testCombinaison)
        {
            Variable varAComparer2 = testCombinaison.Operande2;
            mOperateurTest = testCombinaison.Operateur;

            //on a besoin de travailler sur les mesures et non plus sur les variables pour accéder a la valeur de la mesure et au statut
            MesureVariable mesurePanelATester = panelATester.Mesure;
            // The panel's own measure fills the operand slot it matches, and varAComparer2 names
            // the other operand's variable; a measure matching neither operand makes the test
            // unusable.
            if (mesurePanelATester.Variable == testCombinaison.Operande1)
            {
                mMesureOperande1 = mesurePanelATester;
                varAComparer2 = testCombinaison.Operande2; //la variable de comparaison devient la variable à comparer
            }
            else if (mesurePanelATester.Variable == testCombinaison.Operande2)
            {
                mMesureOperande2 = mesurePanelATester;
                varAComparer2 = testCombinaison.Operande1; //la variable de comparaison devient la variable à comparer
            }
            else
            {
                throw new TestException("TestCombinaisonAction du test de combinaison la mesure à tester ne fait pas partie des opérandes du test");
            }
            //on recherche la mesure associée à la variable à comparer dans les mesures peuplées de la fiche. 
            foreach (MesureVariable uneMesure in mesures)
            {
                // The first matching measure fills whichever slot is still empty: the second slot
                // when the panel is operand 1, otherwise the first.
                if (uneMesure.Variable == varAComparer2)
                {
                    if (mMesureOperande2 == null)
                    {
                        mMesureOperande2 = uneMesure;
                        break;
                    }
                    else
                    {
                        mMesureOperande1 = uneMesure;
                        break;
                    }
                }
            }

            if (mMesureOperande1 == null || mMesureOperande2 == null)
            {
                throw new TestException("TestCombinaisonAction du test de combinaison: impossible de trouver la deuxième opérande parmi les mesures.");
            }
        }

        /// <summary>
        /// teste si la condition est bien vérifée et si l'opération demande bien à être faite (affecter, ValeurAAnalyser est nulle).
        /// </summary>
        /// <returns></returns>
        protected override bool TestMesure()
        {
            TestCombinaisonEntreVariables testCast = TestARealiser as TestCombinaisonEntreVariables;
            if (!TestARealiser.Active)
            {
                return true;
            }

            //si une des deux mesures n'a pas de code donnee manquante on peut tester sinon on retourne true (pas de test à effectuer)
            if (mMesureOperande1 != null && mMesureOperande2 != null && mMesureOperande1.CodeEtat == null && mMesureOperande2.CodeEtat == null)
            {
                // This point is reached only when neither operand has a state code; otherwise the
                // method falls through to return true without checking. Limits come from
                // mAdpateurCourant for the test's Limite: the minimum and the maximum are both
                // converted with the attached measure's type.
                TypeVariable typeVariableCorrespondantA = MesureAttache.Variable.TypeVariable;
                TypeVariable typeVariableOperande1 = mMesureOperande1.Variable.TypeVariable;
                TypeVariable typeVariableOperande2 = mMesureOperande2.Variable.TypeVariable;

                object minObj = mAdpateurCourant.ValeurMin(testCast.Limite);

                double valeurMin = VariablesUtils.ConvertValeurToDouble(minObj, typeVariableCorrespondantA);

                object maxObj = mAdpateurCourant.ValeurMax(testCast.Limite);
                double valeurMax = VariablesUtils.ConvertValeurToDouble(maxObj, typeVariableCorrespondantA);

                IVariableAdapteur adapteur = VariablesUtils.GetAdapteur(mMesureOperande1.Variable.TypeVariable);

                // An operand that its type's adapter reports as empty ends the check with true
                // before any arithmetic.
                if (adapteur.MesureVide(mMesureOperande1)) //cas de la double saisie dans depuis la plateforme.
                {
                    return true;
                }

                object val1 = adapteur.ValeurReelle(mMesureOperande1);
                double valeur1 = VariablesUtils.ConvertValeurToDouble(val1, typeVariableOperande1);

                adapteur = VariablesUtils.GetAdapteur(mMesureOperande2.Variable.TypeVariable);
                if (adapteur.MesureVide(mMesureOperande2)) //cas de la double saisie dans depuis la plateforme.
                {
                    return true;
                }
                object val2 = adapteur.ValeurReelle(mMesureOperande2);
                double valeur2 = VariablesUtils.ConvertValeurToDouble(val2, typeVariableOperande2);

                double valeurCalculee = 0;
                // Example: plus with operands 3 and 4 gives 7, which passes limits [5, 10]. For
                // diviser, a zero divisor leaves the result at 0, as does an operator outside the
                // four cases, and that 0 is then checked against the limits like any other result.
                switch (mOperateurTest)
                {
                    case OperateurDeTest.Addition:
                        valeurCalculee = valeur1 + valeur2;
                        break;
                    case OperateurDeTest.Soustraction:
                        valeurCalculee = valeur1 - valeur2;
                        break;
                    case OperateurDeTest.Multiplication:
                        valeurCalculee = valeur1 * valeur2;
                        break;
                    case OperateurDeTest.Division:
                        if (valeur2 != 0)
                        {
                            valeurCalculee = valeur1 / valeur2;
                        }
                        break;
                }
                
                // Both limits are inclusive: with limits [0, 6], a result of 6 passes and 7
                // prompts the user.
                if (valeurCalculee >= valeurMin && valeurCalculee <= valeurMax)
                {
                    return true;
                }
                else
                {
                    // Index 6 is the operator symbol and is used twice, so plus with 3 and 4 reads
                    // "A + B: (3 + 4) devrait être comprise entre : [0 et 6]", where A and B are
                    // the short names.
                    string msg = String.Format(CultureInfo.CurrentCulture, 
                        "{0} {6} {1}: ({2} {6} {3}) devrait être comprise entre : [{4} et {5}]",
                        mMesureOperande1.Variable.NomCourt,
                        mMesureOperande2.Variable.NomCourt,
                        FormateValeur(val1, typeVariableOperande1),
                        FormateValeur(val2, typeVariableOperande2),
                        FormateValeur(minObj, typeVariableCorrespondantA), FormateValeur(maxObj, typeVariableCorrespondantA),
                        OperateurDeTestToString(mOperateurTest));

                    // Refusing returns false so the entry is rejected; confirming keeps it and
                    // records the message through CreerMetadonnee.
                    if (!ShowQuestion("La valeur saisie ne respecte pas la condition de combinaison des variables:\n" + msg + "\nConfirmez vous la saisie ?", "Test combinaison"))
                    {
                        return false;
                    }
                    else
                    {
                        string commentaire = "Test non valide. " + msg + "Saisie forcée.";
                        CreerMetadonnee(commentaire);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Calls the base first, then stores each operand's current value as text from its type's
        /// adapter, giving HasChanged its reference point.
        /// </summary>
        protected override void SauvegardeEtatTest()
        {
            base.SauvegardeEtatTest();
            //on utilise les dernieres valeurs saisies
            IVariableAdapteur adapteur = VariablesUtils.GetAdapteur(mMesureOperande1.Variable.TypeVariable);
            mDerniereValeurTesteeOperande1 = adapteur.ValeurMesure(mMesureOperande1);

            adapteur = VariablesUtils.GetAdapteur(mMesureOperande2.Variable.TypeVariable);
            mDerniereValeurTesteeOperande2 = adapteur.ValeurMesure(mMesureOperande2);
        }

        /// <summary>
        /// test si la mesure a changé depuis le dernier test.
        /// </summary>
        /// <returns></returns>
        protected override bool HasChanged()
        {
            IVariableAdapteur adapteur = VariablesUtils.GetAdapteur(mMesureOperande1.Variable.TypeVariable);
            string val1 = adapteur.ValeurMesure(mMesureOperande1);

            adapteur = VariablesUtils.GetAdapteur(mMesureOperande2.Variable.TypeVariable);
            string val2 = adapteur.ValeurMesure(mMesureOperande2);

            // A null text value for either operand reports no change.
            if (val1 == null || val2 == null)
            {
                return false;
            }

            // The comparison is case-sensitive in the current culture, and a change in either
            // operand alone is enough.
            if (String.Compare(val1, mDerniereValeurTesteeOperande1, false, System.Globalization.CultureInfo.CurrentCulture) != 0
                || String.Compare(val2, mDerniereValeurTesteeOperande2, false, System.Globalization.CultureInfo.CurrentCulture) != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gives the symbol used in the message; an operator outside the four cases returns an
        /// empty string.
        /// </summary>
        private static string OperateurDeTestToString(OperateurDeTest operateur)
        {
            switch (operateur)
            {
                case OperateurDeTest.Addition:
                    return "+";
                case OperateurDeTest.Soustraction:
                    return "-";
                case OperateurDeTest.Division:
                    return "/";
                case OperateurDeTest.Multiplication:
                    return "*";
                default :
                    return string.Empty;
            }
        }


    }
}
