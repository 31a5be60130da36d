/*
 * Builds three tick lists of blocks, factor levels and treatments from a trial, keeping only what
 * lies on the recorded route when one exists. It then turns the ticks into selected blocks and
 * treatments for the caller. Init fills the private lists through remplirAbstractBloc, and after
 * that the trees hold the working state. Ticking a level recomputes the treatment ticks from the
 * full set of ticked levels. The Valider button reads all trees into the Selected properties
 * before closing with OK, so those properties are only meaningful after a confirmed dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.NCheminement;
using Talbezo.Adonis.ModeleMetier.NProtocole;
using Talbezo.Adonis.Ihm;
using System.Linq;

namespace Talbezo.Adonis.Statistiques
{
  public class FiltrageControl : UserControl
  {
    public FiltrageControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Compared by reference in Init, so the lists and trees are rebuilt only when a different
    /// trial is passed; calling again with the same one keeps the user's ticks.
    /// </summary>
    private Dispositif mDispositifCourant;
    private List<Bloc> mBlocs;
    private List<Modalite> mModalites;
    private List<Traitement> mTraitements;
    /// <summary>
    /// Null means no route restriction, and every plot then counts as kept.
    /// </summary>
    private CheminementCalcule mCheminCalcule;

    #region Données Sélectionnées

    /// <summary>
    /// Stays null until Valider is clicked, and is replaced by a new list on each click.
    /// </summary>
    internal IList<Bloc> SelectedBlocs { get; private set; }

    // remplie selon les choix de l'utilisateur.
    private IList<Modalite> SelectedModalite { get; set; }

    internal IList<Traitement> SelectedTraitements { get; private set; }

    #endregion

    /// <summary>
    ///   Initialise les données grâce au <paramref name="dispositif" /> passé en paramètre.
    /// </summary>
    /// <param name="dispositif">Dispositif contenant les entitées de filtrages</param>
    public void Init(Dispositif dispositif, CheminementCalcule cheminement)
    {
      // A route with no objects is treated like no route at all, so an empty route does not filter
      // out every plot.
      if (cheminement != null)
      {
        if (cheminement.Objets == null || cheminement.Objets.Count == 0)
        {
          cheminement = null;
        }
      }
      mCheminCalcule = cheminement;

      if (dispositif != mDispositifCourant)
      {
        mDispositifCourant = dispositif;
        mBlocs = new List<Bloc>();
        mModalites = new List<Modalite>();
        mTraitements = new List<Traitement>();
        // A block is kept when it, or any of its sub-blocks, has at least one kept plot or is
        // itself on the route; every sub-block is still visited, because each call also adds
        // treatments and levels.
        foreach (Bloc vBloc in dispositif.Blocs)
        {
          bool blocOk = false;
          if (vBloc.SousBlocs != null)
          {
            foreach (SousBloc SB in vBloc.SousBlocs)
            {
              if (remplirAbstractBloc(SB))
              {
                blocOk = true;
              }
            }
          }
          if (remplirAbstractBloc(vBloc))
          {
            blocOk = true;
          }
          if (blocOk)
          {
            mBlocs.Add(vBloc);
          }
        }
        mTreeBlocs.Nodes.Clear();
        foreach (Bloc st in mBlocs)
        {
          TreeNode tn = new FiltrageTreeNode(st);
          tn.Checked = true;
          mTreeBlocs.Nodes.Add(tn);
        }
        // With one block or none there is nothing to choose, so the list is greyed out.
        mTreeBlocs.Enabled = mBlocs.Count > 1;

        mTreeModalites.Nodes.Clear();
        foreach (Modalite m in mModalites)
        {
          TreeNode tn = new FiltrageTreeNode(m);
          tn.Checked = true;
          mTreeModalites.Nodes.Add(tn);
        }
        mTreeTraitement.Nodes.Clear();
        foreach (Traitement t in mTraitements)
        {
          TreeNode tn = new FiltrageTreeNode(t);
          tn.Checked = true;
          mTreeTraitement.Nodes.Add(tn);
        }
      }
    }

    /// <summary>
    /// Returns whether the block has a kept plot or is itself on the route. As a side effect, it
    /// adds each kept plot's treatment to mTraitements, and that treatment's levels to mModalites,
    /// with no duplicates. Example: the route holds one individual of an individual-plot that has
    /// treatment T with levels A and B, so T, A and B are added and the result is true.
    /// </summary>
    private bool remplirAbstractBloc(AbstractBloc aBloc)
    {
      bool addBloc = false;

      if (aBloc.ParcellesUnitaire != null)
      {
        foreach (ParcelleUnitaire vParcelle in aBloc.ParcellesUnitaire)
        {
          bool parcelleRetenue = mCheminCalcule == null;
          if (!parcelleRetenue)
          {
            // Area plots are matched on their whole block being on the route, not on the plot
            // itself.
            if (vParcelle is PUSurfacique)
            {
              // Traitement calqué sur le cheminement
              parcelleRetenue = mCheminCalcule.Objets.Contains(aBloc);
            }
            else
            {
              foreach (Individu individu in ((PUIndividuel)vParcelle).Individus)
              {
                if (mCheminCalcule.Objets.Contains(individu))
                {
                  parcelleRetenue = true;
                  break;
                }
              }
            }
          }
          if (parcelleRetenue)
          {
            // Ajout du bloc avec addblock
            addBloc = true;

            // Ajout du traitement dans la pas deja dans la liste
            Traitement t = vParcelle.Traitement;
            if (t != null && !mTraitements.Contains(t) && !mTraitements.Contains(t))
            {
              mTraitements.Add(t);

              foreach (Modalite modalite in t.Combinaisons)
              {
                if (!mModalites.Contains(modalite))
                {
                  mModalites.Add(modalite);
                }
              }
            }
          }
        }
      }

      // Even with no kept plot, a block listed on the route is still kept.
      if (!addBloc && mCheminCalcule != null)
      {
        addBloc = mCheminCalcule.Objets.Contains(aBloc);
      }

      return addBloc;
    }

    private static List<FiltrageTreeNode> ChercheNodeAvecParent(TreeView view, ObjetMetier parent)
    {
      List<FiltrageTreeNode> res = new List<FiltrageTreeNode>();
      foreach (FiltrageTreeNode tn in view.Nodes)
      {
        if (tn.ObjetMetierCourant.Parent == parent)
          res.Add(tn);
      }
      return res;
    }

    /// Selectionne ou deselectionne les traitements en fonction des modalitées selectionnées
    private void selectionneDeseselectionneTraitement()
    {
      foreach (FiltrageTreeNode tn in mTreeTraitement.Nodes)
      {
        // With no level ticked, every treatment is unticked.
        if (SelectedModalite == null || SelectedModalite.Count == 0 || tn.TraitementCourant == null)
        {
          tn.Checked = false;
        }
        else
        {
          // A treatment stays ticked only if all of its levels are ticked. Example: levels A and B
          // with only A ticked gives false. A treatment with no levels stays ticked whenever at
          // least one level is ticked.
          bool allModaliteInNodeContains = true;
          foreach (Modalite m in tn.TraitementCourant.Combinaisons)
          {
            if (!SelectedModalite.Contains(m))
            {
              allModaliteInNodeContains = false;
              break;
            }
          }
          tn.Checked = allModaliteInNodeContains;
        }
      }
    }

    private static bool oneElementExist<T>(IEnumerable<T> list1, IEnumerable<T> list2)
    {
      foreach (var local in list1)
      {
        if (list2.Contains(local))
          return true;
      }
      return false;
    }

    private bool BlocEstSelectionne(Bloc bloc)
    {
      foreach (FiltrageTreeNode tn in mTreeBlocs.Nodes)
      {
        if (tn.ObjetMetierCourant == bloc)
          return tn.Checked;
      }
      return false;
    }

    #region Events

    private void mTreeBlocs_AfterCheck(object sender, TreeViewEventArgs e)
    {
    }

    /// Evenement handler pour les modalités
    /// A chaque modification, on teste les correspondance avec l'arbre des traitements pour dé(sélectionner)
    private void mTreeModalite_AfterCheck(object sender, TreeViewEventArgs e)
    {
      // Any failure is shown in a message box rather than leaving the event handler.
      try
      {
        UpdateSelectedModalite();
        selectionneDeseselectionneTraitement();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Erreur " + ex.Message);
      }
    }

    private void mBtnValider_Click(object sender, EventArgs e)
    {
      // Rebuilt from the current ticks on every click, so the selection always matches the trees
      // at the moment of confirming.
      SelectedBlocs = new List<Bloc>();

      SelectedTraitements = new List<Traitement>();

      // remplissage des Blocs.
      foreach (FiltrageTreeNode tn in mTreeBlocs.Nodes)
      {
        if (tn.Checked)
          SelectedBlocs.Add(tn.ObjetMetierCourant as Bloc);
      }
      // remplissage des modalites.
      UpdateSelectedModalite();

      // Remplissage des traitements
      foreach (FiltrageTreeNode tn in mTreeTraitement.Nodes)
      {
        if (tn.Checked)
          SelectedTraitements.Add(tn.TraitementCourant);
      }
      FormUtil.CloseParentDialog(this, DialogResult.OK);
    }

    /// <summary>
    /// Reads the level tree into a fresh list; the treatment update depends on this running first.
    /// </summary>
    private void UpdateSelectedModalite()
    {
      SelectedModalite = new List<Modalite>();
      foreach (FiltrageTreeNode tn in mTreeModalites.Nodes)
      {
        if (tn.Checked)
          SelectedModalite.Add(tn.ModaliteCourant);
      }
    }

    private void mBtnAnnuler_Click(object sender, EventArgs e)
    {
      FormUtil.CloseParentDialog(this, DialogResult.Cancel);
    }

    private void mBtnReinitialiser_Click(object sender, EventArgs e)
    {
      // Changing ticks here raises the levels tree's AfterCheck for each level that changes, which
      // recomputes treatment ticks. Treatments are therefore ticked last, so they all end up
      // ticked whatever that recomputation gave.
      selectionneTout(mTreeBlocs);
      selectionneTout(mTreeModalites);
      selectionneTout(mTreeTraitement);
    }

    private static void selectionneTout(TreeView tree)
    {
      foreach (TreeNode tn in tree.Nodes)
      {
        tn.Checked = true;
      }
    }

    #endregion Events

    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Designer generated code

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.mTreeBlocs = new System.Windows.Forms.TreeView();
      this.mTreeModalites = new System.Windows.Forms.TreeView();
      this.label2 = new System.Windows.Forms.Label();
      this.mTreeTraitement = new System.Windows.Forms.TreeView();
      this.label3 = new System.Windows.Forms.Label();
      this.mBtnReinitialiser = new System.Windows.Forms.Button();
      this.mBtnAnnuler = new System.Windows.Forms.Button();
      this.mBtnValider = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(200, 40);
      this.label1.Text = "Blocs";
      // 
      // mTreeBlocs
      // 
      this.mTreeBlocs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mTreeBlocs.CheckBoxes = true;
      this.mTreeBlocs.Indent = 31;
      this.mTreeBlocs.Location = new System.Drawing.Point(3, 33);
      this.mTreeBlocs.Name = "mTreeBlocs";
      this.mTreeBlocs.ShowLines = false;
      this.mTreeBlocs.ShowPlusMinus = false;
      this.mTreeBlocs.ShowRootLines = false;
      this.mTreeBlocs.Size = new System.Drawing.Size(270, 87);
      this.mTreeBlocs.TabIndex = 3;
      this.mTreeBlocs.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mTreeBlocs_AfterCheck);
      // 
      // mTreeModalites
      // 
      this.mTreeModalites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mTreeModalites.CheckBoxes = true;
      this.mTreeModalites.Indent = 31;
      this.mTreeModalites.Location = new System.Drawing.Point(3, 152);
      this.mTreeModalites.Name = "mTreeModalites";
      this.mTreeModalites.ShowLines = false;
      this.mTreeModalites.ShowPlusMinus = false;
      this.mTreeModalites.ShowRootLines = false;
      this.mTreeModalites.Size = new System.Drawing.Size(428, 116);
      this.mTreeModalites.TabIndex = 5;
      this.mTreeModalites.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.mTreeModalite_AfterCheck);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(3, 124);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(200, 40);
      this.label2.Text = "Modalités";
      // 
      // mTreeTraitement
      // 
      this.mTreeTraitement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mTreeTraitement.CheckBoxes = true;
      this.mTreeTraitement.Indent = 31;
      this.mTreeTraitement.Location = new System.Drawing.Point(3, 300);
      this.mTreeTraitement.Name = "mTreeTraitement";
      this.mTreeTraitement.ShowLines = false;
      this.mTreeTraitement.ShowPlusMinus = false;
      this.mTreeTraitement.ShowRootLines = false;
      this.mTreeTraitement.Size = new System.Drawing.Size(428, 155);
      this.mTreeTraitement.TabIndex = 8;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(3, 271);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(200, 40);
      this.label3.Text = "Traitements";
      // 
      // mBtnReinitialiser
      // 
      this.mBtnReinitialiser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mBtnReinitialiser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(220)))), ((int)(((byte)(233)))));
      this.mBtnReinitialiser.Location = new System.Drawing.Point(287, 7);
      this.mBtnReinitialiser.Name = "mBtnReinitialiser";
      this.mBtnReinitialiser.Size = new System.Drawing.Size(144, 40);
      this.mBtnReinitialiser.TabIndex = 10;
      this.mBtnReinitialiser.Text = "Reinitialiser";
      this.mBtnReinitialiser.Click += new System.EventHandler(this.mBtnReinitialiser_Click);
      // 
      // mBtnAnnuler
      // 
      this.mBtnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mBtnAnnuler.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
      this.mBtnAnnuler.Location = new System.Drawing.Point(287, 100);
      this.mBtnAnnuler.Name = "mBtnAnnuler";
      this.mBtnAnnuler.Size = new System.Drawing.Size(144, 40);
      this.mBtnAnnuler.TabIndex = 11;
      this.mBtnAnnuler.Text = "Annuler";
      this.mBtnAnnuler.Click += new System.EventHandler(this.mBtnAnnuler_Click);
      // 
      // mBtnValider
      // 
      this.mBtnValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mBtnValider.BackColor = System.Drawing.Color.Lime;
      this.mBtnValider.Location = new System.Drawing.Point(287, 53);
      this.mBtnValider.Name = "mBtnValider";
      this.mBtnValider.Size = new System.Drawing.Size(144, 40);
      this.mBtnValider.TabIndex = 12;
      this.mBtnValider.Text = "Valider";
      this.mBtnValider.Click += new System.EventHandler(this.mBtnValider_Click);
      // 
      // FiltrageControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.mBtnValider);
      this.Controls.Add(this.mBtnAnnuler);
      this.Controls.Add(this.mBtnReinitialiser);
      this.Controls.Add(this.mTreeTraitement);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.mTreeModalites);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.mTreeBlocs);
      this.Controls.Add(this.label1);
      this.Name = "FiltrageControl";
      this.Size = new System.Drawing.Size(443, 458);
      this.ResumeLayout(false);

    }

    #endregion

    private Label label1;
    private TreeView mTreeBlocs;
    private TreeView mTreeModalites;
    private Label label2;
    private TreeView mTreeTraitement;
    private Label label3;
    private Button mBtnReinitialiser;
    private Button mBtnAnnuler;
    private Button mBtnValider;


    /// <summary>
    /// Each node carries exactly one object, set by whichever constructor built it, and the other
    /// two properties stay null. Blocks use ObjetMetierCourant, levels use ModaliteCourant and
    /// treatments use TraitementCourant.
    /// </summary>
    private class FiltrageTreeNode : TreeNode
    {
      internal ObjetMetier ObjetMetierCourant { get; private set; }
      internal Traitement TraitementCourant { get; private set; }
      internal Modalite ModaliteCourant { get; private set; }

      internal FiltrageTreeNode(ObjetMetier objetMetier)
          : base(GetSymbol(objetMetier))
      {
        ObjetMetierCourant = objetMetier;
      }

      internal FiltrageTreeNode(Modalite modalite)
          : base(modalite.Valeur)
      {
        ModaliteCourant = modalite;
      }

      internal FiltrageTreeNode(Traitement traitementCourant)
          : base(traitementCourant.Nom)
      {
        TraitementCourant = traitementCourant;
      }


      /// <summary>
      /// The label is the unit type's text followed directly by the number, with no separator.
      /// </summary>
      private static string GetSymbol(ObjetMetier objetMetier)
      {
        return objetMetier.TypeUnite.ToString() + objetMetier.Numero;
      }
    }
  }
}
