using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;

namespace Talbezo.Adonis.Variables
{
	/// <summary>
	/// Contrôle d'activation des métadonnées à saisir.
	/// </summary>
	public partial class MetadonneeControlActivation
	{
		public MetadonneeControlActivation() : base()
		{
			InitializeComponent();
		}
	}
}
