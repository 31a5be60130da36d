/*
 * Lets the graph's nodes and grid draw in graph coordinates on a System.Drawing Graphics. Each
 * point, line end or rectangle goes through the GraphTransformation before it reaches the
 * Graphics. Pens, brushes, fonts and images pass through unchanged, so only geometry is converted.
 * Zoom is exposed so callers can turn pixel sizes into graph units, and one shared format centres
 * the rectangle labels.
 */
using System.Drawing;
using Talbezo.Adonis.Ihm.Graph.Internal;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Manipulateur graphique travaillant dans le repère du graphe : les coordonnées
    /// sont converties vers l'écran par la transformation du panel.
    /// </summary>
    public class GraphicsWrapper
    {
        /// <summary>
        /// Used as given and never disposed by this class.
        /// </summary>
        private Graphics mGraphics;
        private GraphTransformation mTransformation;
        /// <summary>
        /// Format centrant les libellés dans leur rectangle.
        /// </summary>
        private static StringFormat mFormatCentre = new StringFormat();

        /// <summary>
        /// Sets both alignments once on the shared format, so every centred DrawString reuses the
        /// same instance.
        /// </summary>
        static GraphicsWrapper()
        {
            mFormatCentre.Alignment = StringAlignment.Center;
            mFormatCentre.LineAlignment = StringAlignment.Center;
        }

        internal GraphicsWrapper(Graphics graphics, GraphTransformation transformation)
        {
            mGraphics = graphics;
            mTransformation = transformation;
        }

        /// <summary>
        /// Facteur de zoom entre le graphe et l'écran.
        /// </summary>
        internal float Zoom
        {
            // Grille.Paint divides its border width in pixels by this value, so a 20-pixel border
            // at zoom 2 becomes 10 graph units.
            get { return mTransformation.Zoom; }
        }

        /// <summary>
        /// X and Y are converted independently through TransformX and TransformY.
        /// </summary>
        private Point Transform(Point point)
        {
            return new Point(mTransformation.TransformX(point.X), mTransformation.TransformY(point.Y));
        }

        private Point[] Transform(Point[] points)
        {
            // Fills a new array, so the caller's points keep their graph coordinates.
            Point[] resultat = new Point[points.Length];
            for (int index = 0; index < points.Length; index++)
            {
                resultat[index] = Transform(points[index]);
            }
            return resultat;
        }

        public void DrawLines(Pen pen, Point[] points)
        {
            mGraphics.DrawLines(pen, Transform(points));
        }

        public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
        {
            // Converts each end coordinate separately, without building Point values.
            mGraphics.DrawLine(pen, mTransformation.TransformX(x1), mTransformation.TransformY(y1),
                               mTransformation.TransformX(x2), mTransformation.TransformY(y2));
        }

        public void DrawPolygon(Pen pen, Point[] points)
        {
            mGraphics.DrawPolygon(pen, Transform(points));
        }

        public void FillPolygon(Brush brush, Point[] points)
        {
            mGraphics.FillPolygon(brush, Transform(points));
        }

        public void DrawRectangle(Pen pen, Rectangle rect)
        {
            // Rectangles are converted as a whole by Transform(rect), not corner by corner here.
            mGraphics.DrawRectangle(pen, mTransformation.Transform(rect));
        }

        public void FillRectangle(Brush brush, Rectangle rect)
        {
            mGraphics.FillRectangle(brush, mTransformation.Transform(rect));
        }

        public void DrawEllipse(Pen pen, Rectangle rect)
        {
            mGraphics.DrawEllipse(pen, mTransformation.Transform(rect));
        }

        public void DrawImage(Image image, Rectangle rect)
        {
            mGraphics.DrawImage(image, mTransformation.Transform(rect));
        }

        /// <summary>
        /// Ecrit un texte à partir d'un point.
        /// </summary>
        public void DrawString(string s, Font font, Brush brush, Point point)
        {
            // With no format, the text starts at the converted point; NoeudPolygone uses this
            // overload to place its label at a corner.
            mGraphics.DrawString(s, font, brush, Transform(point));
        }

        /// <summary>
        /// Ecrit un texte centré dans un rectangle.
        /// </summary>
        public void DrawString(string s, Font font, Brush brush, Rectangle rect)
        {
            // Centres the text both ways inside the converted rectangle.
            mGraphics.DrawString(s, font, brush, mTransformation.Transform(rect), mFormatCentre);
        }
    }
}
