using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.Graph.Internal;

namespace Talbezo.Adonis.Ihm.Graph
{
   /// <summary>
   /// GraphPanel est un composant utilisable dans l'environnement Windows.Forms.
   /// Il est possible de le placer sur un form via le designer ou encore 
   /// d'instancier l'objet directement.
   /// La classe se comporte comme un Panel d'affichage. Il est possible de rajouter dans l'espace d'affichage
   /// des contrôles normaux.
   /// 
   /// Cet objet met en jeux un ensemble de noeuds. 
   /// Les noeuds d'un même niveau sont écartés et leur dimension est calculée de
   /// telle façon qu'ils apparaissent de la même taille à l'écran.
   /// La transition d'un niveau sur un autre s'effectue par double-click de la souris.
   /// Lorsqu'un noeud est choisi, zoome se produit et met à disposition des enfants en plus grand.
   /// Il est possible de revenir en arrière par un double click de la souris.
   /// 
   /// L'utilisateur doit donc créé un ensemble de noeud qui représente un arbre.
   /// Le noeud racine va mettre à disposition certains noeuds qui eux même pourront mettre 
   /// à disposition d'autres noeuds. 
   /// </summary>
   public class GraphPanel : Panel
   {
      private Noeud mRoot;
      /// <summary>
      /// Défini la transformation à apporter à l'affichage des éléments en mémoire pour
      /// correspondre à la zone d'affichage.
      /// </summary>
      private GraphTransformation mTransformation;
      /// <summary>
      /// Class de gestion de la grille d'aides à l'utilisateur.
      /// </summary>
      private Grille mGrille;
      private Noeud mNoeudCourant;
      /// <summary>
      /// Ensemble des liens entre les noeuds.
      /// </summary>
      private List<Lien> mLiens;
      private Bitmap mBitmapContenu;
      private bool mContenuChange;
      /// <summary>
      /// Objet d'interaction gérant les conséquences des actions physiques de l'utilisateur sur cet objet.
      /// </summary>
      private GraphicInteracteur mInteracteur;

      public event System.EventHandler NoeudCourantChange;

      public Grille Grille
      {
         get
         {
            return mGrille;
         }
      }

      public Noeud Root
      {
         get
         {
            return mRoot;
         }
      }

      internal GraphTransformation Transformation
      {
         get
         {
            return mTransformation;
         }
      }

      public GraphicInteracteur Interacteur
      {
         get
         {
            return mInteracteur;
         }
      }

      public Noeud NoeudCourant
      {
         get { return mNoeudCourant; }
         set
         {
            if (mNoeudCourant != value)
            {
               mNoeudCourant = value;
               Refresh();
               if (NoeudCourantChange != null)
               {
                  NoeudCourantChange(this, System.EventArgs.Empty);
               }
            }
         }
      }

      public void Zoom(float zoom)
      {
         if (mTransformation.ChangeZoom(zoom, Width, Height))
         {
            ContentChange();
         }
      }

      /// <summary>
      /// Permet de contrôler le recalcul du contenu.
      /// </summary>
      private bool mRecalculeContenu = true;

      public GraphPanel()
      {
         mGrille = new Grille();
         mRoot = new Noeud(this);

         mTransformation = new GraphTransformation();
         mInteracteur = new GraphicInteracteur(this);
         mLiens = new List<Lien>();
      }

      /// <summary>
      /// Ajoute un lien entre deux noeuds
      /// </summary>
      /// <param name="lien"></param>
      public virtual void AjouteLien(Lien lien)
      {
         mLiens.Add(lien);
         ContentChange();
      }

      public virtual void SupprimerLien(Lien lien)
      {
         mLiens.Remove(lien);
         ContentChange();
      }

      public void Clear()
      {
         RecalculeContenu = false;
         mLiens.Clear();
         if (mRoot != null)
         {
            mRoot.DetruireFils();
         }
         RecalculeContenu = true;
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         InternalPaint(e.Graphics, e.ClipRectangle);
      }

      protected override void OnPaintBackground(PaintEventArgs e)
      {
      }

      internal void InternalPaint(Graphics g, Rectangle clipRectangle)
      {
         int GrosseurFont = 8;
         if (mTransformation.Zoom < 1)
         {
            GrosseurFont = (int)System.Math.Ceiling(GrosseurFont * mTransformation.Zoom);
            if (GrosseurFont < 4)
            {
               GrosseurFont = 4;
            }
         }
         using (Font font = new Font(FontFamily.GenericSerif, GrosseurFont))
         {
            bool RepaintInterne = mContenuChange;
            if ((mBitmapContenu == null)
               || (mBitmapContenu.Width != Width)
               || (mBitmapContenu.Height != Height))
            {
               RepaintInterne = true;
               if (mBitmapContenu != null)
               {
                  mBitmapContenu.Dispose();
               }
               mBitmapContenu = new Bitmap(Width, Height);
            }
            if (RepaintInterne)
            {
               using (Graphics gContenu = Graphics.FromImage(mBitmapContenu))
               {
                  bool AfficherGrille = false;
                  if (mTransformation.Zoom >= 0.25f)
                  {
                     AfficherGrille = true;
                  }
                  Rectangle ClipInterne = mTransformation.AppliqueInverse(ClientRectangle);
                  GraphicsWrapper resource = new GraphicsWrapper(gContenu, mTransformation);
                  using (Brush backGround = new SolidBrush(Color.Black))
                  {
                     gContenu.FillRectangle(backGround, clipRectangle);
                  }
                  using (Brush blanc = new SolidBrush(Color.White))
                  {
                     mRoot.Paint(resource, ClipInterne, font, blanc);
                  }

                  foreach (Lien lien in mLiens)
                  {
                     lien.Paint(resource);
                  }

                  if (AfficherGrille)
                  {
                     mGrille.Paint(resource, ClipInterne, EntrepotDeRessources.Instance.FontNormale);
                  }

                  mContenuChange = false;
               }
            }
            g.DrawImage(mBitmapContenu, 0, 0);
            if (mInteracteur.DefinitionZoneZoomMode && mInteracteur.ZoneSouris != null)
            {
               using (Pen penBorder = new Pen(Color.Blue))
               {
                  penBorder.Width = 3;
                  g.DrawRectangle(penBorder, mInteracteur.ZoneSouris.Bounds);
               }
            }
            // affiche le noeud courant
            drawSelectionNoeudCourant(g);
         }
      }

      private void drawSelectionNoeudCourant(Graphics g)
      {
         if (mNoeudCourant != null)
         {
            Rectangle r = mNoeudCourant.CalculeBBox();
            r = mTransformation.Transform(r);
            using (Pen noeudCourantPen = new Pen(Color.Blue))
            {
               noeudCourantPen.Width = 2;
               g.DrawRectangle(noeudCourantPen, r);
            }
         }
      }

      public bool RecalculeContenu
      {
         get
         {
            return mRecalculeContenu;
         }
         set
         {
            if (mRecalculeContenu != value)
            {
               mRecalculeContenu = value;
               if (mRecalculeContenu)
               {
                  ContentChange();
               }
            }
         }
      }

      internal void ContentChange()
      {
         if (mRecalculeContenu)
         {
            mContenuChange = true;
            Invalidate();
         }
      }

      internal Noeud ChercheNoeud(int globalX, int globalY)
      {
         Point p = mTransformation.AppliqueInverse(globalX, globalY);
         return mRoot.Cherche(p);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (mBitmapContenu != null)
            {
               mBitmapContenu.Dispose();
               mBitmapContenu = null;
            }
         }
         base.Dispose(disposing);
      }

      public void ShowNoeud(Noeud noeud)
      {
         bool contenuChange = false;
         Rectangle ClientRect = ClientRectangle;
         ClientRect.Inflate(-Grille.TailleBordure, -Grille.TailleBordure);
         Rectangle ZoneVisible = mTransformation.AppliqueInverse(ClientRect);
         //Calculer le centre et initialiser le déplacement
         float TempZoom = mTransformation.Zoom;
         mTransformation.ChangeZoom(1, Width, Height);
         //affecter le zoom pour le calcul de translation 
         Rectangle Box = noeud.CalculeBBox();
         Point center = new Point(ZoneVisible.X + ZoneVisible.Width / 2, ZoneVisible.Y + ZoneVisible.Height / 2);
         mTransformation.Translate(Box.Left - center.X, Box.Top - center.Y);
         contenuChange = true;
         //Changer le zoom
         if (TempZoom != 1)
         {
            mTransformation.ChangeZoom(TempZoom, Width, Height);
         }
         NoeudCourant = noeud;
         if (contenuChange)
         {
            ContentChange();
         }
      }

      /// <summary>
      /// Retourne la position d'un noeud par rapport au visualisateur.
      /// </summary>
      /// <param name="noeud"></param>
      /// <returns></returns>
      public Point getGlobalPosition(Noeud noeud)
      {
         Point position = noeud.Position;
         if (mTransformation != null)
         {
            position.X = mTransformation.TransformX(position.X);
            position.Y = mTransformation.TransformY(position.Y);
         }
         return position;
      }
   }
}
