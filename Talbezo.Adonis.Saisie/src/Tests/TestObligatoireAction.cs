/*
 * Checks a required measurement before moving on, and asks the user whether to continue when it is
 * missing. The question is asked for two cases. The first is a continuous or semi-automatic
 * variable marked with the missing-data state code in the current session. The second is a
 * required variable with no entered value and no state code. A flag keeps the check from running
 * again once it has passed or been accepted, until Reinitialise clears it.
 */
using System;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services.Dao;
using System.Globalization;

namespace Talbezo.Adonis.Saisie.Tests
{
    /// <summary>
    /// Test la variable est vide
    /// </summary>
    public class TestObligatoireAction : AbstractTestAction
    {
        /// <summary>
        /// True once the check has passed or the user chose to continue; CanTest then returns
        /// false.
        /// </summary>
        private bool mDejaRealise;
        public TestObligatoireAction(IMesureVariablePanel panel) : base(panel, null) { }
        protected override bool TestMesure()
        {
            bool retour = true;
            MesureVariable mesure = MesureAttache;
            object valeurSaisie = Talbezo.Adonis.Variables.VariablesUtils.ValeurSaisie(mesure, MesurePanelAttache.ControleSaisie);
            MessageErreur = "";
            mDejaRealise = true;
            if (((mesure.Variable.TypeVariable == ModeleMetier.NProjetDeSaisie.Variables.TypeVariable.Reel
                || mesure.Variable is ModeleMetier.NProjetDeSaisie.Variables.VariableSemiAuto)
                && GestionCodeEtat.CodeEtatDonneesManquantes == mesure.CodeEtat
                && mesure.Session == SaisieDao.Instance.SessionEnCours)
                || (valeurSaisie == null && MesureAttache.Variable.SaisieObligatoire && mesure.CodeEtat == null))
            {
                MessageErreur = String.Format(CultureInfo.CurrentCulture, "Saisie obligatoire - {0} non renseignée", mesure.Variable.NomCourt);
                retour = AbstractTestAction.ShowQuestion(MessageErreur + "\nVoulez-vous continuer?", mesure .NomVariable);
                // The net effect is that mDejaRealise equals retour, so a user who declines leaves
                // the check able to run again.
                mDejaRealise = retour;
                if(retour)
                {
                    mDejaRealise = true;
                }
            }
            return retour;
        }
        internal override bool CanTest()
        {
            return !mDejaRealise;
        }
        internal override void Reinitialise()
        {
            base.Reinitialise();
            mDejaRealise = false;
        }
    }
}
