using System;
using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Grille d'aide à l'utilisateur : lignes des cases et numéros des cases dans une bordure
    /// placée du côté de l'origine des coordonnées.
    /// </summary>
    public class Grille
    {
        public Grille()
        {
            TailleBordure = GraphConfiguration.TailleBordureGrille;
            TailleCaseX = 40;
            TailleCaseY = 40;
        }

        /// <summary>
        /// Epaisseur en pixels de la bordure des numéros.
        /// </summary>
        public int TailleBordure { get; set; }
        public int TailleCaseX { get; set; }
        public int TailleCaseY { get; set; }
        /// <summary>
        /// Les numéros de case croissent vers la gauche.
        /// </summary>
        public bool InverseCoordonneesX { get; set; }
        /// <summary>
        /// Les numéros de case croissent vers le haut.
        /// </summary>
        public bool InverseCoordonneesY { get; set; }

        /// <summary>
        /// Dessine la grille sur la zone visible.
        /// </summary>
        /// <param name="graphics">Manipulateur graphique</param>
        /// <param name="clipModel">zone visible dans le repère du graphe</param>
        /// <param name="font">police des numéros</param>
        internal void Paint(GraphicsWrapper graphics, Rectangle clipModel, Font font)
        {
            int bordure = (int)(TailleBordure / graphics.Zoom);
            int premierX = (int)Math.Floor((double)clipModel.Left / TailleCaseX) * TailleCaseX;
            int premierY = (int)Math.Floor((double)clipModel.Top / TailleCaseY) * TailleCaseY;
            using (Pen trait = new Pen(Color.LightGray))
            {
                for (int x = premierX; x <= clipModel.Right; x += TailleCaseX)
                {
                    graphics.DrawLine(trait, x, clipModel.Top, x, clipModel.Bottom);
                }
                for (int y = premierY; y <= clipModel.Bottom; y += TailleCaseY)
                {
                    graphics.DrawLine(trait, clipModel.Left, y, clipModel.Right, y);
                }
            }

            // bordure des numéros de colonne en haut ou en bas, des numéros de ligne à gauche ou à droite
            Rectangle bordureX = new Rectangle(clipModel.Left, InverseCoordonneesY ? clipModel.Bottom - bordure : clipModel.Top,
                                               clipModel.Width, bordure);
            Rectangle bordureY = new Rectangle(InverseCoordonneesX ? clipModel.Right - bordure : clipModel.Left, clipModel.Top,
                                               bordure, clipModel.Height);
            using (Brush fond = new SolidBrush(Color.WhiteSmoke))
            {
                graphics.FillRectangle(fond, bordureX);
                graphics.FillRectangle(fond, bordureY);
            }
            using (Brush texte = new SolidBrush(Color.Black))
            {
                // la case n commence en n * taille, ou en -n * taille si l'axe est inversé
                for (int x = premierX; x <= clipModel.Right; x += TailleCaseX)
                {
                    int numero = (InverseCoordonneesX ? -x : x) / TailleCaseX;
                    if (numero > 0)
                    {
                        graphics.DrawString(numero.ToString(), font, texte, new Rectangle(x, bordureX.Y, TailleCaseX, bordure));
                    }
                }
                for (int y = premierY; y <= clipModel.Bottom; y += TailleCaseY)
                {
                    int numero = (InverseCoordonneesY ? -y : y) / TailleCaseY;
                    if (numero > 0)
                    {
                        graphics.DrawString(numero.ToString(), font, texte, new Rectangle(bordureY.X, y, bordure, TailleCaseY));
                    }
                }
            }
        }
    }
}
