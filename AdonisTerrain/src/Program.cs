/*
 * Starts the app by ensuring the \My Documents\Adonis folder exists and running the main form's
 * message loop. Any exception escaping the loop goes to traiterErreur, which shows a warning and
 * writes the error to log.txt in that folder.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace AdonisTerrain
{
        /// <summary>
        /// Classe principale du projet.
        /// </summary>
        static class Program
        {
            /// <summary>
            /// Point d'entrée principal de l'application.
            /// </summary>
            [STAThread]
            static void Main()
            {
                // The form is created outside the try so that the ObjectDisposedException handler
                // can still check its state.
                AdonisFormPrincipale formulairePrincipal = new AdonisFormPrincipale();
                try
                {
                    if (!System.IO.Directory.Exists(@"\My Documents\Adonis"))
                        System.IO.Directory.CreateDirectory(@"\My Documents\Adonis");
                    Application.Run(formulairePrincipal);
                }
                catch (System.ObjectDisposedException oDEx)
                {
                    // Disposal errors raised once the main form is already disposed are ignored
                    // without a message or log.
                    if (!formulairePrincipal.IsDisposed)
                    {
                        traiterErreur(oDEx);
                    }
                }
                catch (Exception ex)
                {
                    traiterErreur(ex);
                }

            }

            private static void traiterErreur(Exception ex)
            {
                MessageBox.Show("Une erreur impromptue est survenue. \nMerci de redemarrer l'application." + "\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // This StreamWriter constructor overwrites log.txt, so only the most recent error
                // is kept.
                StreamWriter sw = new StreamWriter(@"\My Documents\Adonis\log.txt");
                sw.WriteLine(ex.Message);
                sw.WriteLine(ex.StackTrace);
                sw.Close();
            }
        }
}
