/*
 * Lets the user choose keywords for a parent metadata control. It shows three fixed check boxes,
 * one more box per parent keyword not among them, and a text box for a new keyword. All the
 * parent's keywords start ticked. Valider writes the ticked labels, plus the typed keyword, back
 * to the parent's MotsCles, while Annuler closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Saisie
{
    public partial class MetadonneeControl1Cle : UserControl
    {
        MetadonneeControl1 controlParent;

        /// <summary>
        /// Keyed by the box label, which is also the keyword written back; a parent keyword equal
        /// to a fixed label reuses that box.
        /// </summary>
        private Dictionary<String, CheckBox> checkboxes = new Dictionary<string, CheckBox>();

        public MetadonneeControl1Cle(MetadonneeControl1 parent)
        {
            InitializeComponent();

            controlParent = parent;
            checkboxes.Add(checkBox1.Text, checkBox1);
            checkboxes.Add(checkBox2.Text, checkBox2);
            checkboxes.Add(checkBox3.Text, checkBox3);

            foreach (string mc in parent.MotsCles)
            {
                if (!checkboxes.ContainsKey(mc))
                {
                    CheckBox b = new CheckBox();
                    // Each box goes 35 pixels below the last: the first extra keyword lands at y =
                    // 3 + 3 × 35 = 108 and is named checkBox4.
                    b.Location = new System.Drawing.Point(3, 3 + checkboxes.Count * 35);
                    b.Name = "checkBox" + (checkboxes.Count + 1);
                    b.Size = new System.Drawing.Size(280, 29);
                    b.Text = mc;
                    panel1.Controls.Add(b);
                    checkboxes.Add(mc, b);
                }
                checkboxes[mc].Checked = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            List<String> l = new List<string>();
            // The keywords come back in the dictionary's enumeration order.
            foreach (String cle in checkboxes.Keys)
            {
                if (checkboxes[cle].Checked)
                {
                    l.Add(cle);
                }
            }
            // Typed text is added only when it is non-empty and not already among the ticked
            // keywords, with a case-sensitive comparison.
            if (textBox1.Text.Length != 0 && !l.Contains(textBox1.Text))
            {
                l.Add(textBox1.Text);
            }

            controlParent.MotsCles = l;

            FormUtil.CloseParentDialog(this, DialogResult.Cancel);
        }



        private void button2_Click(object sender, EventArgs e)
        {
            FormUtil.CloseParentDialog(this, DialogResult.Cancel);
        }
    }
}
