using System;
using System.Globalization;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.Variables;

namespace Talbezo.Adonis.Saisie.Tests
{
    /// <summary>
    /// Classe de test sur un intervalle
    /// </summary>
    public class TestSurIntervalleAction : AbstractTestAction
    {
        #region Propriétés

        private const string questionFormat = "La valeur saisie: {0} est au delà de la zone probable: \r\nLimite : [{1} < {0} < {2}]\r\nConfirmez vous la saisie ? ";

        private const string errFormat = "La valeur saisie est au delà de la zone autorisée: \r\nLimite : [{1} < {0} < {2}]\r\nVoulez vous ressaisir la variable ?";

        private GestionCodeEtat mGestionCodetat;

        #endregion Propriétés

        /// <summary>
        /// constructeur
        /// </summary>
        /// <param name="panelATester"></param>
        /// <param name="test"></param>
        /// <param name="gestionCodetat"></param>
        public TestSurIntervalleAction(IMesureVariablePanel panelATester, TestSurIntervalles test, GestionCodeEtat gestionCodetat)
            : base(panelATester, test)
        {
            mGestionCodetat = gestionCodetat;
            
            mAdpateurCourant = VariablesUtils.GetAdapteur(MesureAttache.Variable.TypeVariable);
        }

        /// <summary>
        /// Test de l'intervalle.
        /// </summary>
        /// <returns><value>true</value> si le test est passé avec succés ou si l'utilisateur a accepté la valeur.
        /// <para><value>false</value> sinon. L'utilisateur a demandé de modifier la mesure.</para></returns>
        protected override bool TestMesure()
        {
            string titre = "Test sur " + MesureAttache.Variable.NomCourt;
            TestSurIntervalles intervalle = TestARealiser as TestSurIntervalles;
            TypeVariable type = MesureAttache.Variable.TypeVariable;
            object valeurCourant = mAdpateurCourant.ValeurReelle(MesureAttache);
            object limiteObligatoireMin = mAdpateurCourant.ValeurMin(intervalle.LimiteObligatoire);
            object limiteObligatoireMax = mAdpateurCourant.ValeurMax(intervalle.LimiteObligatoire);
            double valeurDouble = VariablesUtils.ConvertValeurToDouble(valeurCourant, type);
            double limiteObligatoireMinDouble = VariablesUtils.ConvertValeurToDouble(limiteObligatoireMin, type);
            double limiteObligatoireMaxDouble = VariablesUtils.ConvertValeurToDouble(limiteObligatoireMax, type);

            // premiere tentative se situer entre ces min et max
            if (valeurDouble.CompareTo(limiteObligatoireMinDouble) >= 0 && valeurDouble.CompareTo(limiteObligatoireMaxDouble) <= 0)
            {
                MetadonneeErreur = null;
                // si la valeur est dans les limites optionnelles on retourne directement
                object limiteOptionnelMin = mAdpateurCourant.ValeurMin(intervalle.LimiteOptionnel);
                object limiteOptionnelMax = mAdpateurCourant.ValeurMax(intervalle.LimiteOptionnel);
                double limiteOptionnelMinDouble = VariablesUtils.ConvertValeurToDouble(limiteOptionnelMin, type);
                double limiteOptionnelMaxDouble = VariablesUtils.ConvertValeurToDouble(limiteOptionnelMax, type);
                if (valeurDouble.CompareTo(limiteOptionnelMinDouble) >= 0 && valeurDouble.CompareTo(limiteOptionnelMaxDouble) <= 0)
                {
                    return true;
                }

                // sinon on donne un message d'avertissement
                string message = string.Format(CultureInfo.CurrentCulture, questionFormat,
                    FormateValeur(valeurCourant, type),
                    FormateValeur(limiteOptionnelMin, type),
                    FormateValeur(limiteOptionnelMax, type));
                if (!ShowQuestion(message, titre))
                {
                    // si non, on rend la main a l'utilisateur pour corriger sa saisie.
                    return false;
                }
                // sinon on continue

                return true;
            }
            // on donne le choix soit de ressaisir la valeur, soit d'avoir l'etiquette donnee manquante associee
            // a la variable courante

            // sinon on averti que l'on est a l'exterieur des limites et on demande la marche a suivre a l'utilisateur
            string messageErr = string.Format(CultureInfo.CurrentCulture, errFormat,
                FormateValeur(valeurCourant, type),
                FormateValeur(limiteObligatoireMin, type),
                FormateValeur(limiteObligatoireMax, type));
            if (ShowQuestion(messageErr, titre))
            {
                //on rend la main a l'utilisateur pour corriger sa saisie.
                return false;
            }
            // si on continue on met le panel en donnée manquantes
            string metadonneeErreur = "La valeur " + FormateValeur(valeurCourant, type) + " a été refusée par la règle de test. ";
            CreerMetadonnee(metadonneeErreur);
            mGestionCodetat.AffecteCodeEtat(MesurePanelAttache, GestionCodeEtat.CodeEtatDonneesManquantes);
            return true;
        }

    }
}
