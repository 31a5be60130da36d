/*
 * Stand-in for the handheld's native alpha blend (a call into the device's graphics library),
 * done here with GDI+: the bitmap is drawn into the destination rectangle with its opacity scaled
 * by alpha/255.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Talbezo.Adonis.Ihm.PlatformApi
{
    /// <summary>
    /// Dessin d'une image semi-transparente
    /// </summary>
    public static class AlphaBlend
    {
        /// <summary>
        /// Dessine l'image dans le rectangle avec l'opacité donnée (0 transparent, 255 opaque)
        /// </summary>
        public static void DrawAlpha(Graphics gx, Bitmap image, byte alpha, Rectangle dest)
        {
            ColorMatrix matrice = new ColorMatrix();
            matrice.Matrix33 = alpha / 255f;
            using (ImageAttributes attributs = new ImageAttributes())
            {
                attributs.SetColorMatrix(matrice);
                gx.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributs);
            }
        }
    }
}
