using System.Collections.Generic;
using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Noeud du graphe. Un noeud contient des noeuds fils qui sont dessinés par dessus lui.
    /// Le noeud racine est rattaché au GraphPanel qui l'affiche.
    /// </summary>
    public class Noeud
    {
        /// <summary>
        /// Panel d'affichage, renseigné pour le noeud racine uniquement.
        /// </summary>
        private GraphPanel mPanel;
        /// <summary>
        /// Noeud contenant ce noeud.
        /// </summary>
        private Noeud mParent;
        private List<Noeud> mFils = new List<Noeud>();
        private int mMarge;
        private Color mBackColor = Color.White;
        private Color mForeColor = Color.Black;
        private string mLabel;

        /// <summary>
        /// Constructeur du noeud racine
        /// </summary>
        /// <param name="panel">Panel affichant le graphe</param>
        public Noeud(GraphPanel panel)
        {
            mPanel = panel;
        }

        protected Noeud(string label)
        {
            mLabel = label;
        }

        /// <summary>
        /// Marge intérieure du noeud
        /// </summary>
        public int Marge
        {
            get { return mMarge; }
            set
            {
                mMarge = value;
                ContenuChange();
            }
        }

        public Color BackColor
        {
            get { return mBackColor; }
            set
            {
                mBackColor = value;
                ContenuChange();
            }
        }

        public Color ForeColor
        {
            get { return mForeColor; }
            set
            {
                mForeColor = value;
                ContenuChange();
            }
        }

        public string Label
        {
            get { return mLabel; }
            set
            {
                mLabel = value;
                ContenuChange();
            }
        }

        /// <summary>
        /// Coin haut gauche du noeud dans le repère du graphe.
        /// </summary>
        public Point Position
        {
            get { return CalculeBBox().Location; }
        }

        public Size Taille
        {
            get { return CalculeBBox().Size; }
        }

        public void AjouteFils(Noeud fils)
        {
            fils.mParent = this;
            mFils.Add(fils);
            ContenuChange();
        }

        public void DetruireFils()
        {
            foreach (Noeud fils in mFils)
            {
                fils.mParent = null;
            }
            mFils.Clear();
            ContenuChange();
        }

        /// <summary>
        /// Retire un noeud de son parent.
        /// </summary>
        public void DetruireNoeud(Noeud noeud)
        {
            if (noeud.mParent != null)
            {
                noeud.mParent.mFils.Remove(noeud);
                ContenuChange();
                noeud.mParent = null;
            }
        }

        /// <summary>
        /// Rectangle englobant le noeud : pour la racine, celui de ses fils.
        /// </summary>
        public virtual Rectangle CalculeBBox()
        {
            Rectangle bbox = Rectangle.Empty;
            foreach (Noeud fils in mFils)
            {
                bbox = bbox.IsEmpty ? fils.CalculeBBox() : Rectangle.Union(bbox, fils.CalculeBBox());
            }
            return bbox;
        }

        /// <summary>
        /// Contour du noeud, utilisé pour calculer le contour d'un noeud parent.
        /// </summary>
        public virtual Point[] CalculeContour()
        {
            return UnionPolygone.GetPolygon(CalculeBBox());
        }

        /// <summary>
        /// Le point est-il dans la partie dessinée du noeud ? La racine n'a pas de forme.
        /// </summary>
        protected virtual bool Contient(Point point)
        {
            return false;
        }

        /// <summary>
        /// Cherche le noeud le plus profond sous un point.
        /// </summary>
        /// <param name="point">point dans le repère du graphe</param>
        /// <returns>le noeud trouvé ou null</returns>
        public Noeud Cherche(Point point)
        {
            if (mPanel == null && !CalculeBBox().Contains(point))
            {
                return null;
            }
            // les derniers fils sont dessinés au dessus des premiers
            for (int index = mFils.Count - 1; index >= 0; index--)
            {
                Noeud trouve = mFils[index].Cherche(point);
                if (trouve != null)
                {
                    return trouve;
                }
            }
            return Contient(point) ? this : null;
        }

        /// <summary>
        /// Dessine le noeud puis ses fils visibles. La racine peint le fond de la zone visible.
        /// </summary>
        /// <param name="graphics">Manipulateur graphique</param>
        /// <param name="clipModel">zone visible dans le repère du graphe</param>
        /// <param name="font">police des libellés</param>
        /// <param name="fond">pinceau du fond du graphe</param>
        protected internal virtual void Paint(GraphicsWrapper graphics, Rectangle clipModel, Font font, Brush fond)
        {
            if (mPanel != null)
            {
                // une unité de plus de chaque côté couvre les arrondis de la transformation inverse
                Rectangle zoneVisible = clipModel;
                zoneVisible.Inflate(1, 1);
                graphics.FillRectangle(fond, zoneVisible);
            }
            foreach (Noeud fils in mFils)
            {
                if (clipModel.IntersectsWith(fils.CalculeBBox()))
                {
                    fils.Paint(graphics, clipModel, font, fond);
                }
            }
        }

        /// <summary>
        /// Demande le redessin de l'image du panel en remontant jusqu'à la racine.
        /// </summary>
        protected void ContenuChange()
        {
            Noeud racine = this;
            while (racine.mParent != null)
            {
                racine = racine.mParent;
            }
            if (racine.mPanel != null)
            {
                racine.mPanel.ContentChange();
            }
        }
    }
}
