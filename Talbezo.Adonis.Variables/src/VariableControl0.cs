/*
 * Shows the entry's variables as a tree, each generating variable holding the variables it
 * generates, and gives back the chosen variable. With check boxes (activation), each node is
 * ticked when its variable is active, and VariablesCochees gives back the ticked variables.
 * RemplirBranche fills any tree and its node-to-variable dictionary the same way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;

namespace Talbezo.Adonis.Variables
{
    public class VariableControl0 : UserControl
    {
        /// <summary>
        /// Relie chaque noeud de l'arbre à sa variable.
        /// </summary>
        private Dictionary<TreeNode, Variable> mItems = new Dictionary<TreeNode, Variable>();

        public VariableControl0(bool activation)
        {
            InitializeComponent();
            this.mTreeView.CheckBoxes = activation;
        }

        /// <summary>
        /// Le getter rend toutes les variables de l'arbre, variables générées comprises.
        /// </summary>
        public IList<Variable> Variables
        {
            get { return new List<Variable>(this.mItems.Values); }
            set
            {
                this.mItems.Clear();
                this.mTreeView.Nodes.Clear();
                RemplirBranche(this.mItems, this.mTreeView.Nodes, value);
                this.mTreeView.ExpandAll();
            }
        }

        /// <summary>
        /// Ajoute un noeud par variable, coché si la variable est active, et sous chaque variable
        /// génératrice les variables qu'elle génère.
        /// </summary>
        public static void RemplirBranche(Dictionary<TreeNode, Variable> items, TreeNodeCollection noeuds, IList<Variable> variables)
        {
            foreach (Variable variable in variables)
            {
                TreeNode noeud = new TreeNode(VariablesUtils.Symbol(variable));
                noeud.Checked = variable.Active;
                items.Add(noeud, variable);
                noeuds.Add(noeud);
                VariableGeneratrice vg = variable as VariableGeneratrice;
                if (vg != null)
                {
                    RemplirBranche(items, noeud.Nodes, vg.VariablesGenerees);
                }
            }
        }

        public Variable VariableSelected
        {
            get
            {
                if (this.mTreeView.SelectedNode == null)
                {
                    return null;
                }
                return this.mItems[this.mTreeView.SelectedNode];
            }
        }

        public IEnumerable<Variable> VariablesCochees
        {
            get
            {
                List<Variable> cochees = new List<Variable>();
                foreach (KeyValuePair<TreeNode, Variable> item in this.mItems)
                {
                    if (item.Key.Checked)
                    {
                        cochees.Add(item.Value);
                    }
                }
                return cochees;
            }
        }

        public void SouligneVariable()
        {
            this.mTreeView.Focus();
            this.mTreeView.BackColor = Color.Red;
        }

        public void DesouligneTout()
        {
            this.mTreeView.BackColor = Color.White;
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
        private System.Windows.Forms.TreeView mTreeView;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.mTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(468, 42);
            this.label1.Text = "Variable :";
            // 
            // mTreeView
            // 
            this.mTreeView.BackColor = System.Drawing.Color.White;
            this.mTreeView.HideSelection = false;
            this.mTreeView.Location = new System.Drawing.Point(3, 54);
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.Size = new System.Drawing.Size(468, 408);
            this.mTreeView.TabIndex = 1;
            // 
            // VariableControl0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mTreeView);
            this.Controls.Add(this.label1);
            this.Name = "VariableControl0";
            this.Size = new System.Drawing.Size(474, 485);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
