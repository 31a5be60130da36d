/*
 * Runs the modal dialog in which notes on a plot object or a measured variable are listed, added,
 * edited, deleted, or asked for when entering or leaving an item. One shared instance keeps the
 * subject, the note being edited, the current mode and the two screens (the list control and the
 * edit control) between calls. Each Demarrer method sets the mode and the screen. EcranSuivant
 * then picks the matching Terminer step from the mode, and EcranPrecedent goes back to the list or
 * ends the session. Every change goes through SaisieDao, and a sound note is recorded from the
 * microphone into the file name the DAO gives before it is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.Services.Dao;
using System.IO;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;

namespace Talbezo.Adonis.Saisie
{
    /// <summary>
    /// Holds the state of one dialog session at a time. Starting a session while another is open
    /// reuses or overwrites the same fields.
    /// </summary>
    internal class ControleurMetadonnee : IDisposable
    {
        /// <summary>
        /// Created eagerly when the class is first used, so Instance is never null.
        /// </summary>
        private static ControleurMetadonnee mInstance = new ControleurMetadonnee();

        public static ControleurMetadonnee Instance
        {
            get
            {
                return ControleurMetadonnee.mInstance;
            }
        }

        /// <summary>
        /// Decides which Terminer step EcranSuivant runs. Suppression has no case there, because
        /// deletion finishes as soon as it starts.
        /// </summary>
        private enum TypeGestion
        {
            Ajout,
            Modification,
            Suppression,
            Saisir
        }

        private NonFullScreenForm mFormMetadonnees;
        private PanelMetadonnee mPanelMetadonnee;
        /// <summary>
        /// Set by every Demarrer method except DemarrerGestionMetadonnee, so on the list screen it
        /// still holds the mode of the previous action.
        /// </summary>
        private TypeGestion mTypeGestionCourante;
        private MetadonneeControl0 mMetadonneeControl0;
        private MetadonneeControl1 mMetadonneeControl1;
        /// <summary>
        /// When editing, this is the same object as the selected or passed note, so changes are
        /// made in place on it.
        /// </summary>
        private Metadonnee mMetadonneeCourante;
        /// <summary>
        /// Either an ObjetMetier or a MesureVariable. Any other type gets no link on new notes and
        /// a generic dialog title.
        /// </summary>
        private Object mSujet;

        /// <summary>
        /// Shows the list of notes for the subject. The dialog is created and shown modally only
        /// when none is open. Later calls made while it is open, such as returning from add, edit
        /// or delete, only swap the panel content to a freshly loaded list.
        /// </summary>
        public void DemarrerGestionMetadonnee(Object objetMetier)
        {
            mSujet = objetMetier;
            mMetadonneeControl0 = new MetadonneeControl0();
            mMetadonneeControl0.Items = SaisieDao.Instance.ChercheMetadonnees(mSujet);
            // The panel survives across returns to the list, so add and edit can check it to see
            // whether a session is running.
            if (mPanelMetadonnee == null)
            {
                mPanelMetadonnee = new PanelMetadonnee();
            }
            mPanelMetadonnee.Content = mMetadonneeControl0;
            mPanelMetadonnee.EnableValider(false);
            mPanelMetadonnee.BtnSuivant = "Terminer";
            // The title names the subject's type and its number or variable name. It falls back to
            // "Metadonnee" when the subject is neither type.
            if (mFormMetadonnees == null)
            {
                String titreForm = "Metadonnee";
                ObjetMetier om = mSujet as ObjetMetier;
                if (om != null)
                {
                    titreForm = om.GetType().Name + " " + om.Numero;
                }
                else
                {
                    MesureVariable mv = mSujet as MesureVariable;
                    if (mv != null)
                    {
                        titreForm = mv.GetType().Name + " " + mv.NomVariable;
                    }
                }

                mFormMetadonnees = new NonFullScreenForm(titreForm, mPanelMetadonnee, true);
                // ShowDialog blocks until the dialog is closed, which TerminerGestionMetadonnee
                // does with an OK result.
                mFormMetadonnees.ShowDialog();
            }
        }

        /// <summary>
        /// Ends the whole session: it disposes both screens and the panel, closes the dialog and
        /// clears the fields. A later DemarrerGestionMetadonnee then builds a new dialog. Each step
        /// is skipped when its object is missing, so calling it twice does no harm.
        /// </summary>
        public void TerminerGestionMetadonnee()
        {
            if (mMetadonneeControl0 != null && !mMetadonneeControl0.IsDisposed)
            {
                mMetadonneeControl0.Dispose();
            }
            if (mMetadonneeControl1 != null && !mMetadonneeControl1.IsDisposed)
            {
                mMetadonneeControl1.Dispose();
            }
            if (mPanelMetadonnee != null && !mPanelMetadonnee.IsDisposed)
            {
                mPanelMetadonnee.Dispose();
            }
            if (mFormMetadonnees != null)
            {
                FormUtil.CloseDialog(mFormMetadonnees, System.Windows.Forms.DialogResult.OK);
            }
            // Clearing these fields makes the null checks in the other Demarrer methods treat the
            // session as ended.
            mMetadonneeControl1 = null;
            mMetadonneeControl0 = null;
            mPanelMetadonnee = null;
            mFormMetadonnees = null;
            mSujet = null;
        }

        /// <summary>
        /// Opens a dialog that asks for one note, prefilled from the requested note, with no list
        /// screen. Validating saves it and closes the dialog. Going back closes the dialog without
        /// saving, because the mode is Saisir.
        /// </summary>
        public void DemarrerSaisirMetadonnee(MetadonneeASaisir metaAsaisir, Object objetMetier)
        {
            mSujet = objetMetier;
            // A new panel is always made here, even if one exists, so this dialog has its own
            // content.
            mPanelMetadonnee = new PanelMetadonnee();
            mTypeGestionCourante = TypeGestion.Saisir;
            mMetadonneeControl1 = new MetadonneeControl1();
            mMetadonneeCourante = new Metadonnee();
            if (mSujet is ObjetMetier)
            {
                mMetadonneeCourante.ObjetMetier = mSujet as ObjetMetier;
            }
            else if (mSujet is MesureVariable)
            {
                mMetadonneeCourante.MesureVariable = mSujet as MesureVariable;
            }
            // The name defaults to the nature's text, for example "Son", or to the prefix plus an
            // underscore, for example "P1" gives "P1_". This leaves room for the user to finish
            // the name.
            if (string.IsNullOrEmpty(metaAsaisir.Prefix))
            {
                mMetadonneeCourante.Nom = metaAsaisir.Nature.ToString();
            }
            else
            {
                mMetadonneeCourante.Nom = metaAsaisir.Prefix + "_";
            }
            // The arrays are copied, so editing the note does not change the requested note's
            // lists. Empty or null lists leave the note's fields unset.
            if (metaAsaisir.Categories != null && metaAsaisir.Categories.Length > 0)
            {
                mMetadonneeCourante.Categorie = metaAsaisir.Categories.ToArray();
            }
            if (metaAsaisir.Motscles != null && metaAsaisir.Motscles.Length > 0)
            {
                mMetadonneeCourante.Motscles = metaAsaisir.Motscles.ToArray();
            }
            mMetadonneeCourante.Nature = metaAsaisir.Nature;
            mMetadonneeCourante.Commentaire = metaAsaisir.Commentaire;
            mMetadonneeCourante.Date = DateTime.Now;
            this.MettreAJourControl();
            mPanelMetadonnee.Content = mMetadonneeControl1;
            mPanelMetadonnee.EnableValider(true);
            mPanelMetadonnee.BtnSuivant = "Annuler";
            String titre = "Metadonnee ";
            if (mSujet is ObjetMetier)
            {
                titre = (mSujet as ObjetMetier).GetType().Name + " " + (mSujet as ObjetMetier).Numero;
            }
            else if (mSujet is MesureVariable)
            {
                titre = (mSujet as MesureVariable).GetType().Name + " " + (mSujet as MesureVariable).NomVariable;
            }
            if (metaAsaisir != null)
            {
                if (metaAsaisir.AvantSaisie)
                {
                    // The title is chosen by AvantSaisie: entry when the note is asked for before
                    // entering the item, exit otherwise.
                    titre = "Entrée dans '" + titre + "'";
                }
                else
                {
                    titre = "Sortie de '" + titre + "'";
                }
            }
            mFormMetadonnees = new NonFullScreenForm(titre, mPanelMetadonnee, true);
            mFormMetadonnees.ShowDialog();


        }

        /// <summary>
        /// Builds a fresh note from the edit screen, so the prefilled object is replaced rather
        /// than changed. It links the note to the subject, records sound if needed, saves, and then
        /// closes the session instead of going back to a list.
        /// </summary>
        private void TerminerSaisirMetadonnee()
        {
            mMetadonneeCourante = new Metadonnee();
            this.MettreAjourMetadonnee();
            if (mSujet is ObjetMetier)
            {
                mMetadonneeCourante.ObjetMetier = mSujet as ObjetMetier;
            }
            else if (mSujet is MesureVariable)
            {
                mMetadonneeCourante.MesureVariable = mSujet as MesureVariable;
            }
            // For a sound note, Donnee is replaced by the bare file name only if recording reports
            // success. Otherwise the text typed on the screen is kept.
            if (mMetadonneeCourante.Nature == NatureMetadonnee.Son)
            {
                String fileName = SaisieDao.Instance.MetadonneeFileName(mMetadonneeCourante);
                String relativefileName = Path.GetFileName(fileName);
                // Records to the full path chosen by the DAO, while only the file name part is
                // stored on the note.
                bool triggerok = PInvokeLibrary.WaveIn.Record(fileName);
                if (triggerok)
                {
                    mMetadonneeCourante.Donnee = relativefileName;
                }
            }
            SaisieDao.Instance.AjouterMetadonnee(mMetadonneeCourante);
            MessageBox.Show("La metadonnée " + mMetadonneeCourante.Nom + " a bien été ajoutée", "Metadonnée", MessageBoxButtons.OK,
                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            this.TerminerGestionMetadonnee();
        }

        /// <summary>
        /// Does nothing unless a list session is open. It shows an empty edit screen with the
        /// default name "Metadonnee".
        /// </summary>
        public void DemarrerAjouterMetadonnee()
        {
            if (mPanelMetadonnee == null)
            {
                return;
            }
            mMetadonneeControl1 = new MetadonneeControl1();
            // Notes on a measured variable get the category "Mesure" when the new screen has none.
            // This also meets the rule in EcranValide that at least one category is required.
            if (mSujet is MesureVariable)
            {
                if (mMetadonneeControl1.Categories.Count == 0)
                {
                    mMetadonneeControl1.Categories.Add("Mesure");
                }
            }
            mMetadonneeControl1.NomCourt = "Metadonnee";
            mPanelMetadonnee.Content = mMetadonneeControl1;
            mPanelMetadonnee.EnableValider(true);
            mPanelMetadonnee.BtnSuivant = "Annuler";
            mTypeGestionCourante = TypeGestion.Ajout;
        }

        /// <summary>
        /// Works like TerminerSaisirMetadonnee, but ends by reloading the list in the open dialog
        /// instead of closing it.
        /// </summary>
        private void TerminerAjoutMetadonnee()
        {
            mMetadonneeCourante = new Metadonnee();
            this.MettreAjourMetadonnee();
            if (mSujet is ObjetMetier)
            {
                mMetadonneeCourante.ObjetMetier = mSujet as ObjetMetier;
            }
            else if (mSujet is MesureVariable)
            {
                mMetadonneeCourante.MesureVariable = mSujet as MesureVariable;
            }
            if (mMetadonneeCourante.Nature == NatureMetadonnee.Son)
            {
                String fileName = SaisieDao.Instance.MetadonneeFileName(mMetadonneeCourante);
                String relativefileName = Path.GetFileName(fileName);
                bool triggerok = PInvokeLibrary.WaveIn.Record(fileName);
                if (triggerok)
                {
                    mMetadonneeCourante.Donnee = relativefileName;
                }
            }
            SaisieDao.Instance.AjouterMetadonnee(mMetadonneeCourante);
            MessageBox.Show("La metadonnée " + mMetadonneeCourante.Nom + " a bien été ajoutée", "Metadonnée", MessageBoxButtons.OK,
                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            this.DemarrerGestionMetadonnee(mSujet);
        }

        /// <summary>
        /// Edits the note selected in the list. It does nothing when no session is open or nothing
        /// is selected.
        /// </summary>
        public void DemarrerModifierMetadonnee()
        {
            if (mPanelMetadonnee == null || mMetadonneeControl0 == null || mMetadonneeControl0.MetadonneeSelected == null)
            {
                return;
            }
            mMetadonneeCourante = mMetadonneeControl0.MetadonneeSelected;
            mMetadonneeControl1 = new MetadonneeControl1();
            this.MettreAJourControl();
            mPanelMetadonnee.Content = mMetadonneeControl1;
            mPanelMetadonnee.EnableValider(true);
            mPanelMetadonnee.BtnSuivant = "Annuler";
            mTypeGestionCourante = TypeGestion.Modification;
        }

        /// <summary>
        /// Edits a given note outside a list session and opens its own dialog with the given title.
        /// mSujet is not set here, and TerminerGestionMetadonnee clears it, so
        /// TerminerModifierMetadonnee closes the dialog instead of returning to a list.
        /// </summary>
        public void DemarrerModifierMetadonnee(Metadonnee metadonnee, String titre)
        {
            if (mPanelMetadonnee == null)
            {
                mPanelMetadonnee = new PanelMetadonnee();
            }
            mMetadonneeCourante = metadonnee;
            mMetadonneeControl1 = new MetadonneeControl1();
            this.MettreAJourControl();
            mPanelMetadonnee.Content = mMetadonneeControl1;
            mPanelMetadonnee.EnableValider(true);
            mPanelMetadonnee.BtnSuivant = "Annuler";
            mTypeGestionCourante = TypeGestion.Modification;
            mFormMetadonnees = new NonFullScreenForm(titre, mPanelMetadonnee, true);
            mFormMetadonnees.ShowDialog();

        }

        /// <summary>
        /// Writes the screen values back into the same note object. The stored note therefore
        /// changes in place, and its Date becomes now.
        /// </summary>
        private void TerminerModifierMetadonnee()
        {
            this.MettreAjourMetadonnee();
            if (mMetadonneeCourante.Nature == NatureMetadonnee.Son)
            {
                Boolean modif = true;
                String fileName = SaisieDao.Instance.MetadonneeFileName(mMetadonneeCourante);
                String relativefileName = Path.GetFileName(fileName);
                // If a sound file already exists under the DAO's name for this note, it is kept
                // and linked without recording again. Recording happens only when the file is
                // missing.
                if (File.Exists(fileName))
                {
                    mMetadonneeCourante.Donnee = relativefileName;
                    modif = false;
                }
                if (modif)
                {
                    bool triggerok = PInvokeLibrary.WaveIn.Record(fileName);
                    if (triggerok)
                    {
                        mMetadonneeCourante.Donnee = relativefileName;
                    }
                }
            }
            // Adds the note when the DAO does not hold it yet, for example a note passed to the
            // titled overload that was never stored.
            if (!SaisieDao.Instance.AllMetadonnees.Contains(mMetadonneeCourante))
            {
                SaisieDao.Instance.AjouterMetadonnee(mMetadonneeCourante);
            }
            // With a subject it confirms the change and reloads the list. Without one it closes
            // the dialog and shows no message.
            if (mSujet != null)
            {
                MessageBox.Show("La metadonnée " + mMetadonneeCourante.Nom + " a bien été modifiée", "Metadonnée", MessageBoxButtons.OK,
                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                this.DemarrerGestionMetadonnee(mSujet);
            }
            else
            {
                this.TerminerGestionMetadonnee();
            }
        }

        /// <summary>
        /// Deletes the selected note straight away after a confirmation box. There is no edit
        /// screen, so EcranSuivant is never involved.
        /// </summary>
        public void DemarrerSupprimerMetadonnee()
        {
            if (mPanelMetadonnee == null || mMetadonneeControl0 == null || mMetadonneeControl0.MetadonneeSelected == null)
            {
                return;
            }
            mMetadonneeCourante = mMetadonneeControl0.MetadonneeSelected;
            mTypeGestionCourante = TypeGestion.Suppression;
            this.TerminerSupprimerMetadonnee();
        }

        private void TerminerSupprimerMetadonnee()
        {
            DialogResult confirm = MessageBox.Show("Supprimer la metadonnée " + mMetadonneeCourante.Nom + "?", "Metadonnée", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            if (confirm == System.Windows.Forms.DialogResult.OK)
            {
                SaisieDao.Instance.SuprimerMetadonnee(mMetadonneeCourante);
            }
            // The list is reloaded whether or not the user confirmed the deletion.
            this.DemarrerGestionMetadonnee(mSujet);
        }

        /// <summary>
        /// Checks the given screen. The list is valid when something is selected. The edit screen
        /// needs at least one category and non-empty content, and the first missing field is
        /// highlighted. Any other control counts as valid.
        /// </summary>
        private bool EcranValide(Control control)
        {
            if (control == mMetadonneeControl0)
            {
                return (mMetadonneeControl0.MetadonneeSelected != null);
            }
            else if (control == mMetadonneeControl1)
            {
                if (mMetadonneeControl1.Categories == null || mMetadonneeControl1.Categories.ToList().Count == 0)
                {
                    mMetadonneeControl1.souligneCategories();
                    return false;
                }
                if (String.IsNullOrEmpty(mMetadonneeControl1.Donnee))
                {
                    mMetadonneeControl1.souligneDonnee();
                    return false;
                }
                // Highlights are cleared only when every check passes, so a fixed field stays
                // highlighted until the whole screen is valid.
                mMetadonneeControl1.desouligneTout();
                return true;
            }
            return true;
        }

        /// <summary>
        /// Runs the Terminer step for the current mode once the edit screen is valid. In Saisir
        /// mode an invalid screen only shows highlights, with no message box.
        /// </summary>
        public void EcranSuivant()
        {
            if (mPanelMetadonnee == null)
            {
                return;
            }
            switch (mTypeGestionCourante)
            {
                case TypeGestion.Ajout:
                    if (EcranValide(mMetadonneeControl1))
                    {
                        this.TerminerAjoutMetadonnee();
                    }
                    else
                    {
                        MessageBox.Show("Merci de remplir tous les champs obligatoires");
                    }
                    break;
                case TypeGestion.Modification:
                    // Requires the edit screen to be shown. On the list screen, a leftover
                    // Modification mode would otherwise save the previous note again.
                    if (mPanelMetadonnee.Content == mMetadonneeControl1 && mMetadonneeCourante != null && EcranValide(mMetadonneeControl1))
                    {
                        this.TerminerModifierMetadonnee();
                    }
                    else
                    {
                        MessageBox.Show("Merci de remplir tous les champs obligatoires");
                    }
                    break;
                case TypeGestion.Saisir:
                    if (EcranValide(mMetadonneeControl1))
                    {
                        this.TerminerSaisirMetadonnee();
                    }
                    break;
            }
        }

        /// <summary>
        /// From the edit screen in add or edit mode, it goes back to the list without saving. From
        /// the list, or in Saisir mode, it ends the whole session.
        /// </summary>
        public void EcranPrecedent()
        {
            if (mPanelMetadonnee == null)
            {
                return;
            }
            if (mPanelMetadonnee.Content == mMetadonneeControl1 && mTypeGestionCourante != TypeGestion.Saisir)
            {
                this.DemarrerGestionMetadonnee(mSujet);
            }
            else
            {
                this.TerminerGestionMetadonnee();
            }
        }

        /// <summary>
        /// Copies every field from the edit screen to the current note and sets its date to now.
        /// Lists are copied as arrays, so later changes on the screen do not affect the note.
        /// </summary>
        private void MettreAjourMetadonnee()
        {
            mMetadonneeCourante.Nom = mMetadonneeControl1.NomCourt;
            mMetadonneeCourante.Categorie = mMetadonneeControl1.Categories.ToArray();
            mMetadonneeCourante.Motscles = mMetadonneeControl1.MotsCles.ToArray();
            mMetadonneeCourante.Nature = mMetadonneeControl1.Nature;
            mMetadonneeCourante.Donnee = mMetadonneeControl1.Donnee;
            mMetadonneeCourante.Commentaire = mMetadonneeControl1.Commentaire;
            mMetadonneeCourante.Date = DateTime.Now;
        }

        /// <summary>
        /// Copies the note onto the edit screen, using new lists so editing does not change the
        /// note's arrays. Null categories or keywords leave the screen's lists as they were.
        /// </summary>
        private void MettreAJourControl()
        {
            mMetadonneeControl1.NomCourt = mMetadonneeCourante.Nom;
            if (mMetadonneeCourante.Categorie != null)
            {
                mMetadonneeControl1.Categories = new List<String>(mMetadonneeCourante.Categorie);
            }
            if (mMetadonneeCourante.Motscles != null)
            {
                mMetadonneeControl1.MotsCles = new List<String>(mMetadonneeCourante.Motscles);
            }
            mMetadonneeControl1.Nature = mMetadonneeCourante.Nature;
            mMetadonneeControl1.Donnee = mMetadonneeCourante.Donnee;
            mMetadonneeControl1.Commentaire = mMetadonneeCourante.Commentaire;
        }

        #region Member: IDisposable

        /// <summary>
        /// Libère explicitement les ressources utilisées par l'objet
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Permet de tenter de libérer les ressources avant de détruire l'objet
        /// </summary>
        ~ControleurMetadonnee()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Indiquer si les ressources sont libérées suite à l'invocation de Dispose
        /// par l'utilisateur ou de façon automatique.
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks>Le paramètre est à false si Dispose est invoquée automatiquement par le Garbage Collector.</remarks>
        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose closes the session. The finalizer passes false, so it does
            // no work.
            if (disposing)
            {
                // Libération de l'instanciation
                this.TerminerGestionMetadonnee();
                if (mFormMetadonnees != null)
                {
                    mFormMetadonnees.Dispose();
                }
            }
        }
    

    #endregion
}
}
