/*
 * Process-wide singleton that owns the current entry-tracking session, if there is one. Setting
 * Enable to true builds a session for SaisieDao's current entry. That session writes through a
 * composite of the printer writer and a file writer in the current directory, and it is started
 * right away. Setting Enable to false ends it. When any call into the session throws, the manager
 * drops the session and shows the printer-disconnected warning, so Enable then reads false and
 * continuous printing stops.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.SuiviSaisie
{
	public class SuiviSaisieManager
	{
		private static string MSG_ERR = "Attention l'imprimante n'est plus connect\x00e9e.\r\nL'impression continue est d\x00e9sactiv\x00e9e.";
		private ISuiviSaisie mCurrentSuiviSaisie;

		private static readonly SuiviSaisieManager mInstance = new SuiviSaisieManager();

		public static SuiviSaisieManager Instance
		{
			get { return mInstance; }
		}

		public bool Enable
		{
			get { return mCurrentSuiviSaisie != null; }
			// The setter acts only when the value changes. Setting true while a session exists
			// therefore does nothing, even if the current entry has changed since.
			set
			{
				if (Enable != value)
				{
					startStopPrinting(value);
				}
			}
		}

		private void startStopPrinting(bool start)
		{
			if (start)
			{
				// A session kept for a different entry is closed first so that a new one is built
				// for the entry now in progress.
				if (mCurrentSuiviSaisie != null && mCurrentSuiviSaisie.SaisieEnCours != SaisieDao.Instance.SaisieEnCours)
					// nouveau parcelle ou saisie differente
				{
					mCurrentSuiviSaisie.EndSaisie();
					mCurrentSuiviSaisie = null;
				}

				if (mCurrentSuiviSaisie == null)
				{
					string directoryName = ModelMetierDao.Instance.RepertoireCourant;

					var writerImprimante = new SuiviWriterPrinter();
					var writerFichier = new SuiviSaisieWriterFile(directoryName);
					var writer =
						new SuiviSaisieWriterComposite(
							new ISuiviSaisieWriter[]
							{
								writerImprimante,
								writerFichier
							});
					mCurrentSuiviSaisie = new SuiviSaisie(writer, SaisieDao.Instance.SaisieEnCours);
					// StartSaisie may clear the session again, for example when the start fails,
					// so Enable can read false right after being set to true.
					StartSaisie();
				}
			}
			else if (mCurrentSuiviSaisie != null)
			{
				EndSaisie();
			}
		}

		private ISuiviSaisie SuiviSaisie
		{
			get { return mCurrentSuiviSaisie; }
		}

		public void StartSaisie()
		{
			if (mCurrentSuiviSaisie != null)
			{
				try
				{
					// A false result means the session did not start; it is dropped silently, with
					// no warning shown.
					if (!mCurrentSuiviSaisie.StartSaisie())
						mCurrentSuiviSaisie = null;
				}
				catch (Exception)
				{
					mCurrentSuiviSaisie = null;
					MessageBox.Show(MSG_ERR, "Adonis Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		public void RegisterMesureVariables(ObjetMetier objetParcouru, IEnumerable<MesureVariable> mesures)
		{
			try
			{
				if (mCurrentSuiviSaisie != null)
				{
					mCurrentSuiviSaisie.RegisterMesureVariables(objetParcouru, mesures);
				}
			}
			catch (Exception)
			{
				// After a failure the session is discarded without EndSaisie being called on it.
				mCurrentSuiviSaisie = null;
				MessageBox.Show(MSG_ERR, "Adonis Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		public void EndSaisie()
		{
			if (mCurrentSuiviSaisie != null)
			{
				try
				{
					mCurrentSuiviSaisie.EndSaisie();
				}
				catch (Exception)
				{
					MessageBox.Show(MSG_ERR, "Adonis Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			// The field is cleared even when EndSaisie threw, so a failed end still leaves
			// tracking disabled.
			mCurrentSuiviSaisie = null;
		}
	}
}
