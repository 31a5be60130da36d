/*
 * Draws the button by composing background, image and border into an offscreen bitmap on each
 * paint and copying it to the screen in one step. The pushed state is shared: mouse handlers and
 * the Toggle and Pushed properties change it, and painting reads it to choose the background, the
 * image, the dimming level and the border. A mouse click, or an Enter or newline key press routed
 * through OnClick, raises DeclencheAction after the base click handling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using Talbezo.Adonis.Ihm.PlatformApi;


namespace Talbezo.Adonis.Ihm
{
    public class ImageButtonControl : Control
    {
        #region déclencheAction

        /// <summary>
        /// Raised from OnClick, so both mouse clicks and Enter key presses reach subscribers;
        /// having no subscriber is allowed because OnClick checks for null first.
        /// </summary>
        public event EventHandler DeclencheAction;

        #endregion

        private Image mImage;
        public Image Image
        {
            get
            {
                return mImage;
            }
            set
            {
                mImage = value;
                Invalidate();
            }
        }

        private Image mImagePushed;
        public Image ImagePushed
        {
            get
            {
                return mImagePushed;
            }
            set
            {
                mImagePushed = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true, the normal image is drawn through the dimmed path at alpha 80 even while
        /// enabled; the pushed image is never dimmed this way.
        /// </summary>
        public bool ForceDisableWhenNotPushed { get; set;}

        /// <summary>
        /// When true, the image is stretched from (0,0) over the whole control instead of being
        /// centred at its natural size.
        /// </summary>
        public bool Zoom { get; set; }

        private bool mPushed;
        /// <summary>
        /// The setter repaints even when the value does not change.
        /// </summary>
        public bool Pushed
        {
            get
            {
                return mPushed;
            }
            set
            {
                if (mPushed != value)
                {
                    mPushed = value;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Created on the first paint at the client size of that moment, then reused for every
        /// later paint until the client size changes, when it is recreated at the new size.
        /// </summary>
        private Bitmap mBmpOffscreen;

        public ImageButtonControl()
        {
            mPushed = false;
            Size = new Size(21,21);
            TabStop = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (mBmpOffscreen == null || mBmpOffscreen.Width != ClientSize.Width || mBmpOffscreen.Height != ClientSize.Height)
            {
                if (mBmpOffscreen != null)
                {
                    mBmpOffscreen.Dispose();
                }
                mBmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }

            Graphics gxOff = Graphics.FromImage(mBmpOffscreen);

            Brush backBrush;
            // A highlight background marks the pushed state only when there is no separate pushed
            // image to show it.
            if (mPushed && mImagePushed == null ) 
            {
                backBrush = new SolidBrush(SystemColors.Highlight);
            }
            else
            {
                backBrush = new SolidBrush(Parent.BackColor);
            }

            gxOff.FillRectangle(backBrush, ClientRectangle);
            backBrush.Dispose();


            if (mImagePushed != null && mPushed)
            {
                DrawImageButton(gxOff, mImagePushed, false);
            }
            else
            {
                DrawImageButton(gxOff, mImage, ForceDisableWhenNotPushed);
            }

            // The border shows the pushed state (ActiveBorder) when no pushed image exists, or
            // shows focus (blue). The rectangle is shrunk by 2 so the 2-pixel pen stays inside: a
            // 21x21 control gets a 19x19 rectangle at (0,0).
            if ((mPushed && mImagePushed == null) || Focused )
            {
                Rectangle rect = ClientRectangle; rect.Width -= 2; rect.Height -= 2;
                Color col = Color.Blue;
                if(mPushed)
                {
                    col = SystemColors.ActiveBorder;
                }

                using (Pen p = new Pen(col, 2))
                {
                    gxOff.DrawRectangle(p, rect);
                }
            }

            e.Graphics.DrawImage(mBmpOffscreen, 0, 0);
            gxOff.Dispose();

            base.OnPaint(e);
        }

        private void DrawImageButton(Graphics gxOff, Image image, bool forceDisableLook)
        {
            if (image != null)
            {
                // Centres the image with integer division, for example a 21-pixel control and a
                // 16-pixel image give x = 2; an image larger than the control gives a negative
                // offset.
                int x = (Width - image.Width) / 2;
                int y = (Height - image.Height) / 2;
                int width = image.Width;
                int height = image.Height;
                if (Zoom)
                {
                    x = 0;
                    y = 0;
                    width = Width;
                    height = Height;
                }
                Rectangle rc = new Rectangle(x, y, width, height);

                //create some image attributes
                ImageAttributes attributes = new ImageAttributes();

                //set the color key attribute using the image background color

                Color toTransparent = BackgroundImageColor(image);
                // The image's top-left pixel colour becomes transparent, but only in the plain
                // DrawImage branch below.
                attributes.SetColorKey(toTransparent, toTransparent);

                Bitmap bmp = image as Bitmap;


                // Dimming works only for Bitmap images: disabled or forced-disabled draws at alpha
                // 80, pushed without a pushed image at 125; any other Image type always takes the
                // plain path.
                if (((Enabled == false) || forceDisableLook) && (bmp != null))
                {
                    AlphaBlend.DrawAlpha(gxOff, bmp, 80, rc);
                }

                else if ((mPushed) && (bmp != null) && mImagePushed == null)
                {
                    AlphaBlend.DrawAlpha(gxOff, bmp, 125, rc);
                }

                else
                {

                    gxOff.DrawImage(image,
                    rc,  // destination rectangle 
                    0, 0,        // upper-left corner of source rectangle 
                    image.Width,       // width of source rectangle
                    image.Height,      // height of source rectangle
                    GraphicsUnit.Pixel, attributes);
                }

                attributes.Dispose();
            }
        }


        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            String keyChar = e.KeyChar.ToString();

            // The Enter key arrives as a carriage return; either CR or LF is treated as a click.
            if (keyChar.Equals("\r") || keyChar.Equals("\n"))
            {
                this.OnClick(EventArgs.Empty);
            }

        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (DeclencheAction != null)
            {
                DeclencheAction(this, EventArgs.Empty);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Skips focus handling and repainting once the control has been disposed.
            if (!IsDisposed)
            {
                base.OnGotFocus(e);
                Invalidate();
            }
        }

        /// <summary>
        /// Left empty because OnPaint fills the whole client area itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A normal button is pushed only while the mouse is down; a toggle flips on each press
            // and ignores mouse-up.
            if (!mToggle)
            {
                mPushed = true;
            }
            else
                mPushed = !mPushed;

            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!mToggle)
            {
                mPushed = false;
                Invalidate();
            }
        }

        private static Color BackgroundImageColor(Image image)
        {
            using (Bitmap bmp = new Bitmap(image))
            {
                // The top-left pixel is taken as the image's background colour.
                return bmp.GetPixel(0, 0);
            }
        }

        private bool mToggle;

        public bool Toggle 
        {
            get
            {
                return mToggle;
            }
            set
            {
                if (mToggle != value)
                {
                    mToggle = value;
                    if ((!mToggle) && (Pushed))
                    {
                        // Turning Toggle off while pushed releases the button through the Pushed
                        // setter, so it also repaints.
                        Pushed = false;
                    }
                }
            }
        }
    }
}
