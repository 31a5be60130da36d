/*
 * Edits an X,Y integer pair through two numeric fields, arrow keys and four image buttons.
 * Normally each key or click moves a value by ±1 at once. With "auto" checked, the buttons act as
 * toggles and only store a step in ToggleXValue/ToggleYValue, which the caller applies by calling
 * IncrementeToggleValue. ChangeMode, EnableChangeMode and changeAuto keep toggle mode, the
 * checkbox and the buttons' states in step, and SpatialisationMode picks which path changeAuto
 * takes. Enter in Y raises ValidePosition and Escape raises Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;

namespace Talbezo.Adonis.Saisie
{
	/// <summary>
	/// Résumé de SaisieXYControl.
	/// </summary>
	public class SaisieXYControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region "Déclaration des controles graphiques utilisés"

		private Talbezo.Adonis.Ihm.ImageButtonControl mImgBtnDroitBas;
		private Talbezo.Adonis.Ihm.ImageButtonControl mImgBtnHaut;
		private NumeriqueTextBox mNumeriqueY;
		private NumeriqueTextBox mNumeriqueX;
		private ImageButtonControl mImgBtnDroit;
		private ImageButtonControl mImgBtnGauche;
		private System.Windows.Forms.Label mLabelY;
		private System.Windows.Forms.Label mLabelX;
		private System.Windows.Forms.CheckBox mChkAuto;

		#endregion

		public event System.EventHandler Cancel;

		public event System.EventHandler ValidePosition;

		/// <summary>
		/// Indexed by (int)XYType, so X = 0 gives mNumeriqueX and Y = 1 gives mNumeriqueY. The
		/// array order must match the enum.
		/// </summary>
		NumeriqueTextBox[] mNumeriqueControls;

		public SaisieXYControl()
		{
			// Cet appel est requis par le Concepteur Windows Forms.
			InitializeComponent();
			base.TabStop = true;
			mNumeriqueControls = new NumeriqueTextBox[] { mNumeriqueX, mNumeriqueY };
			// Attached once here. ChangeEnable adds or removes them only when the enabled state
			// actually flips, which keeps one subscription per field.
			mNumeriqueX.KeyDown += new KeyEventHandler(mNumeriqueX_KeyDown);
			mNumeriqueY.KeyDown += new KeyEventHandler(mNumeriqueY_KeyDown);
			mNumeriqueX.Limite(1);
			mNumeriqueY.Limite(1);
		}

		/// <summary>
		/// Obtient ou affecte la valeur de x
		/// </summary>
		public int XValue
		{
			get
			{ 
				return mNumeriqueX.ValeurEntiere; 
			}
			set 
			{
				mNumeriqueX.ValeurEntiere = value; 
			}
		}

		/// <summary>
		/// Obtient ou affecte la valeur de y
		/// </summary>
		public int YValue
		{
			get
			{ 
				return mNumeriqueY.ValeurEntiere; 
			}
			set 
			{
				mNumeriqueY.ValeurEntiere = value; 
			}
		}

		/// <summary>
		/// Step applied by each IncrementeToggleValue call. It is set by button clicks in auto mode
		/// or by SetToggleMode, and reset to 0 when toggle mode ends.
		/// </summary>
		public int ToggleXValue
		{
			get;
			private set;
		}

		public int ToggleYValue
		{
			get;
			private set;
		}

		public bool ToggleMode
		{
			get;
			private set;
		}

		/// <summary>
		/// When true, changeAuto switches ToggleMode along with the checkbox. When false, it only
		/// enables or disables the buttons.
		/// </summary>
		public bool SpatialisationMode
		{
			get;
			set;
		}

		#region Interface "XYControl"

		/// <summary>
		/// Affecte les valeurs minimales et maximales des coordonnées x et y
		/// </summary>
		/// <param name="minX"></param>
		/// <param name="maxX"></param>
		/// <param name="minY"></param>
		/// <param name="maxY"></param>
		public void Limite(int minX, int maxX, int minY, int maxY)
		{
			mNumeriqueX.Limite(minX, maxX);
			mNumeriqueY.Limite(minY, maxY);
		}

		#endregion

		public override void Refresh()
		{
			base.Refresh();
			mImgBtnDroit.Refresh();
			mImgBtnGauche.Refresh();
			mImgBtnHaut.Refresh();
			mImgBtnDroitBas.Refresh();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (this.IsDisposed)
				return;
			try
			{
				base.OnGotFocus(e);
				// Focus passes to the lowest-TabIndex tab stop inside, normally the X field. The
				// image buttons are not tab stops.
				base.SelectNextControl(this, true, true, true, true);
			}
			catch (Exception)
			{
				return;
			}
		}

		public void ChangeEnable(bool enable)
		{
			// The enabled state is read from the X field's ReadOnly flag alone.
			if (enable != IsEnabled())
			{
				mNumeriqueX.ReadOnly = !enable;
				mNumeriqueY.ReadOnly = !enable;
				mNumeriqueX.TabStop = enable;
				mNumeriqueY.TabStop = enable;
				// In toggle mode the buttons stay usable even when the fields are read-only.
				mImgBtnDroit.Enabled = enable || ToggleMode;
				mImgBtnGauche.Enabled = enable || ToggleMode;
				mImgBtnHaut.Enabled = enable || ToggleMode;
				mImgBtnDroitBas.Enabled = enable || ToggleMode;
				if (enable)
				{
					mNumeriqueX.KeyDown += new KeyEventHandler(mNumeriqueX_KeyDown);
					mNumeriqueY.KeyDown += new KeyEventHandler(mNumeriqueY_KeyDown);
				}
				else
				{
					// A new delegate instance still unsubscribes, because delegate equality
					// compares the target and the method.
					mNumeriqueX.KeyDown -= new KeyEventHandler(mNumeriqueX_KeyDown);
					mNumeriqueY.KeyDown -= new KeyEventHandler(mNumeriqueY_KeyDown);
				}
			}
		}

		public void ChangeMode(bool toggleMode)
		{
			if (ToggleMode != toggleMode)
			{
				// ToggleMode is set before changeAuto runs, so the nested ChangeMode call there
				// returns at once when its argument already matches.
				ToggleMode = toggleMode;
				mImgBtnDroit.ForceDisableWhenNotPushed = toggleMode;
				mImgBtnGauche.ForceDisableWhenNotPushed = toggleMode;
				mImgBtnHaut.ForceDisableWhenNotPushed = toggleMode;
				mImgBtnDroitBas.ForceDisableWhenNotPushed = toggleMode;
				if (!toggleMode)
				{
					// Leaving toggle mode clears the stored steps, so IncrementeToggleValue then
					// does nothing.
					ToggleXValue = 0;
					ToggleYValue = 0;
				}
				if (mChkAuto.Visible && mChkAuto.Checked)
				{
					changeAuto(mChkAuto.Checked, false);
				}
			}
		}

		public void EnableChangeMode(bool enableMode)
		{
			mChkAuto.Visible = enableMode;
			mChkAuto.Enabled = enableMode;
			if (!enableMode)
			{
				// Unchecking first fires chkAuto_CheckStateChanged. This also keeps
				// ChangeMode(false) from reapplying auto through its checked-box branch.
				mChkAuto.Checked = false;
				ChangeMode(false);
			}
		}

		public bool IsEnabled()
		{
			return !mNumeriqueX.ReadOnly;
		}

		#region Gestion évènement

		private void mNumeriqueX_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Left)
			{
				incremente(-1, XYType.X);
				e.Handled = true;
			}
			else if (e.KeyCode == (Keys.Right))
			{
				incremente(1, XYType.X);
				e.Handled = true;
			}
			else if (e.KeyCode == (Keys.Return))
			{
				// Enter moves from X to Y. Enter in Y validates the position.
				mNumeriqueY.Focus();
				e.Handled = true;
			}
			else
				handleKeyCancel(e);
		}

		private void mNumeriqueY_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == (Keys.Up))
			{
				incremente(1, XYType.Y);
				e.Handled = true;
			}
			else if (e.KeyCode == (Keys.Down))
			{
				incremente(-1, XYType.Y);
				e.Handled = true;
			}
			else if (e.KeyCode == (Keys.Return))
			{
				if (ValidePosition != null)
					ValidePosition(this, EventArgs.Empty);
				e.Handled = true;
			}
			else
				handleKeyCancel(e);
		}

		#endregion

		#region Gestion des boutons gauche, droit, haut, bas

		private enum XYType
		{
			X = 0,
			Y = 1
		}

		private bool incremente(int step, XYType xyType)
		{
			NumeriqueTextBox ntb = mNumeriqueControls[(int)xyType];
			int newVal = ntb.ValeurEntiere + step;
			ntb.ValeurEntiere = newVal;
			// False when reading the field back gives a different value than was written, so the
			// caller learns the step did not take.
			return (newVal == ntb.ValeurEntiere);
		}

		private void incremente(int step, XYType xyType, ImageButtonControl btnCourant, ImageButtonControl btnOpposite)
		{
			if (mChkAuto.Checked)
			{
				// Releasing the opposite button allows one direction per axis. A click that
				// unpushes the current button stores 0. For example, clicking Gauche once stores
				// -1 and clicking it again stores 0.
				if (btnCourant != null)
				{
					btnOpposite.Pushed = false;
					if (!btnCourant.Pushed)
						step = 0;
					if (xyType == XYType.X)
						ToggleXValue = step;
					else
						ToggleYValue = step;
				}

			}
			else
			{
				incremente(step, xyType);
			}
		}

		private void mImgBtnGauche_Click(object sender, EventArgs e)
		{
			incremente(-1, XYType.X, mImgBtnGauche, mImgBtnDroit);
		}

		private void mImgBtnDroit_Click(object sender, EventArgs e)
		{
			incremente(1, XYType.X, mImgBtnDroit, mImgBtnGauche);
		}

		private void mImgBtnDroitBas_Click(object sender, EventArgs e)
		{
			incremente(-1, XYType.Y, mImgBtnDroitBas, mImgBtnHaut);
		}

		private void mImgBtnHaut_Click(object sender, EventArgs e)
		{
			incremente(1, XYType.Y, mImgBtnHaut, mImgBtnDroitBas);
		}

		#endregion

		private void handleKeyCancel(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				if (Cancel != null)
				{
					e.Handled = true;
					Cancel(this, EventArgs.Empty);
				}
			}
		}

		private void chkAuto_CheckStateChanged(object sender, EventArgs e)
		{
			changeAuto(mChkAuto.Checked, false);
		}

		private void changeAuto(bool auto, bool updateCheckBox)
		{
			mImgBtnDroit.Toggle = auto;
			mImgBtnGauche.Toggle = auto;
			mImgBtnHaut.Toggle = auto;
			mImgBtnDroitBas.Toggle = auto;
			if (SpatialisationMode)
			{
				ChangeMode(auto);
				if (updateCheckBox && (mChkAuto.Checked != auto))
					mChkAuto.Checked = auto;
			}
			else
			{
				// Outside spatialisation mode, toggle mode with auto off disables all four
				// buttons.
				bool btnEnabled = auto || !ToggleMode;
				mImgBtnDroit.Enabled = btnEnabled;
				mImgBtnGauche.Enabled = btnEnabled;
				mImgBtnDroitBas.Enabled = btnEnabled;
				mImgBtnHaut.Enabled = btnEnabled;
				if (updateCheckBox && (mChkAuto.Checked != auto))
					mChkAuto.Checked = auto;
				if (!auto)
				{
					ToggleXValue = 0;
					ToggleYValue = 0;
				}
			}
			// Goes through the Refresh override, which also redraws the four buttons.
			this.Refresh();

		}

		public bool IncrementeToggleValue()
		{
			bool incrementeOk = false;
			if (mChkAuto.Checked)
			{
				if (ToggleXValue != 0)
					incrementeOk = incremente(ToggleXValue, XYType.X);
				// When both steps are non-zero, the result reflects only the Y step, because it
				// overwrites the X result.
				if (ToggleYValue != 0)
					incrementeOk = incremente(ToggleYValue, XYType.Y);
			}
			return incrementeOk;
		}

		public void SetToggleMode(int incX, int incY)
		{
			// Setting Checked fires changeAuto, which does not reset the steps here because auto
			// is true, so the steps assigned next are kept. Only -1 and 1 push a button:
			// SetToggleMode(1, 0) pushes Droit and pushes no Y button.
			ChangeMode(true);
			mChkAuto.Checked = true;
			ToggleXValue = incX;
			ToggleYValue = incY;
			if (incX == -1)
				mImgBtnGauche.Pushed = true;
			else if (incX == 1)
				mImgBtnDroit.Pushed = true;
			if (incY == -1)
				mImgBtnDroitBas.Pushed = true;
			else if (incY == 1)
				mImgBtnHaut.Pushed = true;
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieXYControl));
			this.mLabelY = new System.Windows.Forms.Label();
			this.mLabelX = new System.Windows.Forms.Label();
			this.mNumeriqueX = new Talbezo.Adonis.Ihm.NumeriqueTextBox();
			this.mImgBtnDroit = new Talbezo.Adonis.Ihm.ImageButtonControl();
			this.mImgBtnGauche = new Talbezo.Adonis.Ihm.ImageButtonControl();
			this.mNumeriqueY = new Talbezo.Adonis.Ihm.NumeriqueTextBox();
			this.mImgBtnHaut = new Talbezo.Adonis.Ihm.ImageButtonControl();
			this.mImgBtnDroitBas = new Talbezo.Adonis.Ihm.ImageButtonControl();
			this.mChkAuto = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// mLabelY
			// 
			this.mLabelY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mLabelY.Font = new System.Drawing.Font("Tahoma", 8F);
			this.mLabelY.Location = new System.Drawing.Point(311, 3);
			this.mLabelY.Name = "mLabelY";
			this.mLabelY.Size = new System.Drawing.Size(20, 40);
			this.mLabelY.Text = "Y";
			// 
			// mLabelX
			// 
			this.mLabelX.Font = new System.Drawing.Font("Tahoma", 8F);
			this.mLabelX.Location = new System.Drawing.Point(7, 5);
			this.mLabelX.Name = "mLabelX";
			this.mLabelX.Size = new System.Drawing.Size(22, 40);
			this.mLabelX.Text = "X";
			// 
			// mNumeriqueX
			// 
			this.mNumeriqueX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.mNumeriqueX.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.mNumeriqueX.Location = new System.Drawing.Point(70, 3);
			this.mNumeriqueX.Name = "mNumeriqueX";
			this.mNumeriqueX.Size = new System.Drawing.Size(80, 40);
			this.mNumeriqueX.TabIndex = 3;
			// 
			// mImgBtnDroit
			// 
			this.mImgBtnDroit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.mImgBtnDroit.Image = ((System.Drawing.Image)(resources.GetObject("mImgBtnDroit.Image")));
			this.mImgBtnDroit.ImagePushed = ((System.Drawing.Image)(resources.GetObject("mImgBtnDroit.ImagePushed")));
			this.mImgBtnDroit.Location = new System.Drawing.Point(149, 3);
			this.mImgBtnDroit.Name = "mImgBtnDroit";
			this.mImgBtnDroit.Size = new System.Drawing.Size(40, 40);
			this.mImgBtnDroit.TabIndex = 5;
			this.mImgBtnDroit.TabStop = false;
			this.mImgBtnDroit.Text = "imageButtonControl3";
			this.mImgBtnDroit.Click += new System.EventHandler(this.mImgBtnDroit_Click);
			// 
			// mImgBtnGauche
			// 
			this.mImgBtnGauche.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.mImgBtnGauche.Image = ((System.Drawing.Image)(resources.GetObject("mImgBtnGauche.Image")));
			this.mImgBtnGauche.ImagePushed = ((System.Drawing.Image)(resources.GetObject("mImgBtnGauche.ImagePushed")));
			this.mImgBtnGauche.Location = new System.Drawing.Point(30, 3);
			this.mImgBtnGauche.Name = "mImgBtnGauche";
			this.mImgBtnGauche.Size = new System.Drawing.Size(40, 40);
			this.mImgBtnGauche.TabIndex = 4;
			this.mImgBtnGauche.TabStop = false;
			this.mImgBtnGauche.Text = "imageButtonControl4";
			this.mImgBtnGauche.Click += new System.EventHandler(this.mImgBtnGauche_Click);
			// 
			// mNumeriqueY
			// 
			this.mNumeriqueY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Bottom)));
			this.mNumeriqueY.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.mNumeriqueY.Location = new System.Drawing.Point(371, 3);
			this.mNumeriqueY.Name = "mNumeriqueY";
			this.mNumeriqueY.Size = new System.Drawing.Size(80, 40);
			this.mNumeriqueY.TabIndex = 4;
			// 
			// mImgBtnHaut
			// 
			this.mImgBtnHaut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Bottom)));
			this.mImgBtnHaut.Image = ((System.Drawing.Image)(resources.GetObject("mImgBtnHaut.Image")));
			this.mImgBtnHaut.ImagePushed = ((System.Drawing.Image)(resources.GetObject("mImgBtnHaut.ImagePushed")));
			this.mImgBtnHaut.Location = new System.Drawing.Point(451, 3);
			this.mImgBtnHaut.Name = "mImgBtnHaut";
			this.mImgBtnHaut.Size = new System.Drawing.Size(40, 40);
			this.mImgBtnHaut.TabIndex = 2;
			this.mImgBtnHaut.TabStop = false;
			this.mImgBtnHaut.Text = "imageButtonControl2";
			this.mImgBtnHaut.Click += new System.EventHandler(this.mImgBtnHaut_Click);
			// 
			// mImgBtnDroitBas
			// 
			this.mImgBtnDroitBas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Bottom)));
			this.mImgBtnDroitBas.Image = ((System.Drawing.Image)(resources.GetObject("mImgBtnDroitBas.Image")));
			this.mImgBtnDroitBas.ImagePushed = ((System.Drawing.Image)(resources.GetObject("mImgBtnDroitBas.ImagePushed")));
			this.mImgBtnDroitBas.Location = new System.Drawing.Point(331, 3);
			this.mImgBtnDroitBas.Name = "mImgBtnDroitBas";
			this.mImgBtnDroitBas.Size = new System.Drawing.Size(40, 40);
			this.mImgBtnDroitBas.TabIndex = 1;
			this.mImgBtnDroitBas.TabStop = false;
			this.mImgBtnDroitBas.Text = "imageButtonControl1";
			this.mImgBtnDroitBas.Click += new System.EventHandler(this.mImgBtnDroitBas_Click);
			// 
			// mChkAuto
			// 
			this.mChkAuto.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
			this.mChkAuto.Location = new System.Drawing.Point(197, 4);
			this.mChkAuto.Name = "mChkAuto";
			this.mChkAuto.Size = new System.Drawing.Size(117, 40);
			this.mChkAuto.TabIndex = 6;
			this.mChkAuto.Text = "auto";
			this.mChkAuto.Visible = false;
			this.mChkAuto.CheckStateChanged += new System.EventHandler(this.chkAuto_CheckStateChanged);
			// 
			// SaisieXYControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(240F, 240F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.mChkAuto);
			this.Controls.Add(this.mLabelY);
			this.Controls.Add(this.mLabelX);
			this.Controls.Add(this.mNumeriqueX);
			this.Controls.Add(this.mImgBtnDroit);
			this.Controls.Add(this.mImgBtnGauche);
			this.Controls.Add(this.mNumeriqueY);
			this.Controls.Add(this.mImgBtnHaut);
			this.Controls.Add(this.mImgBtnDroitBas);
			this.Name = "SaisieXYControl";
			this.Size = new System.Drawing.Size(495, 46);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
