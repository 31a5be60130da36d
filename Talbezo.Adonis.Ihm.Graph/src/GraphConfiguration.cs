using System.Drawing;

using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NGraphique;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Ihm.Configuration;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Ihm.Graph
{
	/// <summary>
	/// Configuration de l'affichage graphique d'un parcellaire.
	/// </summary>
	internal sealed class GraphConfiguration
	{
		#region Champs

		#region Fixes
		internal const int TailleBordureGrille = 30;
		internal const int MargeIndividu = 12;
		internal const int MargePU = 10;
		internal const int MargeBloc = 6;
		#endregion Fixes

		private static Origine _origineGraph = Origine.BasGauche;
		#endregion Champs

		#region Accesseurs

		#region Propriétés statiques de modification

		internal static int TailleCaseX { get; set; }
		internal static int TailleCaseY { get; set; }

		public static Origine OrigineGraph
		{
			get { return _origineGraph; }
			set { _origineGraph = value; }
		}
		public static bool InverseCoordonneesY
		{
			get { return (_origineGraph == Origine.HautDroite) || (_origineGraph == Origine.HautGauche); }
		}
		public static bool InverseCoordonneesX
		{
			get { return (_origineGraph == Origine.HautDroite) || (_origineGraph == Origine.BasDroite); }
		}
		#endregion Propriétés statiques de modification
		#endregion Accesseurs

		#region Initialisation

		/// <summary>
		/// Initialisation des paramètres de configuration d'affichage
		/// </summary>
		static GraphConfiguration()
		{
			TailleCaseX = 40;
			TailleCaseY = 40;
		}

		private GraphConfiguration()
		{
		}

		#endregion Initialisation

		#region Méthodes statiques utilitaires

		/// <summary>
		/// <code>TransformeGrilleVersCoordonnee</code> calcule la position de l'objet dans le graphique.
		/// </summary>
		/// <param name="positionGrilleX">N° de case en Longitude</param>
		/// <param name="positionGrilleY">N° de case en Latitude</param>
		internal static Point TransformeGrilleVersCoordonnee(int positionGrilleX, int positionGrilleY)
		{
			int xCoef = InverseCoordonneesX ? -1 : 1;
			int yCoef = InverseCoordonneesY ? -1 : 1;
			return new Point(xCoef * positionGrilleX * TailleCaseX, yCoef * positionGrilleY * TailleCaseY);
		}

		/// <summary>
		/// Calcule la marge à l'intérieur de l'individu
		/// </summary>
		/// <returns>la marge</returns>
		internal static int CalculeMarge(ObjetMetier objMetier)
		{
			switch (objMetier.TypeUnite)
			{
				case null:
					return MargeIndividu;
				case TypeUniteParcours.Bloc:
				case TypeUniteParcours.SousBloc:
					return MargeBloc;
				case TypeUniteParcours.Parcelle:
					return MargePU;
				case TypeUniteParcours.Individu:
					return MargeIndividu;
				default:
					return 0;
			}
		}
		#endregion Méthodes statiques utilitaires

		#region Méthodes métiers utilitaires

		/// <summary>
		/// Détermine la couleur de fond de l'objet par lecture des propriétés de ObjetMétier à jour dans la base.
		/// </summary>
		/// <param name="objMetier">le parcellaire à afficher doit être à jour.</param>
		/// <returns>couleur de fond</returns>
		internal static Color CouleurFond(ObjetMetier objMetier)
		{
			// l'état détermine la couleur de fond
			if (objMetier.CodeEtat != null && ! string.IsNullOrEmpty(objMetier.CodeEtat.Couleur))
			{
				Color? color = AdonisConfiguration.FromKnownColor(objMetier.CodeEtat.Couleur);
				if (color != null) return (Color)color;
			}
			// si l'objet est mort lui et ses fils on le met en rouge
			if (ModelMetierServices.EstMort(objMetier)) return Color.Red;
			if (objMetier is Individu && ModelMetierServices.ChercheAnomalie(objMetier) != null)
				return AdonisConfiguration.Instance.ChercheCouleur(ModelMetierDao.Instance.ConfigurationGraph.CouleurIndAnomalie, Color.Red);
			if (objMetier is PUIndividuel && ModelMetierServices.ChercheAnomalie(objMetier) != null)
				return AdonisConfiguration.Instance.ChercheCouleur(ModelMetierDao.Instance.ConfigurationGraph.CouleurPuAnomalie, Color.Red);
			switch (objMetier.TypeUnite)
			{
				case null:
					break;
				// pour les blocs et sous blocs
				case TypeUniteParcours.Bloc:
					return AdonisConfiguration.Instance.ChercheCouleur(ModelMetierDao.Instance.ConfigurationGraph.CouleurBloc, Color.Green);
				case TypeUniteParcours.SousBloc:
					return AdonisConfiguration.Instance.ChercheCouleur(ModelMetierDao.Instance.ConfigurationGraph.CouleurSousBloc, Color.LightGreen);
				// pour les parcelles unitaires
				case TypeUniteParcours.Parcelle:
					if (objMetier is PUIndividuel)
						return AdonisConfiguration.Instance.ChercheCouleur(ModelMetierDao.Instance.ConfigurationGraph.CouleurPuIndividuel, Color.LightSalmon);
					return AdonisConfiguration.Instance.ChercheCouleur(ModelMetierDao.Instance.ConfigurationGraph.CouleurPuSurfacique, Color.LightSalmon);
				// ou les individus
				case TypeUniteParcours.Individu:
					return AdonisConfiguration.Instance.ChercheCouleur(ModelMetierDao.Instance.ConfigurationGraph.CouleurIndividu, Color.LightSteelBlue);
				default:
					return Color.Lime;
			}
			if (objMetier is ZHEAvecEpaisseur)
			{
				ZHEAvecEpaisseur zheEp = objMetier as ZHEAvecEpaisseur;
				return AdonisConfiguration.Instance.ChercheCouleur(zheEp.Couleur ?? zheEp.NatureZHE.Couleur, Color.Brown);
			}
			return Color.Brown;
		}

		/// <summary>
		/// Nom : CouleurAvantPlan<br></br>
		/// Description : Détermine la couleur d'avant plan<br></br>
		/// </summary>
		/// <param name="objMetier">le parcellaire à afficher doit être à jour.</param>
		/// <param name="backColor">couleur du fond</param>
		/// <returns>couleur d'avant plan</returns>
		internal static Color CouleurAvantPlan(ObjetMetier objMetier, Color backColor)
		{
			if (ModelMetierServices.ChercheAnomalie(objMetier) != null)
			{
				if (backColor != Color.Red) 
					return Color.Red;
				else
					return Color.White;
			}
			return Color.FromArgb(255 - backColor.R, 255 - backColor.G, 255 - backColor.B);
		}
		#endregion Méthodes métiers utilitaires
	}
}
