/*
 * Edits a traversal unit type chosen from a list and a repetition count typed as text, with
 * helpers to flag the count field, reset colours and lock either input. The constructor fills the
 * list according to surface mode and selects the default.
 */
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NPlateforme;

namespace Talbezo.Adonis.Variables
{
    public partial class VariableControl3 : UserControl
    {
        /// <summary>
        /// Returned by UniteDEParcours when the list has no selection.
        /// </summary>
        private TypeUniteParcours mDefaultType = TypeUniteParcours.Individu;

        internal TypeUniteParcours UniteDEParcours
        {
            get
            {
                if (this.listBox1.SelectedItem == null)
                {
                    return mDefaultType;
                }
                return (TypeUniteParcours)this.listBox1.SelectedItem;
            }
            set
            {                
                this.listBox1.SelectedItem = value;
            }
        }

        /// <summary>
        /// Raw text, not validated here.
        /// </summary>
        internal string NBRepetitions
        {
            get
            {
                return this.textBox1.Text;
            }
            set
            {
                this.textBox1.Text = value;
            }
        }

        public VariableControl3(bool modePuSurfacique)
            : base()
        {
            InitializeComponent();

            // In surface mode Individu is not offered and Parcelle is the default; otherwise
            // Individu is listed first and becomes the default.
            mDefaultType = TypeUniteParcours.Parcelle;

            if (!modePuSurfacique)
            {
                mDefaultType = TypeUniteParcours.Individu;
                this.listBox1.Items.Add(TypeUniteParcours.Individu);
            }
            this.listBox1.Items.Add(TypeUniteParcours.Parcelle);
            this.listBox1.Items.Add(TypeUniteParcours.Bloc);
            this.listBox1.Items.Add(TypeUniteParcours.SousBloc);
            this.listBox1.Items.Add(TypeUniteParcours.Dispositif);
            this.listBox1.Items.Add(TypeUniteParcours.SousBloc);
            this.listBox1.SelectedItem = mDefaultType;
            this.textBox1.Text = "1";
        }

        internal void SouligneNBRepetitions()
        {
            this.textBox1.Focus();
            // Focus plus red background mark the count as invalid; DesouligneTout restores white.
            this.textBox1.BackColor = System.Drawing.Color.Red;
        }

        internal void DesouligneTout()
        {
            this.listBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BackColor = System.Drawing.Color.White;
        }

        internal void VerrouilleTypeUP()
        {
            this.listBox1.Enabled = false;
        }

        internal void VerrouilleNBRepetitions(bool verouille)
        {
            // true disables the field.
            this.textBox1.Enabled = !verouille;
        }        
    }
}
