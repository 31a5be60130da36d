using System;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.Variables
{
    internal class VariableHeureAdapter : VariableAbstractDateHeureAdapter
    {
        protected override void MettreAJourMesure(MesureVariable mesure, DateTime valeur)
        {
            MesureVariableHeure mHeure = mesure as MesureVariableHeure;
            if (mHeure != null)
            {
                mHeure.Valeur = new DateTime(2000, DateTime.MinValue.Month, DateTime.MinValue.Day, valeur.Hour, valeur.Minute, valeur.Second);
            }
        }

        /// <summary>
        /// Vider une mesure variable
        /// </summary>
        /// <param name="mesure">Mesure a vider</param>
        public override void ViderMesure(MesureVariable mesure)
        {
            MesureVariableHeure mHeure = mesure as MesureVariableHeure;
            if (mHeure != null)
            {
                mHeure.Valeur = this.ConvertDate(DateTime.Now);
            }
        }

        /// <summary>
        /// Création d'une mesure pour une variable heure
        /// </summary>
        /// <param name="variable">Variable associée à la mesure</param>
        /// <returns>Nouvelle mesure</returns>
        public override MesureVariable CreerMesureVariable(Variable variable)
        {

            MesureVariable result = new MesureVariableHeure() { Valeur = this.ConvertDate(DateTime.Now) };
            result.Variable = variable;
            return result;
        }

        /// <summary>
        /// Récupération de la valeur de la mesure 
        /// </summary>
        /// <returns>La valeur de la mesure</returns>
        public override object ValeurReelle(MesureVariable mesure)
        {
            MesureVariableHeure mesureHeure = mesure as MesureVariableHeure;
            return mesureHeure.Valeur;
        }

        /// <summary>
        /// Retourne un format d'heure.
        /// </summary>
        /// <returns></returns>
        protected override string GetFormat()
        {
            return "HH:mm";
        }

        /// <summary>
        /// Convertir la date en heure, minutes et secondes sur une date fixe.
        /// </summary>
        /// <param name="date">Date à convertir</param>
        /// <returns>Date convertir en heure et min</returns>
        protected override DateTime ConvertDate(DateTime date)
        {
            if (date == DateTime.MinValue) return date;

            return new DateTime(2000,DateTime.MinValue.Month, DateTime.MinValue.Day, date.Hour, date.Minute, date.Second);
        }



        public override bool IsDate
        {
            get { return false; }
        }
    }
}
