/*
 * A node that occupies a fixed rectangle. The full rectangle is its bounding box, while the part
 * that is drawn and hit-tested is that rectangle shrunk by Marge on every side. Changing the image
 * or the ellipse flag calls ContenuChange, which asks the panel to redraw. Paint draws the fill,
 * border, image, ellipse and centred label in that order, then the children.
 */
using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Noeud occupant une case rectangulaire du graphe (individu, zone hors expérimentation).
    /// </summary>
    public class NoeudRectangle : Noeud
    {
        private Rectangle mRectangle;
        private Image mImageAssocie;
        private bool mAfficheEllipse;

        public NoeudRectangle(string label, Rectangle rectangle)
            : base(label)
        {
            mRectangle = rectangle;
        }

        /// <summary>
        /// Image dessinée sur le noeud.
        /// </summary>
        public Image ImageAssocie
        {
            get { return mImageAssocie; }
            set
            {
                mImageAssocie = value;
                // ContenuChange walks up to the root and asks its panel to redraw; a node not
                // under a root with a panel triggers nothing.
                ContenuChange();
            }
        }

        /// <summary>
        /// Marque d'une ellipse les objets déjà parcourus.
        /// </summary>
        public bool AfficheEllipse
        {
            get { return mAfficheEllipse; }
            set
            {
                mAfficheEllipse = value;
                ContenuChange();
            }
        }

        public override Rectangle CalculeBBox()
        {
            // The full rectangle, margin included; Noeud.Paint uses it to skip nodes outside the
            // visible area, and Cherche uses it to stop searching.
            return mRectangle;
        }

        /// <summary>
        /// Rectangle dessiné : la case réduite de la marge.
        /// </summary>
        private Rectangle Zone
        {
            get
            {
                Rectangle zone = mRectangle;
                // A negative inflate shrinks the rectangle on each side: (0,0,40,40) with Marge 3
                // gives (3,3,34,34).
                zone.Inflate(-Marge, -Marge);
                return zone;
            }
        }

        protected override bool Contient(Point point)
        {
            // Points in the margin band fall outside.
            return Zone.Contains(point);
        }

        protected internal override void Paint(GraphicsWrapper graphics, Rectangle clipModel, Font font, Brush fond)
        {
            Rectangle zone = Zone;
            using (Brush fondNoeud = new SolidBrush(BackColor))
            {
                graphics.FillRectangle(fondNoeud, zone);
            }
            graphics.DrawRectangle(Pens.Black, zone);
            if (mImageAssocie != null)
            {
                // Drawn over the fill and border, scaled to the shrunk zone.
                graphics.DrawImage(mImageAssocie, zone);
            }
            if (mAfficheEllipse)
            {
                using (Pen trait = new Pen(ForeColor))
                {
                    // The width is not scaled by the transformation; only the zone is.
                    trait.Width = 2;
                    graphics.DrawEllipse(trait, zone);
                }
            }
            if (!string.IsNullOrEmpty(Label))
            {
                using (Brush texte = new SolidBrush(ForeColor))
                {
                    // Centred in the zone through the rectangle overload, on top of the image and
                    // ellipse.
                    graphics.DrawString(Label, font, texte, zone);
                }
            }
            // Children are painted last, over this node.
            base.Paint(graphics, clipModel, font, fond);
        }
    }
}
