/*
 * Helpers shared by the screens for their hosting form and for focus: find the form that holds a
 * control, close a dialog from any thread, give focus later through a one-shot timer or through
 * the tab page that holds the control, find the focused control, and let Enter move to the next
 * control. They are extension methods, so both FormUtil.X(c) and c.X() are used.
 */
using System;
using System.Windows.Forms;

namespace Talbezo.Adonis.Ihm
{
    /// <summary>
    /// Utilitaires de formulaires et de focus
    /// </summary>
    public static class FormUtil
    {
        /// <summary>
        /// Délai avant de donner le focus, en millisecondes
        /// </summary>
        private const int DelaiFocus = 100;

        /// <summary>
        /// Donne le formulaire contenant le controle, null si aucun
        /// </summary>
        public static Form GetParentForm(this Control control)
        {
            return control == null ? null : control.FindForm();
        }

        /// <summary>
        /// Ferme la boite de dialogue avec le résultat donné, y compris depuis un autre thread
        /// </summary>
        public static void CloseDialog(this Form form, DialogResult resultat)
        {
            if (form == null || form.IsDisposed)
            {
                return;
            }

            if (form.InvokeRequired)
            {
                form.Invoke(new MethodInvoker(() => CloseDialog(form, resultat)));
                return;
            }

            // Une boite modale se ferme en recevant son résultat
            form.DialogResult = resultat;
            if (!form.Modal)
            {
                form.Close();
            }
        }

        /// <summary>
        /// Ferme la boite de dialogue qui contient le controle
        /// </summary>
        public static void CloseParentDialog(this Control control, DialogResult resultat)
        {
            CloseDialog(GetParentForm(control), resultat);
        }

        /// <summary>
        /// Donne le focus au controle après un court délai (une seule fois)
        /// </summary>
        public static void DonneFocusAvecTimer(this Control control)
        {
            Timer timer = new Timer();
            timer.Interval = DelaiFocus;
            timer.Tick += delegate(object source, EventArgs args)
            {
                timer.Enabled = false;
                timer.Dispose();
                if (!control.IsDisposed)
                {
                    control.Focus();
                }
            };
            timer.Enabled = true;
        }

        /// <summary>
        /// Sélectionne les onglets contenant le controle puis lui donne le focus
        /// </summary>
        public static void DonneFocusTab(this Control control)
        {
            for (Control parent = control; parent != null; parent = parent.Parent)
            {
                TabPage page = parent as TabPage;
                TabControl onglets = page == null ? null : page.Parent as TabControl;
                if (onglets != null && onglets.SelectedTab != page)
                {
                    onglets.SelectedTab = page;
                }
            }
            control.Focus();
        }

        /// <summary>
        /// Cherche le controle ayant le focus parmi le controle et ses descendants
        /// </summary>
        public static Control FindFocusedControl(this Control control)
        {
            if (control.Focused)
            {
                return control;
            }
            foreach (Control enfant in control.Controls)
            {
                Control trouve = FindFocusedControl(enfant);
                if (trouve != null)
                {
                    return trouve;
                }
            }
            return null;
        }

        /// <summary>
        /// La touche Entrée passe au controle suivant, parmi les descendants du controle
        /// </summary>
        public static void GereChangeFocusSurReturn(this Control control)
        {
            GereChangeFocusSurReturn(control, control);
        }

        private static void GereChangeFocusSurReturn(Control racine, Control control)
        {
            foreach (Control enfant in control.Controls)
            {
                enfant.KeyDown += delegate(object source, KeyEventArgs e)
                {
                    // Une touche déjà traitée par le controle lui-même n'est pas reprise
                    if (e.KeyCode == Keys.Return && !e.Handled)
                    {
                        e.Handled = racine.SelectNextControl((Control)source, true, true, true, true);
                    }
                };
                GereChangeFocusSurReturn(racine, enfant);
            }
        }
    }
}
