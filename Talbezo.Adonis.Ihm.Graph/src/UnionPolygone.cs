using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
#pragma warning disable CA1810 // Initialiser les champs static en ligne pour des performances optimisées
    public sealed class UnionPolygone
    {
        private static bool useUnionRectangle = true;
        /// <summary>
        /// Méthode de calcule de l'union de rectangles.
        /// </summary>
        /// <param name="rectangles"></param>
        /// <returns></returns>
        public static IList<Point[]> CalculeUnion(List<Rectangle> rectangles)
        {
            List<Point[]> polyIntersect = new List<Point[]>();
            List<Point[]> outPoly = new List<Point[]>();

            foreach (Rectangle nRect in rectangles)
            {
                polyIntersect.Add(GetPolygon(nRect));
            }
            return CalculeUnion(polyIntersect);
        }
        /// <summary>
        /// Comparateur pour trier un tableau pour éviter une erreur dans le traitement 
        /// </summary>
        /// <remarks>
        /// Le retour de points dans le tableau pouvait causer une erreur
        /// sur l'application du raffinement car (ptA et ptB sont du côté de la référence)
        /// </remarks> 
        static Comparison<Point[]> sortPolyFunc = (p1, p2) =>
                                        {
                                            if (p1[0].Y != p2[0].Y) return Comparer<int>.Default.Compare(p1[0].Y, p2[0].Y);
                                            return Comparer<int>.Default.Compare(p1[0].X, p2[0].X);
                                        };
        /// <summary>
        /// Méthode recursive de calcul de l'union des polygones
        /// </summary>
        /// <param name="polygones">Polygones à traiter</param>
        /// <returns></returns>
        public static IList<Point[]> CalculeUnion(IList<Point[]> polygones)
        {
            List<Point[]> intPolygones = new List<Point[]>(polygones);
            // On retire les polygones qui forment des lignes
            intPolygones.RemoveAll(points => points.Length < 4);
            if (polygones.Count == 1)
                return intPolygones;

            intPolygones.Sort(sortPolyFunc);

            if (useUnionRectangle)
            {
                intPolygones = unionRectangle(intPolygones);
                if (intPolygones.Count == 1)
                    return intPolygones;
                intPolygones.Sort(sortPolyFunc);
            }
            List<Point[]> outPolygones = new List<Point[]>();
            while (intPolygones.Count > 0)
            {
                Point[] polygon = intPolygones[0];
                intPolygones.RemoveAt(0);
                bool changed = true;
                while (changed)
                {
                    changed = false;
                    for (int index = 0; index < intPolygones.Count && polygon != null; index++)
                    {
                        Point[] polyAAjouter = intPolygones[index];
                        bool addMe = false;
                        try
                        {
                            addMe = union(ref polygon, polyAAjouter);
                        }
                        catch (Exception)
                        {
                            intPolygones.RemoveAt(index--);
                        }
                        if (addMe)
                        {
                            intPolygones.RemoveAt(index--);
                            changed = true;
                        }
                    }
                }
                if (polygon != null)
                    outPolygones.Add(polygon);
            }

            return outPolygones;
        }

        private static void diplayPolygone(List<Point[]> intPolygones)
        {
            for (int i = 1; i <= 20; i++)
            {
            }

            foreach (var Points in intPolygones)
            {
                foreach (var P in Points)
                {
                }

            }
        }
        /// <summary>
        /// Raffinage d'une liste de polygones
        /// </summary>
        /// <param name="intPolygones">polygones à raffiner</param>
        /// <returns></returns>
        private static List<Point[]> unionRectangle(List<Point[]> intPolygones)
        {
            List<Point[]> autresPolygones = new List<Point[]>(intPolygones);
            foreach (Point[] P in autresPolygones)
            {
                if (P.Length > 4)
                    intPolygones.Remove(P);
            }
            autresPolygones.RemoveAll(p => intPolygones.Contains(p));

            if (intPolygones.Count > 1)
            {
                List<Point[]> outPolys = new List<Point[]>();
                Point[] refPoly = null;
                Point[] toAdd = null;
                foreach (var Points in intPolygones)
                {
                    if (toAdd == null)
                    {
                        toAdd = (Point[])Points.Clone();
                        refPoly = toAdd;
                    }
                    else
                    {
                        if (refPoly[0].Y == Points[0].Y && refPoly[2].Y == Points[2].Y && refPoly[1].X == Points[0].X &&
                            refPoly[2].X == Points[3].X)
                            refPoly = Points;
                        else
                        {
                            if (refPoly != toAdd)
                            {
                                toAdd[1] = refPoly[1];
                                toAdd[2] = refPoly[2];
                            }
                            outPolys.Add(toAdd);
                            toAdd = (Point[])Points.Clone();
                            refPoly = toAdd;
                        }
                    }
                }
                if (toAdd != null)
                {
                    if (refPoly != toAdd)
                    {
                        toAdd[1] = refPoly[1];
                        toAdd[2] = refPoly[2];

                    }
                    outPolys.Add(toAdd);
                }
                intPolygones = outPolys;

                if (intPolygones.Count > 1)
                {
                    outPolys = new List<Point[]>();
                    refPoly = null;
                    toAdd = null;
                    foreach (var Points in intPolygones)
                    {
                        if (toAdd == null)
                        {
                            toAdd = (Point[])Points.Clone();
                            refPoly = toAdd;
                        }
                        else
                        {
                            if (refPoly[0].X == Points[0].X && refPoly[2].X == Points[2].X && refPoly[2].Y == Points[1].Y &&
                                refPoly[3].Y == Points[0].Y)
                                refPoly = Points;
                            else
                            {
                                if (refPoly != toAdd)
                                {
                                    toAdd[2] = refPoly[2];
                                    toAdd[3] = refPoly[3];
                                }
                                outPolys.Add(toAdd);
                                toAdd = (Point[])Points.Clone();
                                refPoly = toAdd;
                            }
                        }
                    }
                    if (toAdd != null)
                    {
                        if (refPoly != toAdd)
                        {
                            toAdd[2] = refPoly[2];
                            toAdd[3] = refPoly[3];
                        }
                        outPolys.Add(toAdd);
                    }
                    intPolygones = outPolys;
                }

            }
            intPolygones.AddRange(autresPolygones);
            return intPolygones;

        }

        /// <summary>
        /// Construit un polygone à partir d'un rectangle
        /// </summary>
        /// <param name="rect">Rectangle source</param>
        /// <returns>Polygone résultant</returns>
        public static Point[] GetPolygon(Rectangle rect)
        {
            return new Point[]
            {
                new Point(rect.Left,rect.Top),
                new Point(rect.Right,rect.Top),
                new Point(rect.Right,rect.Bottom),
                new Point(rect.Left,rect.Bottom)
            };
        }

        /// <summary>
        /// Translatation d'une liste de polygones
        /// </summary>
        /// <param name="polygones">polygones à translater</param>
        /// <param name="deltaX">translatation sur l'axe des X</param>
        /// <param name="deltaY">translatation sur l'axe des Y</param>
        private static void translate(IList<Point[]> polygones, int deltaX, int deltaY)
        {
            foreach (Point[] P in polygones)
            {
                for (int index = 0; index < P.Length; index++)
                {
                    P[index].Offset(deltaX, deltaY);
                }
            }
        }

        /// <summary>
        /// Cette méthode compare deux polygones et s'il y a une intersection entre les deux,
        /// elle retire les points concernés par cette intersection et crée un seul polygone.
        /// Les points sont ajoutés dans l'ordre trigonométrique (l'ordre normal) sans se soucier de savoir s'il 
        /// y a besoin d'une translation.
        /// Les points sont ajoutés et retirés du premier polygone que l'on voudrait fusionner 
        /// dans le deuxième.
        /// </summary>
        /// <param name="polygon">Contient le premier polygone et renvoie le résultat de l'intersection.</param>
        /// <param name="polyAAjouter">Le deuxième polygone.</param>
        /// <returns>Les polygones s'intersectent-ils ou non ?</returns>
        private static bool union(ref Point[] polygon, Point[] polyAAjouter)
        {
            /*We try to find a point outside of the container polygon.*/
            int initPoint = -1;
            initPoint = findOutsidePoint(polyAAjouter, polygon);
            /*If we didn’t find one, it means that polyAAjouter belongs to the container.*/
            if (initPoint == -1) return true;
            initPoint = findOutsidePoint(polygon, polyAAjouter);
            /*If we still don’t have an outside point, they don’t intersect. If we didn’t
            have an outside point there, it would mean that polygon belongs to polyAAjouter, although 
            to reach this stage polyAAjouter needs to have a point outside of polygon because
            list ordering is expected.*/
            if (initPoint == -1)
            {
                polygon = null;
                return false;
            }

            /*Ok, now that we have an outside point, we iterate the container and we add once and
            only once all of its outside points and the intersection of both polygons.*/
            List<Point> pointsAux = new List<Point>();
            bool toRefine = false;
            bool isIntersecting = false;
            Point iPt = new Point();
            int counter = polygon.Length + polyAAjouter.Length * 2; /*This counter avoids an infinit loop. Just in case there’s a wrong case missed.*/
            int currentPointOrigin = initPoint;
            do
            {
                int currentPoint;
                if (!isIntersecting)
                {
                    addPoint(pointsAux, polygon[currentPointOrigin]);
                    currentPoint = intersect(polygon[currentPointOrigin],
                        polygon[(currentPointOrigin + 1) % polygon.Length], polyAAjouter, ref iPt);
                }
                else
                {
                    isIntersecting = false;
                    currentPoint = intersect(iPt,
                        polygon[(currentPointOrigin + 1) % polygon.Length], polyAAjouter, ref iPt);
                }

                if (currentPoint != -1)
                {
                    if (pointsAux.Count > 1)
                    {
                        Point ip = new Point();
                        Point pOld = pointsAux.Last();
                        Point[] tst = pointsAux.Take(pointsAux.Count - 1).ToArray();
                        if ((pOld == iPt || intersect(pOld, iPt, tst, ref ip) != -1))
                            currentPoint = -1;
                    }
                }

                if (currentPoint != -1)
                {
                    /*We have found an intersection*/
                    toRefine = true;
                    addPoint(pointsAux, iPt);
                    isIntersecting = true;
                    int counter2 = polyAAjouter.Length;
                    int iterLimit = 0;
                    /*We duplicate all the intersection points from polyAAjouter (if they exist).*/
                    do
                    {
                        Point to = polyAAjouter[(currentPoint + 1) % polyAAjouter.Length];
                        int nextPoint = isIntersecting ?
                            intersect(iPt, to, polygon, ref iPt) : intersect(polyAAjouter[currentPoint], to, polygon, ref iPt);

                        currentPoint = (currentPoint + 1) % polyAAjouter.Length;
                        if (nextPoint != -1 && nextPoint > currentPointOrigin) /*Another intersection was found on polygon*/
                        {
                            addPoint(pointsAux, iPt);
                            currentPointOrigin = nextPoint - 1;
                            isIntersecting = true;
                        }
                        else
                        {
                            addPoint(pointsAux, polyAAjouter[currentPoint]);
                            isIntersecting = false;
                            iterLimit++;
                        }
                    } while (!isIntersecting && iterLimit < counter2);
                }
                currentPointOrigin = (currentPointOrigin + 1) % polygon.Length;
            } while (currentPointOrigin != initPoint && pointsAux.Count <= counter);

            if (pointsAux.Count > 0)
            {
                Point top = pointsAux[0];
                int topos = 0;
                for (int index = 1; index < pointsAux.Count; index++)
                {
                    if (pointsAux[index].Y < top.Y || (pointsAux[index].Y == top.Y && pointsAux[index].X < top.X))
                    {
                        top = pointsAux[index];
                        topos = index;
                    }
                }
                for (int index = 0; index < topos; index++)
                {
                    pointsAux.Add(pointsAux[0]);
                    pointsAux.RemoveAt(0);
                }
                if (pointsAux.Count > 3)
                {
                    Point p1 = pointsAux[pointsAux.Count - 1];
                    Point p2 = pointsAux[pointsAux.Count - 2];
                    Point p3 = pointsAux[0];
                    if ((p1.X == p2.X && p1.X == p3.X) ||
                        (p1.Y == p2.Y && p1.Y == p3.Y))
                        pointsAux.RemoveAt(pointsAux.Count - 1);
                }
            }
            polygon = pointsAux.ToArray();
            return toRefine || isInPolygon(polyAAjouter, polygon) ;
        }
        /// <summary>
        /// Cette méthode trouve un point qui soit extérieur au polygone polygon.
        /// </summary>
        /// <param name="polygon">Le polygone a tester.</param>
        /// <param name="polyAAjouter">Un point du premier polygon est extérieur à ce polygone polyAAjouter.</param>
        private static int findOutsidePoint(Point[] polygon, Point[] polyAAjouter)
        {
            int initPoint = -1;
            for (int currentPoint = 0; currentPoint < polygon.Length && initPoint == -1; currentPoint++)
            {
                if (!isInPolygon(polygon[currentPoint], polyAAjouter))
                {
                    initPoint = currentPoint;
                    break;
                }
            }
            return initPoint;
        }

        private static void addPoint(List<Point> points, Point point)
        {
            if (points.Count > 1)
            {
                Point last = points[points.Count - 2];
                if (last.X == point.X || last.Y == point.Y)
                {
                    points[points.Count - 1] = point;
                    return;
                }
            }
            if (points.Count == 0 || points[points.Count - 1] != point)
                points.Add(point);
        }

        private static bool isInPolygon(Point[] polygon1, Point[] polygon2)
        {
            for (int index = 0; index < polygon1.Length; index++)
            {
                if (!isInPolygon(polygon1[index], polygon2)) return false;
            }
            return true;
        }

        public static bool isInPolygon(Point p, Point[] polygon)
        {
            int counter = 0;

            /*Let's rise an imaginary line with positive slope and see how many times this cuts the polygon.*/
            for (int index = 0; index < polygon.Length; index++)
            {
                /*Check line segments from current point (a) to next point (b)*/
                Point a = polygon[index];
                Point b = polygon[(index + 1) % polygon.Length];

                int minY = Math.Min(a.Y, b.Y);
                int minX = Math.Min(a.X, b.X);
                int maxY = Math.Max(a.Y, b.Y);
                int maxX = Math.Max(a.X, b.X);
                if (p.Y == a.Y && p.Y == b.Y && minX <= p.X && p.X <= maxX) return true;
                /*Does the imaginary line with px and py cut the segment a-b?*/
                if (p.Y > minY && p.Y <= maxY && p.X <= maxX)
                {
                    if ((p.Y == a.Y && p.Y == b.Y && minX <= p.X) || (p.X == a.X && p.X == b.X)) return true;
                    counter++;
                }
            }
            return counter % 2 != 0;
        }
        /// <summary>
        /// intersect two segments. One is given by extremes pa y pb. The other by polygon.
        /// If there’s an intersection, the function returns the position in the polygon.
        /// The first found intersection is used and a result is returned (result is a Point).
        /// </summary>
        /// <param name="pa"></param>
        /// <param name="pb"></param>
        /// <param name="polygon"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static int intersect(Point pa, Point pb, Point[] polygon, ref Point result)
        {
            for (int index = 0; index < polygon.Length; index++)
            {
                if (intersect(pa, pb, polygon[index], polygon[(index + 1) % polygon.Length], ref result))
                {
                    return index;
                }
            }
            return -1;
        }
        /// <summary>
        /// intersect two segments, using extremes to each.
        /// Vertical and horizontal lines must be defined in this order: 0 &lt; p1a.i &lt; p1b.i
        /// </summary>
        /// <param name="p1a"></param>
        /// <param name="p1b"></param>
        /// <param name="p2a"></param>
        /// <param name="p2b"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static bool intersect(Point p1a, Point p1b, Point p2a, Point p2b, ref Point result)
        {
    
                //Is the first segment vertical line?
                if (p1a.X == p1b.X) 
                {
                    Point p1 = p1a.Y < p1b.Y ? p1a : p1b;
                    Point p2 = p1a.Y >= p1b.Y ? p1a : p1b;
                    Point p3 = p2a.X < p2b.X ? p2a : p2b;
                    Point p4 = p2a.X >= p2b.X ? p2a : p2b;
                    if (p1.X >= p3.X && p1.X <= p4.X && p1.Y <= p3.Y && p2.Y >= p3.Y)
                    {
                        result = new Point(p1a.X, p2a.Y);
                        return true;
                    }
                }
                else
                {
                    Point p1 = p1a.X < p1b.X ? p1a : p1b;
                    Point p2 = p1a.X >= p1b.X ? p1a : p1b;
                    Point p3 = p2a.Y < p2b.Y ? p2a : p2b;
                    Point p4 = p2a.Y >= p2b.Y ? p2a : p2b;
                    if (p1.Y >= p3.Y && p1.Y <= p4.Y && p1.X <= p3.X && p2.X >= p3.X)
                    {
                        result = new Point(p2a.X, p1a.Y);
                        return true;
                    }
                }
            return false;
        }
        /// <summary>
        /// Check if the segments are ortogonal, to know if it is necessary to use the non-ortogonal algorithms.
        /// </summary>
        /// <param name="p1a"></param>
        /// <param name="p1b"></param>
        /// <param name="p2a"></param>
        /// <param name="p2b"></param>
        /// <returns></returns>
        private static bool isOrtho(Point p1a, Point p1b, Point p2a, Point p2b)
        {
            int p1x = p1b.X - p1a.X;
            int p1y = p1b.Y - p1a.Y;
            int p2x = p2b.X - p2a.X;
            int p2y = p2b.Y - p2a.Y;
            int sp = p1x * p2x + p1y * p2y;
            return sp == 0;
        }

        private UnionPolygone() { }
    }
#pragma warning restore CA1810 // Initialiser les champs static en ligne pour des performances optimisées
}
