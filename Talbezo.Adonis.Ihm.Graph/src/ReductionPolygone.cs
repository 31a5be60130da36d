using System;
using System.Collections.Generic;
using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Réduire un polygone
    /// avec les points du polygone réduit.
    /// </summary>
    public class ReductionPolygone
    {
        /// <summary>
        /// Points du polygone externe à réduire
        /// </summary>
        private System.Collections.Generic.IList<Point> mPoints;
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="points">Polygone externe à réduire.</param>
        public ReductionPolygone(System.Collections.Generic.IList<Point> points)
        {
            this.mPoints = points;
        }
        /// <summary>
        /// Réduit un polygone externe.
        /// </summary>
        /// <param name="innerMargin">Réduction en Pixel pour le polygone.</param>
        /// <returns>Liste des points du polygone réduit.</returns>
        public List<Point> ReduirePolygone(double innerMargin)
        {
            List<Point> outPoints = new List<Point>();
            if (mPoints.Count == 0)
                return outPoints;
            //Inversion du signe pour la réduction.
            innerMargin = getOrientation() * innerMargin;
            
            //Pour chaque point du polygone
            for (int index = 0; index < mPoints.Count; index++)
            {
                double[] nV1 = getDirectorVector(index);
                double[] nV2 = getDirectorVector(index - 1);

                double c = - crossProductZ(nV1, nV2);
                if (Math.Abs(c) > 1e-12)
                {
                    double lambda = innerMargin / c;

                    double offsetX = lambda * nV1[0] - lambda * nV2[0];
                    double offsetY = lambda * nV1[1] - lambda * nV2[1];

                    int x = (int)(mPoints[index].X + offsetX);
                    int y = (int)(mPoints[index].Y + offsetY);
                    Point pt = new Point(x, y);

                    outPoints.Add(pt);
                }
            }

            return outPoints;
        }

        /// <summary>
        /// Normalisation d'un vecteur
        /// pour le rendre unitaire.
        /// </summary>
        /// <param name="p">Vecteur double[x,y]</param>
        private static void normalize(double[] p)
        {
            double norme = Math.Sqrt(p[0] * p[0] + p[1] * p[1]);
            p[0] /= norme;
            p[1] /= norme;
        }
        /// <summary>
        /// Vecteur directeur unitaire
        /// à un point d'un polygone
        /// </summary>
        /// <param name="index">Indice du point dans le polygone.</param>
        /// <returns>Vecteur directeur : double[x,y]</returns>
        private double[] getDirectorVector(int index)
        {
            double[] v = new double[2];

            int next = (index + mPoints.Count + 1) % mPoints.Count;
            int curr = (index + mPoints.Count) % mPoints.Count;

            v[0] = mPoints[next].X - mPoints[curr].X;
            v[1] = mPoints[next].Y - mPoints[curr].Y;

            normalize(v);

            return v;
        }
        /// <summary>
        /// Produit vectoriel de deux vecteurs.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static double crossProductZ(double[] a, double[] b)
        {
            return a[0] * b[1] - a[1] * b[0];
        }
        /// <summary>
        /// Calcul de l'orientation de l'axe z.
        /// </summary>
        /// <returns></returns>
        private int getOrientation()
        {
            int left = 0;

            //Boucle pour chercher le point le plus à gauche
            for (int i = 1; i < mPoints.Count; i++)
            {
                if (mPoints[i].X < mPoints[left].X)
                {
                    left = i;
                }
                else
                {
                    if (mPoints[i].X == mPoints[left].X)
                    {
                        if (mPoints[i].Y < mPoints[left].Y)
                        {
                            left = i;
                        }
                    }
                }
            }
            //fin de la boucle.
            {
                double[] nV1 = getDirectorVector(left);
                double[] nV2 = getDirectorVector(left - 1);

                double c = crossProductZ(nV1, nV2);

                return (c < 0.0F) ? +1 : -1;
            }
        }
    }
}
