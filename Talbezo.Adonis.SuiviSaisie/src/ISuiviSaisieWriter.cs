using System.Text;

namespace Talbezo.Adonis.SuiviSaisie
{
	/// <summary>
	/// Destination du suivi de saisie (imprimante, fichier). Le texte donne porte ses fins de ligne.
	/// </summary>
	public interface ISuiviSaisieWriter
	{
		void WriteLine(string line);

		void WriteBuffer(StringBuilder message);

		/// <summary>
		/// Ouvre la destination; false si l'utilisateur y renonce.
		/// </summary>
		bool Init();

		void Close();
	}
}
