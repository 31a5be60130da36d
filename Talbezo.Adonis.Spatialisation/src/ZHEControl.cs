/*
 * Creates ZHE on a parent unit from a position typed in an XYControl and a nature chosen from a
 * list, then confirmed through the buttons. RemplirNature must be called first: it stores the
 * parent and the controller, fills the list with the sorted natures (leaving out those with
 * unknown treatment) and wires a BoutonControleur whose ValiderValeur event runs
 * Control_ValiderValeur. mNatures is kept in the same order as the displayed names, so the list's
 * selected index picks the matching nature.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Services;
using System.Globalization;

#region <== USINGS ==>

#endregion

namespace Talbezo.Adonis.Spatialisation
{
  public class ZHEControl : UserControl
  {
    private IContainer components;
    private XYControl mXyControl;
    private ListeChoixControl mListeChoixControl;
    private Panel mPanelButtons;
    /// <summary>
    /// Must stay index-aligned with the names shown in mListeChoixControl.
    /// </summary>
    private List<NatureZHE> mNatures;
    private UniteDeParcours mParent;
    private ControleurSpatialisation mControleurSpatialisation;

    /// <summary>
    /// Disposes the resources used by this control.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mXyControl = new XYControl();
      this.mListeChoixControl = new ListeChoixControl();
      this.mPanelButtons = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // mXyControl
      // 
      this.mXyControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.mXyControl.Location = new System.Drawing.Point(3, 3);
      this.mXyControl.Name = "mXyControl";
      this.mXyControl.Size = new System.Drawing.Size(474, 90);
      this.mXyControl.TabIndex = 0;
      // 
      // mListeChoixControl
      // 
      this.mListeChoixControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.mListeChoixControl.Location = new System.Drawing.Point(3, 99);
      this.mListeChoixControl.Name = "mListeChoixControl";
      this.mListeChoixControl.Size = new System.Drawing.Size(474, 233);
      this.mListeChoixControl.TabIndex = 1;
      // 
      // mPanelButtons
      // 
      this.mPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.mPanelButtons.Location = new System.Drawing.Point(3, 337);
      this.mPanelButtons.Name = "mPanelButtons";
      this.mPanelButtons.Size = new System.Drawing.Size(474, 52);
      // 
      // ZHEControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.mPanelButtons);
      this.Controls.Add(this.mListeChoixControl);
      this.Controls.Add(this.mXyControl);
      this.Name = "ZHEControl";
      this.Size = new System.Drawing.Size(480, 392);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ZHEControl"/> class.
    /// </summary>
    public ZHEControl()
    {
      this.InitializeComponent();
      mListeChoixControl.ListeOnlySelection = true;
    }

    public void RemplirNature(ControleurSpatialisation controleurSpatialisation, UniteDeParcours parent, IEnumerable<NatureZHE> natures)
    {
      mParent = parent;
      mControleurSpatialisation = controleurSpatialisation;

      mXyControl.IncrementeToggleValue();

      List<string> noms = new List<string>();
      mNatures = new List<NatureZHE>();
      foreach (NatureZHE nzhe in natures)
      {
        // Natures with unknown treatment are not offered, so no ZHE of that kind can be created
        // here.
        if (!nzhe.IsTraitementInconnu())
        {
          noms.Add(nzhe.Nom);
          mNatures.Add(nzhe);
        }
      }

      // gestion spécifique pour le zonage, on défini dans les FillBoutons() le bouton suivant
      mXyControl.SpatialisationPositionControler = new SpatialisationPositionControler(parent);

      // Validating a position moves focus to the nature list, so entry goes position first, then
      // nature.
      this.mXyControl.ValidePosition += delegate(object source, EventArgs e)
      {
        this.mListeChoixControl.Focus();
      };

      FormUtil.DonneFocusAvecTimer(mXyControl);

      BoutonControleur boutonControleur = new BoutonControleur(mParent, mPanelButtons, true);
      boutonControleur.ValiderValeur += Control_ValiderValeur;
      boutonControleur.ControleurSpatialisation = controleurSpatialisation;
      this.mListeChoixControl.BoutonControleur = boutonControleur;

      boutonControleur.FillBoutons(new Button[0]);
      IComparer<string> comparateur = new AlphaNumComparator();
      // Both lists are sorted with the same comparator on the name, keeping index i in noms and in
      // mNatures on the same nature; sorting only one would make the index lookup pick the wrong
      // nature.
      mNatures.Sort(delegate(NatureZHE a, NatureZHE b) { return comparateur.Compare(a.Nom, b.Nom); });
      noms.Sort(comparateur);
      mListeChoixControl.Remplir("Nature ZHE", noms);
    }

    private void Control_ValiderValeur(object sender, EventArgs e)
    {
      // Both the position and the list choice must validate; the list is not checked once the
      // position fails.
      if (mXyControl.ValiderPosition(true) && mListeChoixControl.Valider())
      {
        // The list is empty when every nature was filtered out, and then nothing is created.
        if (mNatures.Count > 0)
        {
          int indiceNature = mListeChoixControl.IndiceValeur;
          int x = mXyControl.XValue;
          int y = mXyControl.YValue;
          // IndiceValeur indexes mNatures directly, which relies on the sort alignment set up in
          // RemplirNature.
          mControleurSpatialisation.CreateZhe(mParent, mNatures[indiceNature], x, y);
          mXyControl.MessageInfoSansSauvegarde(string.Format(CultureInfo.CurrentUICulture, "Zhe créee en ({0}, {1})", x, y));

          // toogle la position
          mXyControl.IncrementeToggleValue();

          // Focus returns to the position so the next ZHE can be entered at once.
          this.mXyControl.Focus();
        }
      }
    }

    protected override void OnGotFocus(EventArgs e)
    {
      // Nothing is focused once this control or its position child has been disposed.
      if (this.IsDisposed || mXyControl.IsDisposed)
      {
        return;
      }
      // If XYControl refuses focus, the next control after it in tab order takes it, wrapping
      // around.
      if (!this.mXyControl.Focus())
      {
        this.SelectNextControl(this.mXyControl, true, true, true, true);
      }
    }
  }
}
