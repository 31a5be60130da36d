/*
 * Turns mouse input on a GraphPanel into either panning or a rubber-band zoom. MouseDown starts a
 * Gesture at the cursor and, for a left click outside zoom mode, selects the node under it.
 * MouseMove passes the cursor to the gesture, then RafraichirGesture either translates the view by
 * the gesture's interval or just repaints. MouseUp in zoom mode zooms to the gesture's bounds,
 * leaves zoom mode and raises ZoneZoomTermine; every mouse-up clears the gesture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm.Graph
{
    public class GraphicInteracteur
    {
        public event EventHandler ZoneZoomTermine;

            private GraphPanel mPanel;
        private Gesture mGesture;
        /// <summary>
        /// When true, the next drag defines a zoom rectangle instead of panning; it is cleared
        /// after one mouse-up.
        /// </summary>
        private bool mDefinitionZoneZoomMode;

        
        public bool DefinitionZoneZoomMode
        {
            get { return mDefinitionZoneZoomMode; }
            set { mDefinitionZoneZoomMode = value; }
        }
        public Gesture ZoneSouris
        {
            get { return mGesture; }

        }
        
        internal GraphicInteracteur(GraphPanel panel)
        {
            mPanel = panel;
            panel.MouseDown += new MouseEventHandler(panel_MouseDown);
            panel.MouseUp += new MouseEventHandler(panel_MouseUp);
            panel.MouseMove += new MouseEventHandler(panel_MouseMove);
        }


        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            // A gesture exists only between mouse-down and mouse-up, so moves with no button held
            // just repaint.
            if (mGesture != null)
            {
                mGesture.Translation(e.X, e.Y);
                this.RafraichirGesture();
            }
            else
            {
                mPanel.Refresh();
            }
        }


        private void panel_MouseUp(object sender, MouseEventArgs e)
        {
            if (mGesture != null)
            {
                if (mDefinitionZoneZoomMode)
                {
                    mPanel.Transformation.ChangeZoom(mGesture.Bounds, mPanel.Width, mPanel.Height);
                    mGesture = null;
                    mPanel.ContentChange();
                    // Zoom mode is one-shot, so callers must set it again for each zoom rectangle.
                    mDefinitionZoneZoomMode = false;
                    if(ZoneZoomTermine!=null)
                        ZoneZoomTermine(this, EventArgs.Empty);

                }
                else
                {
                    this.RafraichirGesture();
                }

                mGesture = null;
            }
        }

        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            mGesture = new Gesture(e.X, e.Y);

            if(e.Button == MouseButtons.Left && !mDefinitionZoneZoomMode)
            {
                mPanel.NoeudCourant = mPanel.ChercheNoeud(e.X, e.Y);
            }
        }
        private void RafraichirGesture()
        {
            if (mGesture != null)
            {
                Point delta = mGesture.Intervale;
                // The interval is read before the gesture is reset.
                if (!mDefinitionZoneZoomMode)
                {
                    mGesture.ReInit();
                    mPanel.Transformation.Translate(delta.X, delta.Y);
                    mPanel.ContentChange();
                }
                else
                    mPanel.Refresh();
            }
        }

    }
}
