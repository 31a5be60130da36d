/*
 * A text box for numbers. Typing lets through digits, control keys, '-' and '#' (a state code is
 * typed as #n), and the decimal separator when NombreReel is set. ValeurEntiere reads the text as
 * a whole number, 0 when the text is empty or not a number, and refuses a value outside the limits
 * given by Limite, so that a caller can compare what it set with what it reads back.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm
{
    /// <summary>
    /// Zone de saisie numérique
    /// </summary>
    public class NumeriqueTextBox : TextBox
    {
        private int mMin = int.MinValue;
        private int mMax = int.MaxValue;

        /// <summary>
        /// Autorise le séparateur décimal
        /// </summary>
        public bool NombreReel { get; set; }

        /// <summary>
        /// Valeur entière du texte, 0 si le texte n'est pas un entier; une valeur hors limites
        /// n'est pas prise
        /// </summary>
        public int ValeurEntiere
        {
            get
            {
                int valeur;
                if (int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out valeur))
                {
                    return valeur;
                }
                return 0;
            }
            set
            {
                if (value >= mMin && value <= mMax)
                {
                    Text = value.ToString(CultureInfo.CurrentCulture);
                }
            }
        }

        /// <summary>
        /// Fixe la valeur minimale
        /// </summary>
        public void Limite(int min)
        {
            Limite(min, int.MaxValue);
        }

        /// <summary>
        /// Fixe les valeurs minimale et maximale
        /// </summary>
        public void Limite(int min, int max)
        {
            mMin = min;
            mMax = max;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '-' || e.KeyChar == '#')
            {
                return;
            }
            // Les autres caractères sont refusés, sauf le séparateur décimal d'un nombre réel
            e.Handled = !(NombreReel && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(e.KeyChar) >= 0);
        }
    }
}
