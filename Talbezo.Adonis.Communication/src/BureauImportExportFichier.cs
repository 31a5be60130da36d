/*
 * Implements the file-based transfer channel: the import side lets the user pick an existing zip
 * and reads it, and the export side proposes a timestamped zip name and writes it. Each class
 * keeps the path chosen in its Initialise method, opens one FileStream on the first stream request
 * and closes it in TerminerTransfert, which Dispose also calls. Initialise must therefore succeed
 * before the stream is asked for.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Talbezo.Adonis.Communication
{
	public class BureauImportFichier : IBureauImport
	{
		#region Champs

		private string mNomFichierImport;
		private FileStream mStream;

		#endregion

		#region IBureauImport Membres

		public bool InitialiseImport()
		{
			using ( var fileDialog = new OpenFileDialog() )
			{
				fileDialog.Filter = "Fichier Adonis |*.zip" + "|Tous (*.*)|*.*";
				DialogResult dr = fileDialog.ShowDialog ();
				// Only OK or Yes counts as a choice; any other result keeps the previous path and
				// returns false.
				if ( dr == DialogResult.OK || dr == DialogResult.Yes )
				{
					mNomFichierImport = fileDialog.FileName;
					return true;
				}
			}
			return false;
		}

		public Stream CreerFluxDEntree ()
		{
			// The stream is opened once and handed back on every call until TerminerTransfert
			// closes it; the next call then reopens the file from its start.
			if ( mStream == null )
			{
				mStream = new FileStream ( mNomFichierImport, FileMode.Open, FileAccess.Read );
			}
			return mStream;
		}

		public void TerminerTransfert ()
		{
			if ( mStream != null )
			{
				mStream.Close ();
				mStream = null;
			}
		}

		#endregion

		#region IDisposable Membres

		public void Dispose ()
		{
			Dispose ( true );
			GC.SuppressFinalize ( this );
		}

		private void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				TerminerTransfert ();
			}
		}
		#endregion
	}

	public class BureauExportFichier : IBureauExport
	{
		#region Champs

		private string mFichierSortie;
		private FileStream mStream;

		#endregion

		#region IBureauExport Membres

		public bool InitialiseExport ( string nom )
		{
			using ( var fileDialog = new SaveFileDialog() )
			{
				DateTime timeStamp = DateTime.Now;

				string timeString = timeStamp.ToString ( "yyyy_MM_dd_HH_mm", CultureInfo.CurrentCulture );

				// Slashes are stripped so the name cannot add directory levels, e.g. "Lot/3\b"
				// becomes "Lot3b"; nom must not be null.
				nom = nom.Replace ( "/", "" )
							.Replace ( "\\", "" );

				fileDialog.Filter = "Fichier Transfert Adonis |*.zip";
				mFichierSortie = "\\My Documents\\Transfert-" + nom + "-" + timeString + ".zip";
				fileDialog.FileName = mFichierSortie;
				DialogResult dr = fileDialog.ShowDialog ();
				if ( dr == DialogResult.OK || dr == DialogResult.Yes )
				{
					mFichierSortie = fileDialog.FileName;
					string rep = Path.GetDirectoryName ( mFichierSortie );
					// A path typed into a folder that does not exist is reported and the export
					// refused here, instead of failing later in CreerFluxSortie.
					if ( ! Directory.Exists ( rep ) )
					{
						string message = String.Format ( CultureInfo.CurrentCulture,
														 "Le répertoire {0} n'existe pas, impossible d'exporter à cet endroit !",
														 rep );
						dr = MessageBox.Show ( message,
											   "Export - Destination",
											   MessageBoxButtons.OK, MessageBoxIcon.Warning );
						return false;
					}
					return true;
				}
			}
			return false;
		}

		public Stream CreerFluxSortie ()
		{
			if ( mStream == null )
			{
				// FileMode.Create overwrites an existing file of the same name.
				mStream = new FileStream ( mFichierSortie, FileMode.Create );
			}
			return mStream;
		}

		public void TerminerTransfert ()
		{
			if ( mStream != null )
			{
				mStream.Close ();
				mStream = null;
			}
		}

		#endregion

		#region IDisposable Membres

		public void Dispose ()
		{
			Dispose ( true );
			GC.SuppressFinalize ( this );
		}

		private void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				TerminerTransfert ();
			}
		}
		#endregion
	}
}
