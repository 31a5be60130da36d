/*
 * Builds a modal text prompt with a message label above a text box, hosted in a NonFullScreenForm
 * whose OK button is shown. Escape or Enter typed in the box closes the dialog with Cancel or OK.
 * Only an OK result returns the text.
 */
using System;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm
{
    public partial class TextInputControl : UserControl
    {
        public TextInputControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// le control text input MESSAGE
        /// </summary>
        public static string OpenInputBox(string title, string message, string defaultValue)
        {
            string result = null;
            TextInputControl control = new TextInputControl();
            control.mLabel.Text = message;
            if (defaultValue != null)
            {
                control.mTxtBox.Text = defaultValue;
                // Puts the caret after the default text so that typing continues from its end.
                control.mTxtBox.SelectionStart = defaultValue.Length;
            }
            NonFullScreenForm form = new NonFullScreenForm(title, control, false);
            form.OkButtonVisible = true;
            control.mTxtBox.KeyPress +=
            delegate(object send, KeyPressEventArgs args)
            {
                if (args.KeyChar == (char)27)
                {
                    FormUtil.CloseDialog(form, DialogResult.Cancel);
                }
                else if (args.KeyChar == (char)13)
                {
                    FormUtil.CloseDialog(form, DialogResult.OK);
                }
            };

            DialogResult ret = form.ShowDialog();


            if (ret == DialogResult.OK)
            {
               // Only newline characters are trimmed. Any other result, such as Cancel after
               // Escape, leaves the result null.
               result = control.mTxtBox.Text.Trim(new char[] { '\n' });
            }
            form.Dispose();
            control.Dispose();
            return result;
        }


    }
}
