/*
 * Lets the user pick a whole-number position within one kind of trial unit, with the two image
 * buttons or by typing into the numeric box. The buttons and the Up and Down keys step the same
 * value. Enter raises ValidePosition so the owner can act on the typed position. The unit kind
 * only sets the title label.
 */
using System;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Saisie
{
    public partial class SaisieUniteParcours : UserControl
    {
        /// <summary>
        /// Raised only when Enter is pressed in the numeric box; the owner then reads the position
        /// through Valeur.
        /// </summary>
        public event EventHandler ValidePosition;
        TypeUniteParcours mTypeUniteParcours;
        
        public SaisieUniteParcours()
        {
            this.InitializeComponent();
            // Subscribed after InitializeComponent because mTxtInfo is only created there.
            mTxtInfo.KeyDown += new KeyEventHandler(mTxtInfo_KeyDown);
        }

        /// <summary>
        /// Reads and writes the numeric box directly with no copy kept, so a typed edit shows up
        /// here at once.
        /// </summary>
        public int Valeur { get { return mTxtInfo.ValeurEntiere; } set { mTxtInfo.ValeurEntiere = value; } }

        public override void Refresh()
        {
            mBtnUp.Refresh();
            mBtnDown.Refresh();
            base.Refresh();
        }

        public TypeUniteParcours TypeUniteParcours
        {
            get { return mTypeUniteParcours; }
            set
            {
                mTypeUniteParcours = value;
                mLblTitre.Text = mTypeUniteParcours.ToString();
            }
        }

        /// <summary>
        /// Enables the down button, which lowers the value.
        /// </summary>
        public bool EnablePrecedent
        {
            get { return mBtnDown.Enabled; }
            set { mBtnDown.Enabled = value; }
        }

        public bool EnableSuivant
        {
            get { return mBtnUp.Enabled; }
            set { mBtnUp.Enabled = value; }
        }

        /// <summary>
        /// Evenement appelé pour la valeur suivante.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnUp_Click(object sender, EventArgs e)
        {
            mTxtInfo.ValeurEntiere += 1;
        }

        /// <summary>
        /// Evenement appelé pour la valeur précédente.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mBtnDown_Click(object sender, EventArgs e)
        {
            // Steps down only while the value is above 1, so 1 is the floor: 3 goes to 2, 2 to 1,
            // and 1 stays 1. Stepping up has no ceiling.
            if (mTxtInfo.ValeurEntiere > 1)
            {
                mTxtInfo.ValeurEntiere -= 1;
            }
        }

        /// <summary>
        /// Gestion des touches de navigation et de validation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mTxtInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Valeur suivante.
            if (e.KeyCode == Keys.Up)
            {
                mBtnUp_Click(mBtnUp, EventArgs.Empty);
                // Marking the key handled keeps the box from acting on the arrow itself.
                e.Handled = true;
            }
            // Valeur précédente.
            else if (e.KeyCode == Keys.Down)
            {
                mBtnDown_Click(mBtnDown, EventArgs.Empty);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // On informe que la valeur est tapée.
                if (ValidePosition != null)
                {
                    ValidePosition(this, EventArgs.Empty);
                }
                // Set even when nobody subscribes, so Enter is never passed on to the box.
                e.Handled = true;
            }
        }

    }
}
