/*
 * Shows the project's variables as a tree and, when the user selects a node, opens a modal dialog
 * with that variable's details. The constructor fills the tree and mItems together, and the
 * AfterSelect handler uses mItems to map the selected node back to its Variable before copying its
 * fields, as display strings, into a VariableControl5.
 */
namespace Talbezo.Adonis.Visualisation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
    using Talbezo.Adonis.Variables;

    public class SituatVariablesControl : UserControl
    {
        private const String NatureGeneratrice = "Génératrice";
        private const String NatureGeneree = "Générée";
        private const String NatureIndependante = "Indépendante";

        private IContainer components;
        private TreeView mTreeView;

        /// <summary>
        /// Links each tree node to its variable; a node missing here makes the selection handler
        /// throw KeyNotFoundException, and a null entry makes selection do nothing.
        /// </summary>
        private Dictionary<TreeNode, Variable> mItems = new Dictionary<TreeNode, Variable>();

        public SituatVariablesControl(IList<Variable> variables)
        {
            InitializeComponent();

            VariableControl0.RemplirBranche(mItems, mTreeView.Nodes, variables);

        }

        private void mTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.IsSelected)
            {
                // Selections made in code are ignored, so setting the selection programmatically
                // never opens the dialog.
                if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
                {
                    Variable variable = mItems[e.Node];
                    if (variable == null)
                        return;

                    VariableGeneratrice generatrice = variable as VariableGeneratrice;

                    Variables.VariableControl5 variablecontrol = new Variables.VariableControl5()
                    {
                        Nom = variable.Nom,
                        NomCourt = variable.NomCourt,
                        TypeVar = variable.TypeVariable.ToString(),
                        Unite = variable.Unite,
                        UniteDeParcours = variable.UniteParcoursType.ToString(),
                        NBRepetitions = variable.NbRepetitionSaisies.ToString(CultureInfo.CurrentCulture),
                        SaisieObligatoire = variable.SaisieObligatoire ? "vrai" : "faux",
                        Commentaire = variable.Commentaire
                    };
                    // Only Boolean variables get a default value shown, as vrai or faux.
                    if (variable.TypeVariable == TypeVariable.Booleen)
                                variablecontrol.ValeurDefaut = variable.ValeurDefaut ? "vrai" : "faux";

                    if (variable.MotsCles != null)
                    {
                        // Keywords ["a", "b"] build ",a,b", and the leading comma is then cut to
                        // give "a,b".
                        foreach (String mot in variable.MotsCles)
                            variablecontrol.MotsCles = variablecontrol.MotsCles + "," + mot;

                        if (variablecontrol.MotsCles.Length > 0)
                            variablecontrol.MotsCles = variablecontrol.MotsCles.Substring(1);
                    }    

                    // Nature starts with the Génératrice label for a generating variable, gets the
                    // Générée labels appended when the variable has a generating variable, and
                    // falls back to Indépendante only when neither applies.
                    if (generatrice != null)
                        variablecontrol.Nature = NatureGeneratrice + " ";
                    if (variable.VariableGeneratrice != null)
                    {
                        variablecontrol.Nature += NatureGeneree + " ";
                        variablecontrol.Nature += NatureGeneree.ToLower();
                    }
                    else if (String.IsNullOrEmpty(variablecontrol.Nature))
                        variablecontrol.Nature = NatureIndependante;

                    // The dialog shows the details control with an OK button; ShowDialog blocks
                    // until it is closed.
                    Ihm.NonFullScreenForm frm = new Ihm.NonFullScreenForm("Details Variable", variablecontrol, true)
                    {
                        OkButtonVisible = true
                    };

                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // mTreeView
            // 
            this.mTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTreeView.Indent = 31;
            this.mTreeView.Location = new System.Drawing.Point(0, 0);
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.Size = new System.Drawing.Size(327, 316);
            this.mTreeView.TabIndex = 1;
            this.mTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeView_AfterSelect);
            // 
            // SituatVariablesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mTreeView);
            this.Name = "SituatVariablesControl";
            this.Size = new System.Drawing.Size(327, 316);
            this.ResumeLayout(false);

        }
    }
}
