/*
 * Continuous record of the current entry (Saisie) for the print follow-up. StartSaisie opens the
 * writer and writes a header (project, start time); RegisterMesureVariables writes one block per
 * validated object: its label and position, then one line per measure; EndSaisie writes a footer
 * (end time, number of objects) and closes the writer. Values are written as the entry screen
 * shows them: the state code's number when the measure has one, else the measured value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services;

namespace Talbezo.Adonis.SuiviSaisie
{
	public class SuiviSaisie : ISuiviSaisie
	{
		private const string FinLigne = "\r\n";
		private const string Separateur = "--------------------------------" + FinLigne;

		private readonly ISuiviSaisieWriter mWriter;
		private readonly Saisie mSaisieEnCours;
		private int mNbObjets;

		public SuiviSaisie(ISuiviSaisieWriter writer, Saisie saisieEnCours)
		{
			mWriter = writer;
			mSaisieEnCours = saisieEnCours;
		}

		public Saisie SaisieEnCours
		{
			get { return mSaisieEnCours; }
		}

		public bool StartSaisie()
		{
			if (!mWriter.Init())
				return false;
			var entete = new StringBuilder(Separateur);
			if (mSaisieEnCours != null && mSaisieEnCours.ProjetDeSaisie != null)
				entete.Append("Projet: ").Append(mSaisieEnCours.ProjetDeSaisie.Nom).Append(FinLigne);
			entete.Append("D\x00e9but: ").Append(DateTime.Now.ToString("g", CultureInfo.CurrentCulture)).Append(FinLigne);
			entete.Append(Separateur);
			mWriter.WriteBuffer(entete);
			return true;
		}

		public void RegisterMesureVariables(ObjetMetier objetParcouru, IEnumerable<MesureVariable> mesures)
		{
			var bloc = new StringBuilder(ModelMetierServices.GetLabel(objetParcouru, true, false));
			bloc.Append(" (X=").Append(objetParcouru.X).Append(" Y=").Append(objetParcouru.Y).Append(')').Append(FinLigne);
			foreach (MesureVariable mesure in mesures)
			{
				bloc.Append("  ").Append(mesure.NomVariable).Append(": ").Append(valeur(mesure)).Append(FinLigne);
			}
			mWriter.WriteBuffer(bloc);
			mNbObjets++;
		}

		public void EndSaisie()
		{
			try
			{
				var pied = new StringBuilder(Separateur);
				pied.Append("Fin: ").Append(DateTime.Now.ToString("g", CultureInfo.CurrentCulture));
				pied.Append(" - ").Append(mNbObjets).Append(" objet(s)").Append(FinLigne);
				pied.Append(Separateur);
				mWriter.WriteBuffer(pied);
			}
			finally
			{
				mWriter.Close();
			}
		}

		private static string valeur(MesureVariable mesure)
		{
			if (mesure.CodeEtat != null)
				return mesure.CodeEtat.Code.ToString(CultureInfo.InvariantCulture);
			if (mesure is MesureVariableEntiere)
				return ((MesureVariableEntiere) mesure).Valeur.ToString();
			if (mesure is MesureVariableReel)
				return ((MesureVariableReel) mesure).Valeur.ToString();
			if (mesure is MesureVariableBooleen)
				return ((MesureVariableBooleen) mesure).Valeur.ToString();
			if (mesure is MesureVariableAlphanumerique)
				return ((MesureVariableAlphanumerique) mesure).Valeur;
			if (mesure is MesureVariableHeure)
				return dateHeure(((MesureVariableHeure) mesure).Valeur, mesure, "HH:mm");
			if (mesure is MesureVariableDate)
				return dateHeure(((MesureVariableDate) mesure).Valeur, mesure, "dd/MM/yyyy");
			return null;
		}

		private static string dateHeure(DateTime valeur, MesureVariable mesure, string format)
		{
			// Le format "quantieme" de la variable donne le jour de l'annee.
			if (mesure.Variable != null && "quantieme".Equals(mesure.Variable.Format))
				return valeur.DayOfYear.ToString();
			return valeur.ToString(format, CultureInfo.CurrentCulture);
		}
	}
}
