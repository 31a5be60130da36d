using System.Drawing;

namespace Talbezo.Adonis.Ihm.Graph
{
   /// <summary>
   /// Class permet de spécifier les mouvements de la souris lorsqu'elle est maintenu appuyer sur un noeud.
   /// </summary>
   public class Gesture
   {
      /// <summary>
      /// Position initiale de la souris.
      /// </summary>
      private Point origine;

      /// <summary>
      /// Position terminale de la souris.
      /// </summary>
      private Point destination;

      public Gesture(int posX, int posY)
      {
         origine = new Point(posX, posY);
         destination = origine;
      }

      /// <summary>
      /// Calcule le déplacement de la souris.
      /// </summary>
      public Point Intervale
      {
         get
         {
            return new Point(origine.X - destination.X, origine.Y - destination.Y);
         }
      }

      public Point Origine
      {
         get
         {
            return origine;
         }
      }

      /// <summary>
      /// Déplacement terminer.
      /// </summary>
      public void ReInit()
      {
         origine = destination;
      }

      /// <summary>
      /// Position de la souris pendant le déplacement.
      /// </summary>
      /// <param name="x"></param>
      /// <param name="y"></param>
      public void Translation(int x, int y)
      {
         destination.X = x;
         destination.Y = y;
      }

      internal Rectangle Bounds
      {
         get
         {
            return new Rectangle(origine.X,
                                   origine.Y,
                                   destination.X - origine.X,
                                   destination.Y - origine.Y);
         }
      }
   }
}
