using System.Collections.Generic;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.SuiviSaisie
{
	/// <summary>
	/// Suivi continu d'une saisie: debut, un bloc par objet valide avec ses mesures, fin.
	/// </summary>
	public interface ISuiviSaisie
	{
		Saisie SaisieEnCours { get; }

		bool StartSaisie();

		void EndSaisie();

		void RegisterMesureVariables(ObjetMetier objetParcouru, IEnumerable<MesureVariable> mesures);
	}
}
