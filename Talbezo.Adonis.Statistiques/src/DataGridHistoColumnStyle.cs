/*
 * Grid column style that draws a histogram icon over a cell when that row's bound property value
 * is true. False, non-bool and null values get only the base painting.
 */
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.Configuration;

namespace Talbezo.Adonis.Statistiques
{
    public class DataGridHistoColumnStyle : DataGridTextBoxColumn
    {
        public DataGridHistoColumnStyle()
            : base()
        {

        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            object val = this.GetColumnValueAtRow(source, rowNum);

            if (val is bool && (bool)val == true)
            {
                Bitmap img = AdonisConfiguration.Instance.HistogrammeImage;
                Rectangle toRect = bounds;
                Rectangle fromRect = new Rectangle(0, 0, img.Width, img.Height);
                // Shrinks the target rectangle by 3 pixels on each side, so a 40x20 cell becomes
                // 34x14 and the whole image is scaled into it.
                toRect.Inflate(-3, -3);

                g.DrawImage(img, toRect, fromRect, GraphicsUnit.Pixel);
            }
        }
    }
}
