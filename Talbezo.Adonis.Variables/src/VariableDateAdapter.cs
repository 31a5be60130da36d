using System;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Variables
{
    internal class VariableDateAdapter : VariableAbstractDateHeureAdapter
    {
        protected override void MettreAJourMesure(MesureVariable mesure, DateTime valeur)
        {
            MesureVariableDate mDate = mesure as MesureVariableDate;
            if (mDate != null)
            {
                mDate.Valeur = this.ConvertDate(valeur);
            }
        }

        /// <summary>
        /// Vider une mesure variable
        /// </summary>
        /// <param name="mesure">Mesure a vider</param>
        public override void ViderMesure(MesureVariable mesure)
        {
            MesureVariableDate mDate = mesure as MesureVariableDate;
            if (mDate != null)
            {
                mDate.Valeur = this.ConvertDate(DateTime.Now);
            }
        }

        /// <summary>
        /// Création d'une mesure pour une variable date
        /// </summary>
        /// <param name="variable">Variable associée à la mesure</param>
        /// <returns>Nouvelle mesure</returns>
        public override MesureVariable CreerMesureVariable(Variable variable)
        {
            MesureVariable result = new MesureVariableDate() { Valeur = this.ConvertDate(DateTime.Now) };
            result.Variable = variable;
            return result;
        }

        /// <summary>
        /// Récupération de la valeur de la mesure 
        /// </summary>
        /// <returns>La valeur de la mesure</returns>
        public override object ValeurReelle(MesureVariable mesure)
        {
            MesureVariableDate mesureDate = mesure as MesureVariableDate;
            return mesureDate.Valeur;
        }

        /// <summary>
        /// Retourne un format de date.
        /// </summary>
        /// <returns></returns>
        protected override string GetFormat()
        {
            return "dd/MM/yyyy";
        }

        /// <summary>
        /// Convertir la date en jour, sans l'heure.
        /// </summary>
        /// <param name="date">Date à convertir</param>
        /// <returns>Le jour de la date</returns>
        protected override DateTime ConvertDate(DateTime date)
        {
            return date.Date;
        }

        public override bool IsDate
        {
            get { return true; }
        }
    }
}
