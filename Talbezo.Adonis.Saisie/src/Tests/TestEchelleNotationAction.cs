/*
 * Checks the attached measurement against its variable's rating scale. TestMesure gives the result
 * of TestNotation back to the base action and warns the user on failure. TestNotation reads the
 * real value through the adapter for the variable type and converts it to a double for the numeric
 * checks. It switches to label matching when that conversion throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Saisie.Tests {
    public class TestEchelleNotationAction : AbstractTestAction {
        public TestEchelleNotationAction(IMesureVariablePanel panel) : base(panel, null) {
        }

        /// <summary>
        /// Returns false only after showing the warning, so the caller needs no message of its own.
        /// </summary>
        protected override bool TestMesure() {
            bool retour = true;
            if (!TestNotation()) {
                MessageBox.Show("La valeur saisie n'est pas conforme à son echelle de notation", MesureAttache.Variable.Nom,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                retour = false;
            }

            return retour;
        }

        private bool TestNotation() {
            MesureVariable mesureVar = MesureAttache;
            EchelleNotation echelleNotation = mesureVar.Variable.Echelle;

            // A variable without a scale, or a measurement carrying a state code, skips the check
            // and passes.
            if (echelleNotation == null || mesureVar.CodeEtat != null) {
                return true;
            }

            IVariableAdapteur variableAdapteur = VariablesUtils.GetAdapteur(mesureVar.Variable.TypeVariable);

            object valeur = variableAdapteur.ValeurReelle(mesureVar);
            if (valeur == null || String.IsNullOrEmpty(valeur.ToString())) {
                return true;
            }

            try {
                double valMesure = VariablesUtils.ConvertValeurToDouble(valeur, mesureVar.Variable.TypeVariable);

                // Bounds are inclusive: with a minimum of 1 and a maximum of 5, the value 5 passes
                // and 5.5 fails.
                if (valMesure < echelleNotation.ValeurMin || valMesure > echelleNotation.ValeurMax) {
                    return false;
                }

                if (echelleNotation.Exclusif
                    && echelleNotation.Notations.FirstOrDefault(not => not.Valeur == valMesure) == null) {
                    return false;
                }

                return true;
            } catch (FormatException) {
                string texte = valeur.ToString();
                if (!String.IsNullOrEmpty(texte)) {
                    return echelleNotation.Notations.Exists(
                            n => String.Compare(texte, n.Texte, true, CultureInfo.CurrentCulture) == 0);
                }
                return false;
            }
        }
    }
}
