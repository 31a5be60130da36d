/*
 * Builds a user control that docks a scrollable content panel above a bottom toolbar, hosts a
 * GraphPanel in that content panel, and wires four toolbar buttons to zoom actions on the panel's
 * Transformation. Each zoom step reads the current factor from Transformation.Zoom and passes a
 * new value to GraphPanel.Zoom. The reset clears the transformation and offsets the origin when
 * the Grille axes are inverted. The rectangle button is a toggle whose Pushed state drives the
 * Interacteur's zone-zoom mode; every other zoom action and the ZoneZoomTermine event set it back
 * to unpushed, keeping the button and the mode in step.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Talbezo.Adonis.Ihm.Graph.Properties;

namespace Talbezo.Adonis.Ihm.Graph
{
    /// <summary>
    /// Contrôle graphique intégrant la barre d'outils de navigation et le panel de dessin
    /// </summary>
    public class GraphControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Dispose des resources du controle
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// mContent is added to Controls before mBarreOutil, so the Fill panel takes only the space
        /// left by the 48-pixel toolbar docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.mBarreOutil = new System.Windows.Forms.Panel();
            this.mContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // barreOutil
            // 
            this.mBarreOutil.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            this.mBarreOutil.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBarreOutil.Location = new System.Drawing.Point( 0, 352 );
            this.mBarreOutil.Name = "barreOutil";
            this.mBarreOutil.Size = new System.Drawing.Size( 400, 48 );
            // 
            // content
            // 
            this.mContent.AutoScroll = true;
            this.mContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mContent.Location = new System.Drawing.Point( 0, 0 );
            this.mContent.Name = "content";
            this.mContent.Size = new System.Drawing.Size( 400, 352 );
            // 
            // GraphControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.mContent );
            this.Controls.Add( this.mBarreOutil );
            this.Name = "GraphControl";
            this.Size = new System.Drawing.Size( 400, 400 );
            this.ResumeLayout( false );
        }

        // GraphPanel contenu dans le GraphControl
        private GraphPanel mGraphPanel;
        private System.Windows.Forms.Panel mBarreOutil;
        private System.Windows.Forms.Panel mContent;

        /// <summary>
        /// Panel contenu dans ce control
        /// </summary>
        public GraphPanel GraphPanel
        {
            get
            {
                return mGraphPanel;
            }
        }

        /// <summary>
        /// Noeud racine du graph, dans lequel seront rangés les autres noeuds du graphe
        /// </summary>
        public Noeud Root
        {
            get
            {
                return mGraphPanel.Root;
            }
        }

        /// <summary>
        /// Constructeur du controle, intégration des boutons de la barre d'outil
        /// </summary>
        public GraphControl()
        {
            InitializeComponent();
            mGraphPanel = new GraphPanel();
            // Inside mContent, which has AutoScroll set, the GraphPanel is docked to fill the
            // whole area.
            mContent.Controls.Add( mGraphPanel );
            mGraphPanel.Dock = DockStyle.Fill;

            // Clearing the toolbar first means AddToolBarButton places the first button at x = 1
            // and the rest from left to right in the order they are added.
            mBarreOutil.Controls.Clear();

            // Reset zoom
            ImageButtonControl btn = AddToolBarButton( Resources.AnnulerZoom );
            btn.Click += new EventHandler( annulerzoom_Click );

            // Zoom out
            btn = AddToolBarButton( Resources.ZoomArriere );
            btn.Click += new EventHandler( unzoom_Click );

            // Zoom in
            btn = AddToolBarButton( Resources.ZoomAvant );
            btn.Click += new EventHandler( zoom_Click );

            // Zoom selection
            mZoomRectangleImg = AddToolBarButton( Resources.ZoomRectangle );
            mZoomRectangleImg.Toggle = true;
            mZoomRectangleImg.Click += new EventHandler( zoomSelection_Click );

            // When a rectangle zoom finishes in the Interacteur, the handler sets the toggle
            // button back to unpushed.
            mGraphPanel.Interacteur.ZoneZoomTermine += new EventHandler( mGraphPanel_ZoneDeZoomTermine );
            
        }

        /// <summary>
        /// Inverse les coordonnées en X et Y
        /// </summary>
        /// <param name="inverseX">True si l'axe X doit être inversé</param>
        /// <param name="inverseY">True si l'axe Y doit être inversé</param>
        public void InverseCoordonnee( bool inverseX, bool inverseY )
        {
            // The zoom is reset only when at least one flag changes, so a repeated call with the
            // same values keeps the current view.
            if( inverseX != mGraphPanel.Grille.InverseCoordonneesX || inverseY != mGraphPanel.Grille.InverseCoordonneesY )
            {
                mGraphPanel.Grille.InverseCoordonneesX = inverseX;
                mGraphPanel.Grille.InverseCoordonneesY = inverseY;
                reinitialiserZoom();
            }
        }

        /// <summary>
        /// Ajoute un bouton à la barre d'outil 
        /// </summary>
        /// <param name="bmp">image du bouton</param>
        public ImageButtonControl AddToolBarButton( Image bmp )
        {
            int x = 1;
            int iBoutton = mBarreOutil.Controls.Count;
            // Each new button starts one pixel to the right of the last control; for example, if
            // the previous button's Right is 49, the next one starts at x = 50.
            if( iBoutton > 0 )
            {
                x = mBarreOutil.Controls[iBoutton - 1].Right + 1;
            }

            // The button is as tall as the toolbar less 2 pixels and keeps the image's aspect
            // ratio; with a 48-pixel toolbar, a 32x16 image gives a ratio of 2 and a 92x46 button.
            float ratio = (float)bmp.Width / bmp.Height;
            int taille = mBarreOutil.Height - 2;
            ImageButtonControl btn = new ImageButtonControl();
            btn.Image = bmp;
            btn.Location = new Point( x, 1 );
            btn.Size = new Size( (int)( taille * ratio ), taille );
            mBarreOutil.Controls.Add( btn );
            btn.TabStop = true;
            // Tab indices start at 2 for the first button.
            btn.TabIndex = iBoutton + 2;

            return btn;
        }

        /// <summary>
        /// Bouton permettant de sélectionner la zone de zoom avec la souris
        /// </summary>
        private ImageButtonControl mZoomRectangleImg;

        private void mGraphPanel_ZoneDeZoomTermine( object sender, EventArgs e )
        {
            // Désactive le bouton zoom si actif
            mZoomRectangleImg.Pushed = false;
        }

        /// <summary>
        /// Annule le zoom pour revenir à la vue originale
        /// </summary>
        private void reinitialiserZoom()
        {
            // Désactive le bouton zoom si actif
            mZoomRectangleImg.Pushed = false;
            // Besides releasing the button, this also leaves zone-zoom mode in the Interacteur.
            mGraphPanel.Interacteur.DefinitionZoneZoomMode = false;

            mGraphPanel.Transformation.Clear();

            // gestion du changement d'origine des coordonnées
            int depX = 0;
            int depY = 0;
            // With X inverted, a 400-pixel-wide panel and a TailleBordure of 20, depX is 380, so
            // the translation is (-380, 0).
            if( mGraphPanel.Grille.InverseCoordonneesX )
            {
                depX = mGraphPanel.Width - mGraphPanel.Grille.TailleBordure;
            }
            if( mGraphPanel.Grille.InverseCoordonneesY )
            {
                depY = mGraphPanel.Height - mGraphPanel.Grille.TailleBordure;
            }
            mGraphPanel.Transformation.Translate( -depX, -depY );

            // ContentChange runs before Refresh, so the repaint uses the reset transformation.
            mGraphPanel.ContentChange();
            mGraphPanel.Refresh();
        }

        public override void Refresh()
        {
            // The base refresh is followed by an explicit refresh of the hosted GraphPanel.
            base.Refresh();
 
            mGraphPanel.Refresh();
        }

        private void annulerzoom_Click( object sender, EventArgs e )
        {
            reinitialiserZoom();
        }

        /// <summary>
        /// zoom; augmentation du facteur de zoom
        /// </summary>
        private void zoom_Click( object sender, EventArgs e )
        {
            // Désactive le bouton zoom si actif
            mZoomRectangleImg.Pushed = false;
            mGraphPanel.Interacteur.DefinitionZoneZoomMode = false;
            float facteurZoom = mGraphPanel.Transformation.Zoom;
            // The factor grows only while it is at most 4.0, so the highest value this button
            // reaches is 4.25; a larger factor leaves the view unchanged and GraphPanel.Zoom is
            // not called.
            if( facteurZoom <= 4.0 )
            {
                // Above 0.1 the step is 0.25, for example 0.2 becomes 0.45; at or below 0.1 the
                // step is 0.1, for example 0.05 becomes 0.15.
                if( facteurZoom > 0.1 )
                {
                    facteurZoom = facteurZoom + 0.25f;
                }
                else
                {
                    facteurZoom = facteurZoom + 0.1f;
                }

                mGraphPanel.Zoom( facteurZoom );
            }
        }



        /// <summary>
        /// unzoom; diminution du facteur de zoom
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void unzoom_Click( object sender, EventArgs e )
        {
            // Désactive le bouton zoom si actif
            mZoomRectangleImg.Pushed = false;
            mGraphPanel.Interacteur.DefinitionZoneZoomMode = false;
            float facteurZoom = mGraphPanel.Transformation.Zoom;
            // The step is 0.25 down to 0.25, then 0.1: 1.0 goes to 0.75, 0.5, 0.25, then to about
            // 0.15 and 0.05, where it stops.
            if( facteurZoom > 0.25 )
            {
                facteurZoom = facteurZoom - 0.25f;
            }
            else if( facteurZoom > 0.1 )
            {
                facteurZoom = facteurZoom - 0.1f;
            }

            // GraphPanel.Zoom is called even when the factor did not change.
            mGraphPanel.Zoom( facteurZoom );
        }

        /// <summary>
        /// mode d'édition de zoom
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoomSelection_Click( object sender, EventArgs e )
        {
            // The zone-zoom mode takes the toggle button's current Pushed state.
            mGraphPanel.Interacteur.DefinitionZoneZoomMode = mZoomRectangleImg.Pushed;
        }
    }
}
