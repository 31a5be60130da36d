/*
 * Combines a text box and a combo box into a field that completes typed text from a sorted word
 * list. Every key press in the text box is handled by hand. The text up to the caret, plus the
 * typed key or minus one character for backspace, is matched as a case-insensitive prefix against
 * the list. The first match fills the box, and the caret stays after the typed part. Picking an
 * item in the combo copies it into the text box, and Enter on a word that is not in the list
 * offers to add it.
 */
using System;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm
{
    public partial class AutoCompleteTextBox : UserControl
    {
        public AutoCompleteTextBox()
        {
            InitializeComponent();
            this.innerComboBox.SelectedValueChanged += new System.EventHandler(this.innerComboBox_SelectedValueChanged);
            this.innerTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.innerTextBox_KeyPress);
            this.innerTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.innerTextBox_KeyDown);
        }
        /// <summary>
        /// SetItems or ClearItems must run before typing or before AddItems, because both read this
        /// array's length.
        /// </summary>
        private string[] comboBoxItems;

        public void SetItems(string[] items)
        {
            this.comboBoxItems = items;
            // Sorts the caller's array in place, so the first prefix match found later is the
            // alphabetically first one.
            System.Array.Sort<string>(this.comboBoxItems);
            this.innerComboBox.Items.Clear();
            for (int i = 0; i < this.comboBoxItems.Length; i++)
            {
                this.innerComboBox.Items.Add(this.comboBoxItems[i]);
            }
        }

        public void AddItems(string newItem)
        {
            // Grows the list by one and re-sorts it through SetItems, which rebuilds the combo
            // items. Duplicates are not checked.
            string[] items = new string[this.comboBoxItems.Length + 1];
            System.Array.Copy(this.comboBoxItems, items, this.comboBoxItems.Length);
            items[this.comboBoxItems.Length] = newItem;
            this.SetItems(items);
        }

        public void ClearItems()
        {
            this.comboBoxItems = new string[] { };
            this.innerComboBox.Items.Clear();
        }

        public string[] GetItems()
        {
            // Returns the internal array itself, not a copy.
            return comboBoxItems;
        }

        public void setText(string text)
        {
            this.innerTextBox.Text = text;
        }

        public string getText()
        {
            return this.innerTextBox.Text;
        }

        public void setMaxLenght(int i)
        {
            this.innerTextBox.MaxLength = i;
        }

        private void innerComboBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            this.innerTextBox.Text = this.innerComboBox.Text;
        }

        private void innerTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Forwards Enter to this control's own KeyDown, so handlers attached to the user
            // control see it.
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = false;
                this.OnKeyDown(e);
            }
        }

        private void innerTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string tempoItem = null;
            // Every key is marked handled, so the text box never inserts characters itself; the
            // text is rebuilt below.
            e.Handled = true;
            int tempoPosition;
            string tempoString;
            tempoPosition = this.innerTextBox.SelectionStart;
            // Any text from the caret onward, including a completed suffix, is dropped. With 'app'
            // typed and 'apple' shown, the caret sits at 3, so the prefix is 'app'.
            tempoString = this.innerTextBox.Text.Substring(0, tempoPosition);
            if (e.KeyChar.Equals((char)8))
            {
                if (tempoPosition > 0)
                {
                    // Backspace removes the character before the caret from the prefix.
                    tempoPosition--;
                    tempoString = this.innerTextBox.Text.Substring(0, tempoPosition);
                }
            }
            else if (e.KeyChar.Equals((char)13))
            {
                // Every Enter path lets the key through. A non-empty word is first checked for an
                // exact, case-sensitive match in the list.
                if (this.innerTextBox.Text.Length == 0)
                {
                    e.Handled = false;
                }
                else
                {
                    bool present = false;
                    for (int i = 0; i < this.comboBoxItems.Length; i++)
                    {
                        if (this.comboBoxItems[i].Equals(this.innerTextBox.Text))
                        {
                            present = true;
                        }
                    }
                    if (present)
                    {
                        e.Handled = false;
                    }
                    else if (MessageBox.Show("Ce terme n'est pas présent dans la liste, souhaitez vous l'ajouter?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Answering Yes adds the word, which re-sorts the list.
                        AddItems(this.innerTextBox.Text);
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                return;
            }
            else if (char.IsControl(e.KeyChar))
            {
                // Other control keys and shortcuts are left to the text box.
                e.Handled = false;
                return;
            }
            else if (!e.KeyChar.Equals('.'))
            {
                // Any other key except '.' is appended at the caret. A '.' leaves the prefix
                // unchanged, so it never appears in the text.
                if (tempoString.Length >= this.innerTextBox.MaxLength)
                {
                    return;
                }
                tempoString = tempoString + e.KeyChar;
                tempoPosition++;
            }
            for (int i = 0; i < this.comboBoxItems.Length; i++)
            {
                // The length test stops an empty prefix from matching every item.
                if (this.comboBoxItems[i].StartsWith(tempoString, System.StringComparison.CurrentCultureIgnoreCase) && tempoString.Length > 0)
                {
                    tempoItem = this.comboBoxItems[i];
                    break;
                }
            }
            if (tempoItem == null)
            {
                // With no match, the box holds just the prefix, with the caret at its end: 'xy'
                // stays 'xy'.
                this.innerTextBox.Text = tempoString;
                this.innerTextBox.SelectionStart = tempoString.Length;
                this.innerTextBox.SelectionLength = 0;
            }
            else
            {
                // With a match, the full item is shown and the caret sits after the typed part:
                // 'ap' with 'apple' shows 'apple' with the caret at 2. Selecting the item in the
                // combo also fires SelectedValueChanged, which writes the same item back into the
                // box.
                this.innerTextBox.Text = tempoItem;
                this.innerTextBox.SelectionStart = tempoPosition;
                this.innerComboBox.SelectedItem = tempoItem;
            }
        }
    }
}
