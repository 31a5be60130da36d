/*
 * Checks that the difference between the attached measure's real value and the real value of a
 * partner measure (the comparison variable) stays inside a range built from the test's Ecart. When
 * the check fails, the user is asked to confirm the entry, and a confirmed entry is recorded as a
 * metadata note. SauvegardeEtatTest snapshots the partner's text value so that HasChanged can
 * report a change in either measure.
 */
using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Variables;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Linq;


namespace Talbezo.Adonis.Saisie.Tests
{
    public class TestComparaisonAction : AbstractTestAction
    {
        MesureVariable mMesureAComparer = null;
        string mDerniereValeurTesteeAComparer;

        public TestComparaisonAction(IMesureVariablePanel panelATester, IEnumerable<MesureVariable> mesures, TestsDeComparaison testComparaison)
            : base(panelATester, testComparaison)
        {
            // Takes the first measure whose Variable equals the comparison variable, so an
            // instance cannot be built without its partner measure.
            mMesureAComparer = mesures.FirstOrDefault(m => m.Variable == testComparaison.VariableDeComparaison);
            if (mMesureAComparer == null)
            {
                throw new TestException("Test de comparaison. Impossible de trouver la mesure associé à la variable: " + testComparaison.VariableDeComparaison.Nom);
            }
        }

        protected override bool TestMesure()
        {
            TestsDeComparaison t = TestARealiser as TestsDeComparaison;
            // The check runs only when the partner measure has a null CodeEtat and the test is
            // active. Otherwise it falls through to return true, so the entry is accepted.
            if (mMesureAComparer != null && mMesureAComparer.CodeEtat == null && t.Active)
            {
                TypeVariable typeVarComparaison = mMesureAComparer.Variable.TypeVariable;
                TypeVariable typeVarCourante = MesureAttache.Variable.TypeVariable;

                // If no adapter exists for the comparison variable's type, the block is skipped
                // and the test passes.
                IVariableAdapteur ad = VariablesUtils.GetAdapteur(typeVarComparaison);
                if (ad != null)
                {
                    // The bounds come from the current adapter applied to Ecart, but they are
                    // converted to double using the comparison variable's type.
                    object valeurMin = mAdpateurCourant.ValeurMin(t.Ecart);
                    object valeurMax = mAdpateurCourant.ValeurMax(t.Ecart);
                    double valeurDoubleMin = VariablesUtils.ConvertValeurToDouble(valeurMin, typeVarComparaison);
                    double valeurDoubleMax = VariablesUtils.ConvertValeurToDouble(valeurMax, typeVarComparaison);


                    object debutCourant = mAdpateurCourant.ValeurReelle(MesureAttache);
                    object debutComparaison = ad.ValeurReelle(mMesureAComparer);
                    double valeurDebutCourant = VariablesUtils.ConvertValeurToDouble(debutCourant, typeVarCourante);
                    double valeurDebutComparaison = VariablesUtils.ConvertValeurToDouble(debutComparaison, typeVarComparaison);

                    // For example, a current value of 10 and a comparison value of 7 give 3, which
                    // passes for the range [0 - 5]. Both bounds are inclusive.
                    double temps = valeurDebutCourant - valeurDebutComparaison;

                    if (temps >= valeurDoubleMin && temps <= valeurDoubleMax)
                    {
                        //  le test a réussi !!!!!
                        return true;
                    }

                    //failed
                    string txt = "Erreur Test " + MesureAttache.Variable.Nom;
                    string txtMsg = "La valeur saisie " + AbstractTestAction.FormateValeur(debutCourant, typeVarCourante) + " ne respecte pas la condition de comparaison.";
                    string msg = string.Format(CultureInfo.CurrentCulture, "{0} et {1}\r\nCondition: {2} Intervalle [{3} - {4}]", 
                        MesureAttache.Variable.NomCourt, 
                        mMesureAComparer.Variable.NomCourt,
                        AbstractTestAction.FormateValeur(valeurDebutComparaison, typeVarComparaison), 
                        AbstractTestAction.FormateValeur(valeurMin, typeVarCourante),
                        AbstractTestAction.FormateValeur(valeurMax, typeVarCourante)); 



                    // If the user declines, the entry is rejected. If the user confirms, a note is
                    // stored and the method returns true.
                    if (!ShowQuestion(txtMsg + "\n" + msg + "\nConfirmez vous la saisie ?", txt))
                    {
                        return false;
                    }
                    CreerMetadonnee("Test non valide. " + msg + "Saisie forcée.");
                }

            }
            return true;
        }

        protected override void SauvegardeEtatTest()
        {
            base.SauvegardeEtatTest();
            // Keeps the partner's text value next to the base snapshot, so a later edit to the
            // partner measure also triggers a retest.
            IVariableAdapteur ad = VariablesUtils.GetAdapteur(mMesureAComparer.Variable.TypeVariable);

            mDerniereValeurTesteeAComparer = ad.ValeurMesure(mMesureAComparer);
        }

        protected override bool HasChanged()
        {
            IVariableAdapteur ad = VariablesUtils.GetAdapteur(mMesureAComparer.Variable.TypeVariable);

            string valeur = ad.ValeurMesure(mMesureAComparer);
            string valeurCourante = mAdpateurCourant.ValeurMesure(MesureAttache);

            // A missing value on either side counts as unchanged.
            if (valeurCourante == null || valeur == null)
            {
                return false;
            }

            // Uses a case-sensitive comparison in the current culture. A difference in either
            // measure since the last saved test means the test must run again.
            if ((0 != string.Compare(valeurCourante, mDerniereValeurTestee, false, CultureInfo.CurrentCulture)) || (0 != string.Compare(valeur, mDerniereValeurTesteeAComparer, false, CultureInfo.CurrentCulture)))
            {
                return true;
            }

            return false;
        }


    }



}
