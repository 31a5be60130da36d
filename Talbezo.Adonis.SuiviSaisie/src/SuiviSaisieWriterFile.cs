/*
 * Writes the entry follow-up to a text log in the project folder (SuiviSaisie.txt, UTF-8), added
 * to from one entry to the next, so that the record stays on the device beside the printout.
 */
using System.IO;
using System.Text;

namespace Talbezo.Adonis.SuiviSaisie
{
	public class SuiviSaisieWriterFile : ISuiviSaisieWriter
	{
		private const string NomFichier = "SuiviSaisie.txt";

		private readonly string mRepertoire;
		private StreamWriter mFichier;

		public SuiviSaisieWriterFile(string repertoire)
		{
			mRepertoire = repertoire;
		}

		public void WriteLine(string line)
		{
			WriteBuffer(new StringBuilder(line));
		}

		public void WriteBuffer(StringBuilder message)
		{
			if (mFichier != null)
			{
				mFichier.Write(message.ToString());
				mFichier.Flush();
			}
		}

		public bool Init()
		{
			Close();
			mFichier = new StreamWriter(Path.Combine(mRepertoire, NomFichier), true, Encoding.UTF8);
			return true;
		}

		public void Close()
		{
			if (mFichier != null)
			{
				mFichier.Close();
			}
			mFichier = null;
		}
	}
}
