/*
 * A node drawn as a polygon from a contour given at construction. The bounding box comes from the
 * full contour, while hit testing and painting use the contour shrunk by Marge through
 * ReductionPolygone. Paint fills and outlines the shrunk shape, writes the label at its top-left
 * corner, then lets the base class paint the children over it.
 */
using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Noeud dessiné par un polygone (dispositif, bloc, parcelle), en général l'union des contours de ses fils.
    /// </summary>
    public class NoeudPolygone : Noeud
    {
        /// <summary>
        /// Kept as passed in; CalculeContour hands out copies of it.
        /// </summary>
        private Point[] mContour;

        public NoeudPolygone(string label, Point[] contour)
            : base(label)
        {
            mContour = contour;
        }

        public override Rectangle CalculeBBox()
        {
            return Englobant(mContour);
        }

        private static Rectangle Englobant(Point[] points)
        {
            // Needs at least one point and starts from the first. For (0,0), (10,5) and (4,-2),
            // the result is left 0, right 10, top -2, bottom 5, which is Rectangle (0,-2,10,7).
            int gauche = points[0].X, droite = points[0].X, haut = points[0].Y, bas = points[0].Y;
            foreach (Point point in points)
            {
                gauche = System.Math.Min(gauche, point.X);
                droite = System.Math.Max(droite, point.X);
                haut = System.Math.Min(haut, point.Y);
                bas = System.Math.Max(bas, point.Y);
            }
            return Rectangle.FromLTRB(gauche, haut, droite, bas);
        }

        public override Point[] CalculeContour()
        {
            // A clone, so a parent building its own contour cannot alter this one.
            return (Point[])mContour.Clone();
        }

        /// <summary>
        /// Polygone dessiné : le contour réduit de la marge.
        /// </summary>
        private Point[] ContourReduit
        {
            // Rebuilt on each access, so Contient and Paint each compute their own reduction.
            get { return new ReductionPolygone(mContour).ReduirePolygone(Marge).ToArray(); }
        }

        protected override bool Contient(Point point)
        {
            // A point in the margin band inside the box is not this node, so Cherche returns null
            // there unless a child contains it.
            return UnionPolygone.isInPolygon(point, ContourReduit);
        }

        protected internal override void Paint(GraphicsWrapper graphics, Rectangle clipModel, Font font, Brush fond)
        {
            Point[] contour = ContourReduit;
            using (Brush fondNoeud = new SolidBrush(BackColor))
            {
                graphics.FillPolygon(fondNoeud, contour);
            }
            graphics.DrawPolygon(Pens.Black, contour);
            // le numéro dans le coin haut gauche, sous les fils
            if (!string.IsNullOrEmpty(Label))
            {
                using (Brush texte = new SolidBrush(ForeColor))
                {
                    // Top-left of the shrunk shape's box, not of the full contour.
                    graphics.DrawString(Label, font, texte, Englobant(contour).Location);
                }
            }
            // Children are painted after the label, so they cover it.
            base.Paint(graphics, clipModel, font, fond);
        }
    }
}
