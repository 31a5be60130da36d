/*
 * Converts between stored node coordinates and panel pixels with one scale factor and one integer
 * offset per axis: screen = (int)(model × Zoom) − Translation, and model = (Translation + screen)
 * / Zoom. Every method reads or updates the same three values, so a zoom change must adjust the
 * translations in the same step to keep the view steady. Both ChangeZoom overloads do this, one
 * around the panel centre and one to fill the panel with a dragged area.
 */
using System;
using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph.Internal
{
   /// <summary>
   /// Classe gère les opérations de translation et de changement d'échelle.
   /// </summary>
   internal class GraphTransformation
   {
      internal GraphTransformation()
      {
         // Translations default to 0, so a new instance is the identity mapping.
         Zoom = 1;
      }

      internal float Zoom
      {
         get;
         set;
      }
      /// <summary>
      /// Translations effectuées prndant l'opération de zoom
      /// </summary>
      internal int TranslationX
      {
         get;
         private set;
      }

      internal int TranslationY
      {
         get;
         private set;
      }

      /// <summary>
      /// Change le zoom en apportant des changements au translations pour éviter un changement du centre de la zone d'affichage.
      /// </summary>
      /// <param name="zoomAAffecter"></param>
      /// <returns></returns>
      internal bool ChangeZoom(float zoomAAffecter, int width, int height)
      {
         bool rc = false;
         // A zero or negative zoom is ignored, and so is an unchanged one; the false result lets
         // GraphPanel.Zoom skip a redraw.
         if (zoomAAffecter > 0)
         {
            if (zoomAAffecter != Zoom)
            {
               float oldZoom = Zoom;

               //Conserver le centre
               float x = TranslationX + (width / 2);
               float y = TranslationY + (height / 2);
               // Example: width 800, TranslationX 0, zoom 1 → 2. The centre x = 400 becomes model
               // 400, then 800 pixels, so TranslationX = 400 and screen 400 still shows model 400.
               float xDest = x / oldZoom;
               float yDest = y / oldZoom;
               Zoom = zoomAAffecter;
               float xRes = xDest * zoomAAffecter;
               float yRes = yDest * zoomAAffecter;
               TranslationX = (int)(xRes - (width / 2));
               TranslationY = (int)(yRes - (height / 2));
               rc = true;
            }
         }
         return rc;
      }

      internal void ChangeZoom(Rectangle rectangle, int width, int height)
      {
         // la zone tirée dans un sens ou dans l'autre; un clic sans déplacement ne zoome pas
         Rectangle rect = Rectangle.FromLTRB(Math.Min(rectangle.Left, rectangle.Right), Math.Min(rectangle.Top, rectangle.Bottom),
            Math.Max(rectangle.Left, rectangle.Right), Math.Max(rectangle.Top, rectangle.Bottom));
         if (rect.Width == 0 || rect.Height == 0)
         {
            return;
         }
         Rectangle visible = Transform(rect);
         //Placer le rectangle au milieu
         visible.X = rect.X + TranslationX;
         visible.Y = rect.Y + TranslationY;
         // The scale is the smaller of the two axis ratios so the whole area fits; with an 800×600
         // panel and a 200×100 area this gives min(4, 6) = 4.
         float zoom = height;
         float xZoom = width;
         xZoom /= rect.Width;
         zoom /= rect.Height;
         if (xZoom < zoom)
         {
            zoom = xZoom;
         }
         //Appliquert le zoom
         Zoom *= zoom;
         // (rect.X + TranslationX) is the area's corner in model units times the old Zoom, so
         // multiplying by the ratio puts that corner at screen 0,0.
         TranslationX = (int)(visible.X * zoom);
         TranslationY = (int)(visible.Y * zoom);
      }

      internal void Translate(int x, int y)
      {
         TranslationX += x;
         TranslationY += y;
      }

      internal int TransformX(int x)
      {
         return (int)(x * Zoom) - TranslationX;
      }

      internal int TransformY(int y)
      {
         return (int)(y * Zoom) - TranslationY;
      }

      internal Rectangle Transform(Rectangle rect)
      {
         Rectangle bbox = new Rectangle(TransformX(rect.X), TransformY(rect.Y),
                                 TransformDimension(rect.Width),
                                 TransformDimension(rect.Height));
         return bbox;
      }

      internal RectangleF Transform(RectangleF rect)
      {
         // Coordinates are cast to int before scaling, so fractions are dropped and the result
         // holds whole numbers.
         RectangleF bbox = new RectangleF(TransformX((int)rect.X), TransformY((int)rect.Y),
                                 TransformDimension((int)rect.Width),
                                 TransformDimension((int)rect.Height));
         return bbox;
      }

      internal int TransformDimension(int dimension)
      {
         return (int)(dimension * Zoom);
      }

      internal Rectangle AppliqueInverse(Rectangle Bounds)
      {
         Rectangle rc = new Rectangle();
         // Undoes TransformX with float division then truncation, so a round trip can be off by
         // one unit.
         rc.X = (int)((TranslationX + Bounds.X) / Zoom);
         rc.Y = (int)((TranslationY + Bounds.Y) / Zoom);
         rc.Width = (int)(Bounds.Width / Zoom);
         rc.Height = (int)(Bounds.Height / Zoom);
         return rc;
      }

      internal Point AppliqueInverse(int posX, int posY)
      {
         Point result = new Point();
         result.X = (int)((TranslationX + posX) / Zoom);
         result.Y = (int)((TranslationY + posY) / Zoom);
         return result;
      }

      internal void Clear()
      {
         Zoom = 1;
         TranslationX = 0;
         TranslationY = 0;
      }
   }
}
