/*
 * Edits one metadata note: its short name, its nature (Texte, TexteLibre or Son), its data text
 * and comment, and the category and keyword lists, which are edited in separate modal dialogs.
 * Setting Donnee or changing the nature runs LayoutControl. For Son, LayoutControl sets the data
 * to a file name built from NomCourt and shows the play and delete buttons only when that file
 * exists in SaisieDao's metadata directory. While in Son, typing a short name renames the data to
 * match. Other code can mark the category link or the data box in red and clear every mark again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Media;

using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.Services.Dao;

namespace Talbezo.Adonis.Saisie
{
    public partial class MetadonneeControl1 : UserControl
    {
        /// <summary>
        /// The setters store a ToList copy, so later changes to the caller's collection do not show
        /// here. The getters hand out the internal list itself, not a copy.
        /// </summary>
        List<string> categories = new List<string>();
        List<string> motsCles = new List<string>();

        public MetadonneeControl1()
        {
            InitializeComponent();
            // The combo holds the NatureMetadonnee values themselves, which lets the Nature getter
            // cast SelectedItem straight back.
            this.comboBox1.Items.Add(NatureMetadonnee.Texte);
            this.comboBox1.Items.Add(NatureMetadonnee.TexteLibre);
            this.comboBox1.Items.Add(NatureMetadonnee.Son);
            this.comboBox1.SelectedItem = NatureMetadonnee.Texte;
            // This default is the base for the sound file name, for example "Metadonnee.wav" when
            // the nature becomes Son with no data.
            this.NomCourt = "Metadonnee";
        }

        /// <summary>
        /// Lorsqu'on change la nature, on configure le nom de fichier pour le son
        /// </summary>
        private void LayoutControl()
        {
            if (Nature == NatureMetadonnee.Son)
            {
                // An empty data field gets a default name, for example "Oiseau.wav" for NomCourt
                // "Oiseau". Assigning Donnee calls LayoutControl again, but the data is then
                // non-empty, so the recursion stops after one level.
                if (String.IsNullOrEmpty(this.Donnee))
                {
                    this.Donnee = this.NomCourt + ".wav";
                }

                // In Son mode the file name is derived, not typed, so the box is a single,
                // disabled line.
                mTxtDonnee.Multiline = false;
                mTxtDonnee.Enabled = false;

                // The name is resolved against RepertoireMetadonnees. Play and delete are offered
                // only if that file exists on disk right now.
                var fichier = Path.Combine(SaisieDao.Instance.RepertoireMetadonnees, this.Donnee);

                if (File.Exists(fichier))
                {
                    mBtnSupprime.Visible = true;
                    mBtnLire.Visible = true;
                }
                else
                {
                    mBtnSupprime.Visible = false;
                    mBtnLire.Visible = false;
                }
            }
            else
            {
                mTxtDonnee.Enabled = true;
                mBtnLire.Visible = false;
                mBtnSupprime.Visible = false;

                if (Nature == NatureMetadonnee.Texte)
                {
                    mTxtDonnee.Multiline = true;
                    // Texte stretches the box down to the bottom of the play button so the
                    // multiline field fills that area. TexteLibre keeps a single line.
                    mTxtDonnee.Height = mBtnLire.Bottom - mTxtDonnee.Top;
                    mTxtDonnee.Focus();
                }
                else
                {
                    mTxtDonnee.Multiline = false;
                }
            }              
        }

        public string NomCourt
        {
            get { return textBox1.Text; }
            set
            {
                // A null value is ignored here and in the other string and list setters, so the
                // previous value stays.
                if (value != null)
                {
                    textBox1.Text = value;
                }
            }
        }

        public ICollection<string> Categories
        {
            get { return categories; }
            set
            {
                if (value != null)
                {
                    categories = value.ToList<string>();
                }
            }
        }

        public IEnumerable<string> MotsCles
        {
            get { return motsCles; }
            set
            {
                if (value != null)
                {
                    motsCles = value.ToList();
                }
            }
        }

        public NatureMetadonnee Nature
        {
            get { return (NatureMetadonnee)this.comboBox1.SelectedItem; }
            set { this.comboBox1.SelectedItem = value; }
        }

        public string Donnee
        {
            get { return mTxtDonnee.Text; }
            set
            {
                // Only this setter reruns LayoutControl, so assigning data refreshes the sound
                // buttons for the new name.
                if (value != null)
                {
                    mTxtDonnee.Text = value;
                    LayoutControl();
                }
            }
        }

        public string Commentaire
        {
            get { return mTxtCommentaire.Text; }
            set
            {
                if (value != null)
                {
                    mTxtCommentaire.Text = value;
                }
            }
        }
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            // The category editor is given this control and is shown modally; the using block
            // disposes the form once ShowDialog returns.
            Control editor = new MetadonneeControl1Cat(this);
            using (var frm = new NonFullScreenForm("Catégorie", editor, true))
            {
                frm.ShowDialog();
            }
        }

        private void linkLabel2_Click(object sender, EventArgs e)
        {
            Control editor = new MetadonneeControl1Cle(this);
            using (var frm = new NonFullScreenForm("Mots Clés", editor, true))
            {
                frm.ShowDialog();
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            LayoutControl();
        }

        internal void souligneCategories()
        {
            linkLabel1.Focus();
            linkLabel1.ForeColor = Color.Red;
        }


        internal void souligneDonnee()
        {
            this.mTxtDonnee.Focus();
            this.mTxtDonnee.BackColor = Color.Red;
        }


        internal void desouligneTout()
        {
            this.textBox1.BackColor = Color.White;
            this.mTxtDonnee.BackColor = Color.White;
            this.linkLabel1.ForeColor = Color.Blue;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (Nature == NatureMetadonnee.Son)
            {
                // In Son mode the data name follows every keystroke, for example typing "Chant"
                // gives "Chant.wav". Because the Donnee setter reruns LayoutControl, the buttons
                // then reflect whether the renamed file exists.
                Donnee = NomCourt + ".wav";
                mTxtDonnee.Enabled = false;
            }
        }

        private void mBtnLire_Click(object sender, EventArgs e)
        {
            if(Nature == NatureMetadonnee.Son)
            {
                try
                {
                    var fichier = Path.Combine(SaisieDao.Instance.RepertoireMetadonnees, this.Donnee);
                    if (File.Exists(fichier))
                    {
                        // PlaySync blocks the UI thread until the sound ends. Errors such as a
                        // missing directory or an unreadable wave file are reported in a message
                        // box instead of propagating.
                        using (SoundPlayer Player = new System.Media.SoundPlayer(fichier))
                        {
                            Player.PlaySync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erreur:" + ex.Message);
                }
                
            }
        }

        private void mBtnSupprime_Click(object sender, EventArgs e)
        {
            if (Nature == NatureMetadonnee.Son)
            {
                try
                {
                    var fichier = Path.Combine(SaisieDao.Instance.RepertoireMetadonnees, this.Donnee);
                    if (File.Exists(fichier))
                    {
                        // Deleting asks for confirmation first. After the delete, LayoutControl
                        // finds no file and hides the play and delete buttons.
                        if (MessageBox.Show("Supprimer le son existant?", "Metadonnée", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            File.Delete(fichier);
                            LayoutControl();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Erreur:" + ex.Message);
                }
            }
        }
    }
} 
