using System;
using System.Collections.Generic;
using System.Drawing;
using Talbezo.Adonis.Ihm.Graph.Internal;
using Talbezo.Adonis.Ihm.Graph;
using System.Linq;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Lien orienté orthogonal entre deux noeuds.
    /// </summary>
    public class Lien
    {
        /// <summary>
        /// Couleur transparente par défaut pour la couleur du lien.
        /// </summary>
        private Color mForeColor = Color.Transparent;
        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; }
        }
        /// <summary>
        /// Position du lien lors de la création ou de la modification de lien.
        /// </summary>
        public Point Position { get; set; }
        /// <summary>
        /// Noeud pointé par le lien orienté
        /// </summary>
        private Noeud mNoeudDestination;
        /// <summary>
        /// Noeud origne du lien.
        /// </summary>
        private Noeud mNoeudOrigne;
        /// <summary>
        /// Panel parent des liens orientés.
        /// </summary>
        private GraphPanel mParentControl;
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="parentControl">Le panel parent pour lequel, le lien est ajouté.</param>
        /// <param name="origne">noeud origine</param>
        /// <param name="destination">noeud extrémité (pointé)</param>
        public Lien(GraphPanel parentControl, Noeud origne, Noeud destination)
        {
            mParentControl = parentControl;
            mNoeudOrigne = origne;
            mNoeudDestination = destination;


        }
        /// <summary>
        /// Change le noeud pointé par le lien.
        /// </summary>
        /// <param name="origne">noeud origine</param>
        /// <param name="destination">noeud extrémité (pointé)</param>
        public void ChangeLien(Noeud origne, Noeud destination)
        {
            mNoeudOrigne = origne;
            mNoeudDestination = destination;
            if (mParentControl != null)
                mParentControl.Refresh();

        }
        /// <summary>
        /// Accesseur du Panel parent.
        /// </summary>
        public GraphPanel ParentControl
        {
            get {return mParentControl;}
        }

        /// <summary>
        /// Taille de la flèche markueur de lien en fin du lien.
        /// </summary>
        const int TailleFleche = 10;
        /// <summary>
        /// Affichage du lien entre les deux noeuds avec un lien orienté.
        /// </summary>
        /// <param name="graphics">Mamnipulateur graphique</param>
        protected internal virtual void Paint(GraphicsWrapper graphics)
        {
            Point ptOrigne = mNoeudOrigne.Position;
            Point ptDest = mNoeudDestination.Position;
            List<Point> outPoly = new List<Point>();

            ptOrigne.X = ptOrigne.X + mNoeudOrigne.Taille.Width / 2;
            ptOrigne.Y = ptOrigne.Y + mNoeudOrigne.Taille.Height / 2;

            ptDest.X = ptDest.X + mNoeudDestination.Taille.Width / 2;
            ptDest.Y = ptDest.Y + mNoeudDestination.Taille.Height / 2;

            if (ptOrigne.Y != ptDest.Y && ptOrigne.X != ptDest.X)
            {
                Point midPt = new Point(ptOrigne.X, ptDest.Y);

                outPoly.Add(ptOrigne);
                outPoly.Add(midPt);
                outPoly.Add(ptDest);

            }
            else
            {
                outPoly.Add(ptOrigne);
                outPoly.Add(ptDest);
            }
            Point[] flech = CalculeFleche(outPoly[outPoly.Count - 2], outPoly[outPoly.Count - 1]);
            using (Pen pn = new Pen(ForeColor))
            {
                pn.Width = 4;
                graphics.DrawLines(pn, outPoly.ToArray());

                pn.Width = 3;
                graphics.DrawLines(pn, flech.ToArray());

            }


        }


        /// <summary>
        /// Calcul de la marque de fin de lien.
        /// </summary>
        /// <param name="from">Point d'avant dernier</param>
        /// <param name="to">Point d'arrivée</param>
        /// <returns></returns>
        private static Point[] CalculeFleche(Point from, Point to)
        {
            const float wingsAngle = 5;
            const float wingsSize = 5;

            float dX = to.X - from.X;
            float dY = to.Y - from.Y;

            float off = (dX == 0 && dY == 0) ? 0f : 1.0f / (float)Math.Sqrt(dX * dX + dY * dY);
            dX *= off;
            dY *= off;

            //from - to normed
            float nX = to.X - from.X;
            float nY = to.Y - from.Y;
            float off2 = (nX == 0 && nY == 0) ? 0f : 1.0f / (float)Math.Sqrt(nX * nX + nY * nY);
            nX *= off2;
            nY *= off2;

            Point[] points = new Point[] { 
                new Point(
                (int)(to.X - dX * wingsAngle - nX * 2 * TailleFleche - nY * TailleFleche),
                (int)(to.Y - dY * wingsSize - nY * 2 * TailleFleche + nX * TailleFleche)
                        ),
                        new Point(
                (int)(to.X - dX * wingsAngle),
                (int)(to.Y - dY * wingsSize)
                        ),
                new Point(
                (int)(to.X - dX * wingsAngle - nX * 2 * TailleFleche + nY * TailleFleche),
                (int)(to.Y - dY * wingsSize - nY * 2 * TailleFleche - nX * TailleFleche)
                        )
            };
            return points;
        }
    }
}
