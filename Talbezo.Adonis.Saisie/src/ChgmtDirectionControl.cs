/*
 * Shows the previous object's coordinates, the current object's coordinates and the relative move
 * in a fixed grid of labels.
 */
using System.Windows.Forms;

namespace Talbezo.Adonis.Saisie
{
    /// <summary>
    /// Permet d'afficher le changement de direction : coordonnées de l'objet précédent, de l'objet courant et déplacement relatif.
    /// </summary>
    public partial class ChgmtDirectionControl : UserControl
    {      
        /// <summary>
        /// Each value is shown as passed, formatted in the current culture; dx and dy are not
        /// computed from the two positions.
        /// </summary>
        public ChgmtDirectionControl(int precX, int precY, int x, int y, int dx, int dy)
        {
            InitializeComponent();
            lblPrecX.Text = precX.ToString();
            lblPrecY.Text = precY.ToString();
            lblCourantX.Text = x.ToString();
            lblCourantY.Text = y.ToString();
            lblDX.Text = dx.ToString();
            lblDY.Text = dy.ToString();
        }
    }
}
