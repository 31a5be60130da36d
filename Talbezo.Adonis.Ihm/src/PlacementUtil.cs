/*
 * Arranges controls in one row along the bottom of a width×height area, left to right in array
 * order, with 1-pixel gaps. Controls in the fixed list keep their width; the others share the
 * remaining width equally. The container overload lays out all children of a control, using the
 * container's own size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm
{
    public sealed class PlacementUtil
    {
        private PlacementUtil() { }

        public static void PlacementHorizontal(int width, int height, params Control[] controlesAPlacer)
        {
            // An empty fixed list makes all the controls share the width.
            PlacementHorizontalAvecTailleFixe(width, height, controlesAPlacer, new Control[0]);
        }

        public static void PlacementHorizontalAvecTailleFixe(Control container, params Control[] controlTailleFixe)
        {
            if (container.Controls.Count > 0)
            {
                Control[] autresControles = new Control[container.Controls.Count];
                container.Controls.CopyTo(autresControles, 0);
                PlacementHorizontalAvecTailleFixe(
                    container.Width, container.Height, autresControles, controlTailleFixe);
            }

        }

        public static void PlacementHorizontalAvecTailleFixe(int width, int height, Control[] controlesAPlacer, params Control[] controlTailleFixe)
        {
            int margin = 1;
            int space = 1;
            int nb = controlesAPlacer.Length;
            // Base share, replaced below whenever the fixed list is not null.
            int controlWidth = width / nb - (nb - 1);
            int left = margin;
            if (controlTailleFixe != null && nb != controlTailleFixe.Length)
            {
                int widthFixe = controlTailleFixe.Sum(control => control.Width);
                // For example, width 300 with three controls, one of them fixed at 100, gives
                // (300-100)/2 - 2 = 98 for each of the other two.
                controlWidth = (width - widthFixe) / (nb - controlTailleFixe.Length) - ((nb - 1) * margin);
            }
            foreach (Control control in controlesAPlacer)
            {
                // Each control is aligned to the bottom, with 2 pixels left below it.
                control.Top = height - control.Height - space * 2;
                control.Left = left;
                if (!controlTailleFixe.Contains(control))
                {
                    control.Width = controlWidth;
                }
                // The next control starts one margin after this control's right edge.
                left = control.Right + margin;
            }
        }

        public static void CopiePositionnement(Control source, Control cible)
        {
            cible.Bounds = source.Bounds;
            cible.Anchor = source.Anchor;
            cible.Dock = source.Dock;
        }


    }
}
