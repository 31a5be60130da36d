/*
 * Groups a project with a list of entries and a list of modified business objects; both lists
 * start empty rather than null.
 */
using System.Collections.Generic;

using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;

namespace Talbezo.Adonis.Communication
{
	public class WapExportModel
	{
		public ProjetDeSaisie ProjetDeSaisie;

		public List<Saisie> Saisies = new List<Saisie> (  );
		public List<ObjetMetier> ObjetsModifies = new List<ObjetMetier> (  );
	}
}
