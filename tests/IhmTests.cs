/*
 * Tests the numeric entry box and the Enter-key focus handler. A nested subclass exposes the
 * protected key handlers, so each test can feed keystrokes straight to a box without a window
 * message loop. Every form or box is created in a using block, so it is disposed when its test
 * ends.
 */
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// The numeric entry box and the Enter-to-next-field behaviour of the shared screens.
    /// </summary>
    public class IhmTests
    {
        /// <summary>
        /// Subclass used only so the tests can reach the protected OnKeyPress and OnKeyDown of the
        /// box.
        /// </summary>
        private class ZoneNumerique : NumeriqueTextBox
        {
            /// <summary>
            /// Returns the Handled flag the box left on the event: true means the box swallowed the
            /// character and it would not reach the text.
            /// </summary>
            public bool Refuse(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return e.Handled;
            }

            /// <summary>
            /// Raises KeyDown directly, the way the focus handler would see a real key.
            /// </summary>
            public void Touche(Keys touche)
            {
                OnKeyDown(new KeyEventArgs(touche));
            }
        }

        [Fact]
        public void NumeriqueTextBox_RefuseHorsLimitesEtLettres()
        {
            using (ZoneNumerique zone = new ZoneNumerique())
            {
                zone.Limite(1, 5);
                zone.ValeurEntiere = 5;
                // With the range 1 to 5, the value 6 is above the limit, so the test expects the
                // stored value to stay at 5; the value 0 below it likewise leaves the text at "5".
                zone.ValeurEntiere = 6;
                Assert.Equal(5, zone.ValeurEntiere);
                zone.ValeurEntiere = 0;
                Assert.Equal("5", zone.Text);
                // "#" is accepted as text, yet reads back as the integer 0.
                zone.Text = "#";
                Assert.Equal(0, zone.ValeurEntiere);

                Assert.False(zone.Refuse('7'));
                Assert.False(zone.Refuse('-'));
                Assert.False(zone.Refuse('#'));
                Assert.False(zone.Refuse('\b'));
                Assert.True(zone.Refuse('a'));
                // The separator is read from the current culture, so the check holds in any
                // locale; it is refused until NombreReel is set.
                string separateur = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                Assert.True(zone.Refuse(separateur[0]));
                zone.NombreReel = true;
                Assert.False(zone.Refuse(separateur[0]));
            }
        }

        [Fact]
        public void GereChangeFocusSurReturn_EntreePasseAuControleSuivant()
        {
            using (Form form = new Form())
            {
                UserControl ecran = new UserControl { Dock = DockStyle.Fill };
                // TabIndex 0 and 1 give the order in which Enter is expected to move the focus.
                ZoneNumerique premier = new ZoneNumerique { TabIndex = 0 };
                ZoneNumerique second = new ZoneNumerique { TabIndex = 1, Top = 30 };
                ecran.Controls.Add(premier);
                ecran.Controls.Add(second);
                form.Controls.Add(ecran);
                FormUtil.GereChangeFocusSurReturn(ecran);
                // The form must be shown and its messages pumped before Focus can take effect and
                // Focused can report true.
                form.Show();
                premier.Focus();
                Application.DoEvents();
                Assert.True(premier.Focused);

                premier.Touche(Keys.Return);
                // Lets any message queued by the key handling be processed before the focus is
                // checked.
                Application.DoEvents();

                Assert.True(second.Focused);
            }
        }
    }
}
