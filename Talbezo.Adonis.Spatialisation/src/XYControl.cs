/*
 * Wraps a SaisieXYControl with a status label, checks entered coordinates through a
 * SpatialisationPositionControler and raises ValidePosition only for accepted ones; Cancel is
 * relayed unchanged. The owner must assign SpatialisationPositionControler before any validation,
 * otherwise every check fails. The starting X and Y and the auto-increment step are read from
 * SaisieDao. The step is written back after each accepted check, so it carries over to the next
 * instance.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Talbezo.Adonis.Saisie;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Spatialisation
{
    /// <summary>
    /// Controle de saisie de coordonnées
    /// </summary>
    public partial class XYControl : UserControl
    {
        /// <summary>
        /// Base text set by MessageInfo. Validation appends its free-position note to this base
        /// rather than to the label text, so notes never pile up: after Individu 4/5, accepting
        /// (12,3) shows Individu 4/5- (12,3) libre, and accepting (13,3) next replaces it.
        /// </summary>
        private string mLastMessageInfo;
        public event EventHandler ValidePosition;
        public event EventHandler Cancel;
        
        /// <summary>
        /// Valeur X
        /// </summary>
        public int XValue
        {
            get { return mSaisieXY.XValue; }
        }

        /// <summary>
        /// Valeur Y
        /// </summary>
        public int YValue
        {
            get { return mSaisieXY.YValue; }
        }

        public bool IncrementeToggleValue()
        {
            return mSaisieXY.IncrementeToggleValue();
        }
        

        public XYControl()
        {
            InitializeComponent();

            //Lier les events
            mSaisieXY.ValidePosition += mSaisieXY_ValidePosition;
            mSaisieXY.Cancel += delegate(Object source, EventArgs e) 
            {
                if (this.Cancel != null)
                {
                    Cancel(source, e);
                }
            };
            MessageInfo("Saisir les coordonées");

            mSaisieXY.XValue = SaisieDao.Instance.GetLastX();
            mSaisieXY.YValue  = SaisieDao.Instance.GetLastY();
            mSaisieXY.SpatialisationMode = true;
            mSaisieXY.EnableChangeMode(true);

            // mis à jour de la dernere valeur de l'increment auto
            if (SaisieDao.Instance.IncrementationAuto.X != 0 || SaisieDao.Instance.IncrementationAuto.Y != 0)
            {
                // Both steps zero means no stored step, so the default toggle mode is kept.
                mSaisieXY.SetToggleMode(SaisieDao.Instance.IncrementationAuto.X, SaisieDao.Instance.IncrementationAuto.Y);
            }
        }

        /// <summary>
        /// Active ou non le control
        /// </summary>
        public void ChangeEnable(bool enable)
        {
            mSaisieXY.ChangeEnable(enable);
        }

        public bool IsEnabled()
        {
            return mSaisieXY.IsEnabled(); 
        }

        /// <summary>
        /// Gestion de la validation
        /// </summary>
        private void mSaisieXY_ValidePosition(object sender, EventArgs e)
        {
            // Validation raised by the inner control asks no questions, and only an accepted
            // position is forwarded to listeners.
            if (ValiderPosition(false))
            {
                if (ValidePosition != null)
                {
                    ValidePosition(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Valide la position et retourne vrai en cas de validation sinon faux
        /// </summary>
        public bool ValiderPosition(bool askQuestionIfNeeded)
        {
            // An empty or null message from ValideCoordonne means the position is accepted. Any
            // other message is shown in red and makes the result false.
            if (SpatialisationPositionControler == null)
            {
                return false;
            }

            string msg = SpatialisationPositionControler.ValideCoordonne(mSaisieXY, askQuestionIfNeeded);
            if (string.IsNullOrEmpty(msg))
            {
                // on sauvegarde la derniere valeur d'incrément automatique (permet de garder les valeur lors d'un change de niveau)
                SaisieDao.Instance.IncrementationAuto = new Point(mSaisieXY.ToggleXValue, mSaisieXY.ToggleYValue);
                string strlast = (mLastMessageInfo == null) ? "" : mLastMessageInfo;
                MessageInfoSansSauvegarde(strlast + string.Format(CultureInfo.CurrentUICulture, "- ({0},{1}) libre", mSaisieXY.XValue, mSaisieXY.YValue));
            }
            else
            {
                MessageErreur(msg);
            }

            return string.IsNullOrEmpty(msg);
        }
        internal SpatialisationPositionControler SpatialisationPositionControler { get; set; }

        /// <summary>
        /// Affichage d'un message
        /// </summary>
        public void MessageInfo(string msg)
        {
            mLastMessageInfo = msg;
            mLblInfo.Text = msg;
            mLblInfo.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Changes the label without replacing the base text kept for later validation notes.
        /// </summary>
        public void MessageInfoSansSauvegarde(string msg)
        {
            mLblInfo.Text = msg;
            mLblInfo.ForeColor = Color.Blue;
        }
        
        /// <summary>
        /// Affichage d'une erreur
        /// </summary>
        public void MessageErreur(string msg)
        {
            mLblInfo.Text = msg;
            mLblInfo.ForeColor = Color.Red;
        }

        /// <summary>
        /// Forwards focus to the inner entry unless either control is already disposed.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (IsDisposed || mSaisieXY.IsDisposed)
            {
                return;
            }
            mSaisieXY.Focus();
        }
    }
}
