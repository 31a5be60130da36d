using System.Text;

namespace Talbezo.Adonis.SuiviSaisie
{
	/// <summary>
	/// Envoie le suivi de saisie a plusieurs destinations, dans l'ordre donne.
	/// </summary>
	public class SuiviSaisieWriterComposite : ISuiviSaisieWriter
	{
		private readonly ISuiviSaisieWriter[] mWriters;

		public SuiviSaisieWriterComposite(ISuiviSaisieWriter[] writers)
		{
			mWriters = writers;
		}

		public void WriteLine(string line)
		{
			foreach (ISuiviSaisieWriter writer in mWriters)
			{
				writer.WriteLine(line);
			}
		}

		public void WriteBuffer(StringBuilder message)
		{
			// Chaque destination recoit sa copie: l'imprimante retire les accents du texte qu'on lui donne.
			foreach (ISuiviSaisieWriter writer in mWriters)
			{
				writer.WriteBuffer(new StringBuilder(message.ToString()));
			}
		}

		/// <summary>
		/// Ouvre les destinations dans l'ordre; false des que l'une est refusee, sans ouvrir les suivantes.
		/// </summary>
		public bool Init()
		{
			foreach (ISuiviSaisieWriter writer in mWriters)
			{
				if (!writer.Init())
					return false;
			}
			return true;
		}

		public void Close()
		{
			foreach (ISuiviSaisieWriter writer in mWriters)
			{
				writer.Close();
			}
		}
	}
}
