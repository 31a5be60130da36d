/*
 * Pairs a combo box of variables with a list of the tests of the chosen variable. Setting
 * Variables flattens the tree: each generating variable is followed by the variables it generates,
 * indented one space per level and tagged. Each display string maps back to its Variable in
 * mDicoVariables. Choosing an entry refills the test list and the tests dictionary by test name,
 * and the two Selected properties read back through these dictionaries. SouligneVariable and
 * SouligneTests mark a field in red until DesouligneTout resets both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

namespace Talbezo.Adonis.Variables
{
    public class TestVariableControl0 : UserControl
    {

        /// <summary>
        /// Keys are the exact combo strings, indentation and suffix included, so the combo items
        /// and this dictionary must always be filled together.
        /// </summary>
        private Dictionary<String, Variable> mDicoVariables = new Dictionary<string, Variable>();
        /// <summary>
        /// Keyed by test name and rebuilt each time the chosen variable changes.
        /// </summary>
        private Dictionary<String, Test> tests = new Dictionary<string, Test>();

        public TestVariableControl0()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter returns every entry, generated ones included, in a new list. It does not
        /// return the top-level sequence that was passed to the setter.
        /// </summary>
        public IEnumerable<Variable> Variables
        {
            set
            {
                this.mDicoVariables.Clear();
                this.mComboBoxVariable.Items.Clear();
                this.remplirCombo(value, 0);
            }

            get
            {
                return new List<Variable>(this.mDicoVariables.Values);
            }
        }

        /// <summary>
        /// Public and static so another dictionary and combo pair can be filled the same way.
        /// Example: generating variable A at level 0 with generated B gives "A (G)" then " B (g)".
        /// If B also generates, it becomes " B (Gg)".
        /// </summary>
        public static void RemplirCombo(IEnumerable<Variable> variables, int niveau, Dictionary<String, Variable> dicoVariables, ComboBox combo)
        {
            foreach (Variable variable in variables)
            {
                // PadLeft on an empty string gives exactly niveau spaces, which is the indentation
                // for the depth.
                string cle = String.Empty.PadLeft(niveau) + variable.Nom;
                string etat = "";
                VariableGeneratrice vg = variable as VariableGeneratrice;
                if (vg != null)
                {
                    etat = "G";
                }
                if (niveau > 0)
                {
                    etat += "g";
                }
                if (!String.IsNullOrEmpty(etat))
                {
                    etat = " (" + etat + ")";
                }
                cle += etat;
                // Dictionary.Add throws ArgumentException when two variables produce the same
                // string, which stops the fill partway through.
                dicoVariables.Add(cle, variable);
                combo.Items.Add(cle);
                if (vg != null)
                {
                    // The recursion is depth-first, so generated variables are listed right after
                    // their generator and before its next sibling.
                    RemplirCombo(vg.VariablesGenerees, niveau + 1, dicoVariables, combo);
                }

            }
        }

        private void remplirCombo(IEnumerable<Variable> variables, int niveau)
        {
            RemplirCombo(variables, niveau, this.mDicoVariables, this.mComboBoxVariable);

        }

        public Variable VariableSelected
        {
            get
            {
                if (this.mComboBoxVariable.SelectedItem == null)
                {
                    return null;
                }
                return this.mDicoVariables[(string)this.mComboBoxVariable.SelectedItem];
            }
            // Matches by the plain Nom, so only entries whose display string equals the name can
            // be chosen: top-level variables that generate nothing. The value must not be null.
            set
            {
                this.mComboBoxVariable.SelectedItem = value.Nom;
            }
        }

        public Test TestSelected
        {
            get
            {
                if (this.mListBoxTests.SelectedItem == null)
                {
                    return null;
                }
                return this.tests[(string)this.mListBoxTests.SelectedItem];
            }
            set
            {
                // Test entries are plain names, so any test of the current variable can be chosen
                // this way.
                this.mListBoxTests.SelectedItem = value.Nom;
            }
        }

        /// <summary>
        /// Replaces the previous variable's tests with the tests of the newly chosen variable. A
        /// duplicate test name makes Add throw.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Variable variable = this.mDicoVariables[(string)this.mComboBoxVariable.SelectedItem];

            this.tests.Clear();
            this.mListBoxTests.Items.Clear();
            foreach (Test test in variable.Tests)
            {
                this.tests.Add(test.Nom, test);
                this.mListBoxTests.Items.Add(test.Nom);
            }
        }

        /// <summary>
        /// Focus and a red background draw the user to the combo. The red stays until
        /// DesouligneTout is called.
        /// </summary>
        public void SouligneVariable()
        {
            this.mComboBoxVariable.Focus();
            this.mComboBoxVariable.BackColor = Color.Red;
        }

        public void SouligneTests()
        {
            this.mListBoxTests.Focus();
            this.mListBoxTests.BackColor = Color.Red;
        }

        /// <summary>
        /// Resets both fields to white, the same colour the designer gives them.
        /// </summary>
        public void DesouligneTout()
        {
            this.mComboBoxVariable.BackColor = Color.White;
            this.mListBoxTests.BackColor = Color.White;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox mListBoxTests;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox mComboBoxVariable;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.mListBoxTests = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mComboBoxVariable = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.label1.Location = new System.Drawing.Point(3, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(468, 42);
            this.label1.Text = "Tests associés :";
            // 
            // mListBoxTests
            // 
            this.mListBoxTests.BackColor = System.Drawing.Color.White;
            this.mListBoxTests.Location = new System.Drawing.Point(3, 170);
            this.mListBoxTests.Name = "mListBoxTests";
            this.mListBoxTests.Size = new System.Drawing.Size(468, 292);
            this.mListBoxTests.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(468, 42);
            this.label2.Text = "Variable :";
            // 
            // mComboBoxVariable
            // 
            this.mComboBoxVariable.BackColor = System.Drawing.Color.White;
            this.mComboBoxVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxVariable.Location = new System.Drawing.Point(3, 54);
            this.mComboBoxVariable.Name = "mComboBoxVariable";
            this.mComboBoxVariable.Size = new System.Drawing.Size(468, 41);
            this.mComboBoxVariable.TabIndex = 5;
            this.mComboBoxVariable.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // TestVariableControl0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mComboBoxVariable);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mListBoxTests);
            this.Controls.Add(this.label1);
            this.Name = "TestVariableControl0";
            this.Size = new System.Drawing.Size(474, 485);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
