/*
 * Tests the graph engine on hand-built node trees. Individuals are square rectangle nodes, and
 * each parent is a polygon whose outline is the union of its children's outlines. Tests drive a
 * GraphControl's panel through protected handlers invoked by reflection and through toolbar
 * buttons picked by index. The zoom factor is measured as the on-screen gap between two nodes 4000
 * apart, divided by 4000. The checks cover hit testing, outline union, pixel colours before and
 * after a change, zoom steps, limits and undo, inverted axes, and the graph GraphControleur builds
 * from the EssaiBle project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm.Graph;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NGraphique;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using Rectangle = System.Drawing.Rectangle;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Moteur de dessin du graphe : noeuds imbriqués, contour d'union, dessin, zoom ;
    /// plan d'un projet chargé (GraphControleur).
    /// </summary>
    [Collection("Donnees")]
    public class GraphTests
    {
        /// <summary>
        /// Noeud parent construit comme GraphControleur.CreerObjetGraphique : union des contours des fils.
        /// </summary>
        private static NoeudPolygone Parent(int marge, Color fond, params Noeud[] fils)
        {
            List<Point[]> contours = fils.Select(f => f.CalculeContour()).ToList();
            // Only the first polygon of the union is kept, so the children are placed touching to
            // form a single shape.
            NoeudPolygone parent = new NoeudPolygone("", UnionPolygone.CalculeUnion(contours)[0]);
            parent.Marge = marge;
            parent.BackColor = fond;
            foreach (Noeud f in fils)
            {
                parent.AjouteFils(f);
            }
            return parent;
        }

        private static NoeudRectangle Individu(int x, int y, int taille, int marge)
        {
            // A square of side taille with its top-left corner at (x, y).
            NoeudRectangle individu = new NoeudRectangle("", new Rectangle(x, y, taille, taille));
            individu.Marge = marge;
            return individu;
        }

        private static void Invoque(Control control, string methode, EventArgs args)
        {
            typeof(Control).GetMethod(methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Boutons de la barre d'outils : annuler, zoom arrière, zoom avant, zoom rectangle.
        /// </summary>
        private static Control Bouton(GraphControl graph, int index)
        {
            // The toolbar is the one child docked at the bottom. Its children are taken by
            // position.
            Control barre = graph.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Bottom);
            return barre.Controls[index];
        }

        [Fact]
        public void ClicSelectionneLeNoeudLePlusProfond()
        {
            using (GraphControl graph = new GraphControl())
            {
                // marges du graphe : individu 12, PU 10, bloc 6
                NoeudRectangle individu = Individu(40, 40, 40, 12);
                NoeudPolygone pu = Parent(10, Color.Salmon, individu, Individu(80, 40, 40, 12));
                NoeudPolygone bloc = Parent(6, Color.Green, pu, Parent(10, Color.Salmon, Individu(40, 80, 40, 12)));
                graph.Root.AjouteFils(bloc);
                GraphPanel panel = graph.GraphPanel;

                // The click at (60, 60) falls inside the individual's cell (40 to 80), so the
                // deepest node is selected.
                Invoque(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));
                Invoque(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));
                Assert.Same(individu, panel.NoeudCourant);
                // un clic sans déplacement ne fait pas glisser le plan
                Assert.Equal(individu.Position, panel.getGlobalPosition(individu));
                // entre le contour de la PU et l'individu
                Invoque(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 51, 60, 0));
                Assert.Same(pu, panel.NoeudCourant);
                // entre le contour du bloc et celui de la PU
                Invoque(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 48, 60, 0));
                Assert.Same(bloc, panel.NoeudCourant);
                // hors des noeuds : dans l'encoche du L et dans le vide
                Assert.Null(graph.Root.Cherche(new Point(100, 100)));
                Invoque(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
                Assert.Null(panel.NoeudCourant);
            }
        }

        [Fact]
        public void ContourDuBlocEstLUnionDesContoursDeSesPU()
        {
            // deux PU en L : la première sur deux cases, la seconde sous la case de gauche
            NoeudPolygone pu1 = Parent(10, Color.Salmon, Individu(40, 40, 40, 12), Individu(80, 40, 40, 12));
            NoeudPolygone pu2 = Parent(10, Color.Salmon, Individu(40, 80, 40, 12));

            // The PUs cover (40..120, 40..80) and (40..80, 80..120), so their union is one L with
            // six corners.
            IList<Point[]> union = UnionPolygone.CalculeUnion(new List<Point[]> { pu1.CalculeContour(), pu2.CalculeContour() });

            Point[] contour = Assert.Single(union);
            Point[] attendu = { new Point(40, 40), new Point(120, 40), new Point(120, 80), new Point(80, 80), new Point(80, 120), new Point(40, 120) };
            // Points are compared after sorting because the test does not fix the union's starting
            // corner or direction.
            Assert.Equal(attendu.OrderBy(p => p.X).ThenBy(p => p.Y), contour.OrderBy(p => p.X).ThenBy(p => p.Y));
            NoeudPolygone bloc = new NoeudPolygone("1", contour);
            // The L's corners span 40 to 120 on both axes, giving an 80 × 80 box at (40, 40).
            Assert.Equal(new Rectangle(40, 40, 80, 80), bloc.CalculeBBox());
        }

        [Fact]
        public void DessinDesNoeudsImbriquesEtRedessinApresChangement()
        {
            using (GraphControl graph = new GraphControl())
            using (Bitmap image = new Bitmap(graph.GraphPanel.Width, graph.GraphPanel.Height))
            {
                NoeudRectangle individu = Individu(100, 100, 100, 30);
                individu.BackColor = Color.Blue;
                graph.Root.AjouteFils(Parent(5, Color.Lime, Parent(15, Color.Red, individu)));
                GraphPanel panel = graph.GraphPanel;
                Rectangle tout = new Rectangle(0, 0, image.Width, image.Height);

                // Each margin narrows the fill from the edge at 100: blue from 130, red from 115
                // and lime from 105. So pixels 150, 122 and 110 each fall in a single colour.
                panel.DrawToBitmap(image, tout);
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(150, 150).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(122, 150).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), image.GetPixel(110, 150).ToArgb());

                // l'image du panel est en cache : un changement de couleur doit la refaire
                individu.BackColor = Color.Yellow;
                panel.DrawToBitmap(image, tout);
                // Only the colour changed, yet the new colour shows, so the cached image was
                // rebuilt.
                Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(150, 150).ToArgb());
                // un redessin partiel laisse l'image à sa place
                using (Graphics g = Graphics.FromImage(image))
                {
                    // A partial repaint clipped to (140, 140, 20, 20) draws the cached image at
                    // the same place, so the pixel stays yellow.
                    Invoque(panel, "OnPaint", new PaintEventArgs(g, new Rectangle(140, 140, 20, 20)));
                }
                Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(150, 150).ToArgb());
            }
        }

        [Fact]
        public void ZoomAvantArriereEtAnnulation()
        {
            using (GraphControl graph = new GraphControl())
            {
                GraphPanel panel = graph.GraphPanel;
                NoeudRectangle origine = Individu(0, 0, 40, 0);
                NoeudRectangle loin = Individu(4000, 0, 40, 0);
                NoeudRectangle centre = Individu(panel.Width / 2, panel.Height / 2, 40, 0);
                graph.Root.AjouteFils(origine);
                graph.Root.AjouteFils(loin);
                graph.Root.AjouteFils(centre);
                Func<float> zoom = () => (panel.getGlobalPosition(loin).X - panel.getGlobalPosition(origine).X) / 4000f;

                Invoque(Bouton(graph, 2), "OnClick", EventArgs.Empty);
                // One zoom-in step takes the factor from 1 to 1.25.
                Assert.Equal(1.25f, zoom(), 3);
                // le centre de la vue ne bouge pas
                Point p = panel.getGlobalPosition(centre);
                Assert.InRange(p.X, panel.Width / 2 - 1, panel.Width / 2 + 1);
                Assert.InRange(p.Y, panel.Height / 2 - 1, panel.Height / 2 + 1);

                Invoque(Bouton(graph, 1), "OnClick", EventArgs.Empty);
                Invoque(Bouton(graph, 1), "OnClick", EventArgs.Empty);
                // Two zoom-out steps of 0.25: 1.25 to 1, then to 0.75.
                Assert.Equal(0.75f, zoom(), 3);

                Invoque(Bouton(graph, 0), "OnClick", EventArgs.Empty);
                // Undo restores the factor 1 and leaves no offset, so the node is back at its own
                // position.
                Assert.Equal(1f, zoom(), 3);
                Assert.Equal(centre.Position, panel.getGlobalPosition(centre));

                // zoom rectangle : la zone tirée remplit la vue depuis le coin haut gauche
                panel.Interacteur.DefinitionZoneZoomMode = true;
                Invoque(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, centre.Position.X, centre.Position.Y, 0));
                Invoque(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, centre.Position.X + 40, centre.Position.Y + 40, 0));
                Invoque(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, centre.Position.X + 40, centre.Position.Y + 40, 0));
                // A 40 × 40 drag fills the view's smaller side: the factor is min(width, height) /
                // 40, and the dragged corner moves to (0, 0).
                Assert.Equal(Math.Min(panel.Width, panel.Height) / 40f, zoom(), 2);
                Assert.Equal(Point.Empty, panel.getGlobalPosition(centre));

                // la même zone tirée vers le haut à gauche; un clic sans déplacement ne change rien
                Invoque(Bouton(graph, 0), "OnClick", EventArgs.Empty);
                // With fin = 0, the press and release are at the same point and nothing changes.
                // With fin = 40, the drag goes toward the top left and gives the same zoom as
                // before.
                foreach (int fin in new[] { 0, 40 })
                {
                    panel.Interacteur.DefinitionZoneZoomMode = true;
                    Invoque(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, centre.Position.X + fin, centre.Position.Y + fin, 0));
                    Invoque(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, centre.Position.X, centre.Position.Y, 0));
                    Invoque(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, centre.Position.X, centre.Position.Y, 0));
                }
                Assert.Equal(Math.Min(panel.Width, panel.Height) / 40f, zoom(), 2);
                Assert.Equal(Point.Empty, panel.getGlobalPosition(centre));
            }
        }

        [Fact]
        public void ZoomBorneA425EtPasDe01AuDessousDe025()
        {
            using (GraphControl graph = new GraphControl())
            {
                GraphPanel panel = graph.GraphPanel;
                NoeudRectangle origine = Individu(0, 0, 40, 0);
                NoeudRectangle loin = Individu(4000, 0, 40, 0);
                graph.Root.AjouteFils(origine);
                graph.Root.AjouteFils(loin);
                Func<float> zoom = () => (panel.getGlobalPosition(loin).X - panel.getGlobalPosition(origine).X) / 4000f;

                for (int i = 0; i < 20; i++)
                {
                    Invoque(Bouton(graph, 2), "OnClick", EventArgs.Empty);
                }
                // Twenty clicks stop at 4.25, which is 1 + 13 × 0.25, so the cap is reached after
                // 13 steps.
                Assert.Equal(4.25f, zoom(), 3);

                Invoque(Bouton(graph, 0), "OnClick", EventArgs.Empty);
                List<float> pas = new List<float>();
                for (int i = 0; i < 6; i++)
                {
                    Invoque(Bouton(graph, 1), "OnClick", EventArgs.Empty);
                    // Rounded to two decimals to absorb float error.
                    pas.Add((float)Math.Round(zoom(), 2));
                }
                // The step is 0.25 down to 0.25, then 0.1, and 0.05 is the floor.
                Assert.Equal(new[] { 0.75f, 0.5f, 0.25f, 0.15f, 0.05f, 0.05f }, pas);
            }
        }

        [Fact]
        public void AnnulationZoomAvecAxesInversesPlaceLOrigineContreLaBordure()
        {
            using (GraphControl graph = new GraphControl())
            {
                GraphPanel panel = graph.GraphPanel;
                // case (1, 1) placée comme GraphConfiguration.TransformeGrilleVersCoordonnee avec l'origine en haut à droite
                NoeudRectangle individu = Individu(-40, -40, 40, 0);
                graph.Root.AjouteFils(individu);

                graph.InverseCoordonnee(true, true);

                int bordure = panel.Grille.TailleBordure;
                // With both axes inverted, the cell sits against the border in the far corner:
                // width - border - 40 by height - border - 40.
                Assert.Equal(new Point(panel.Width - bordure - 40, panel.Height - bordure - 40), panel.getGlobalPosition(individu));
            }
        }

        [Fact]
        public void CreerGraphDispositif_UnNoeudParObjetALaCouleurDeSonEtat()
        {
            ModelMetierDao.Instance.Chargement(ServicesTests.Importe("EssaiBle").Fichier);
            Dispositif dispositif = ModelMetierDao.Instance.Dispositifs.Single();
            Func<int, ObjetMetier> bloc = b => (ObjetMetier)dispositif.Fils[b];
            Func<int, int, ObjetMetier> pu = (b, p) => (ObjetMetier)bloc(b).Fils[p];
            Func<int, int, int, ObjetMetier> individu = (b, p, i) => (ObjetMetier)pu(b, p).Fils[i];
            // mort par le code état du projet (RGB {200, 0, 0}), ou par son seul drapeau
            ModelMetierServices.AffecteCodeEtatMort(individu(0, 1, 1));
            ((Individu)individu(1, 0, 0)).Mort = true;

            using (GraphControl graph = new GraphControl())
            {
                GraphControleur.Instance.Init(graph);
                GraphControleur.Instance.CreerGraphDispositif(ModelMetierDao.Instance.Dispositifs, Origine.BasGauche);

                // The private dictionary maps each business object to the node drawn for it.
                Dictionary<ObjetMetier, Noeud> noeuds = (Dictionary<ObjetMetier, Noeud>)typeof(GraphControleur)
                    .GetField("mMetierGraphDico", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GraphControleur.Instance);
                // 1 dispositif, 2 blocs, 4 PU, 12 individus, 1 ZHE
                Assert.Equal(20, noeuds.Count);
                Func<ObjetMetier, int> fond = o => noeuds[o].BackColor.ToArgb();
                Assert.Equal(Color.Green.ToArgb(), fond(bloc(1)));
                Assert.Equal(Color.LightSalmon.ToArgb(), fond(pu(0, 1)));
                Assert.Equal(Color.LightSteelBlue.ToArgb(), fond(individu(0, 0, 0)));
                // The state code's colour wins for the first dead individual, while the flag alone
                // gives Red.
                Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), fond(individu(0, 1, 1)));
                Assert.Equal(Color.Red.ToArgb(), fond(individu(1, 0, 0)));
                Assert.Equal(Color.FromArgb(150, 110, 60).ToArgb(), fond(dispositif.ZHEAvecEpaisseurs[0]));
                // l'individu 3 de la PU 2 est en case (2, 3); un mort n'a pas de numéro
                Assert.Equal(new Rectangle(80, 120, 40, 40), noeuds[individu(0, 1, 2)].CalculeBBox());
                Assert.Equal("", noeuds[individu(1, 0, 0)].Label);
            }
        }
    }
}
