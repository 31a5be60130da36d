using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talbezo.Adonis.Communication;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using Talbezo.Adonis.Services.Dao;
using Talbezo.Adonis.SuiviSaisie;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Les appareils reliés par une liaison série: l'instrument de mesure (RS232Transfert) et
    /// l'imprimante du suivi de saisie. Chacun est un remplaçant (stubs/instrument,
    /// stubs/imprimante) au bout d'un pseudo-terminal que socat crée; le testhost charge
    /// stubs/LignesModem (LD_PRELOAD, voir Tests.csproj) pour que Mono puisse ouvrir le pseudo-terminal.
    /// </summary>
    [Collection("Donnees")]
    public class DevicesTests
    {
        /// <summary>
        /// Four levels up from the test binaries' folder.
        /// </summary>
        private static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs"));

        /// <summary>
        /// Lance socat (directement ou par le script d'un remplaçant) et attend qu'il ait créé le lien du port
        /// </summary>
        private static Process Demarre(string commande, string arguments, string lien)
        {
            // The working directory matters for a relative link such as "BSP9": it is created
            // where the test process resolves it.
            Process process = Process.Start(new ProcessStartInfo(commande, arguments) { UseShellExecute = false, WorkingDirectory = Environment.CurrentDirectory });
            // Waits up to 50 × 100 ms, about 5 s, for socat to create the link.
            for (int i = 0; i < 50 && !File.Exists(lien); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(lien), "socat n'a pas créé " + lien);
            return process;
        }

        private static void Arrete(Process process, string lien)
        {
            process.Kill();
            // Waits for the exit so socat is gone before its link is deleted.
            process.WaitForExit();
            File.Delete(lien);
        }

        [Fact]
        public void RS232Transfert_RecoitLaTrameDeLInstrumentSurDemande()
        {
            ServicesTests.Ouvre(ServicesTests.Importe("EssaiBle"), true);
            DriverCom driver = (DriverCom) ModelMetierDao.Instance.ProjetSaisieCourant.Materiel.Single().Driver;
            // A Guid keeps the link name unique across runs and tests.
            string port = Path.Combine(Path.GetTempPath(), "ttyADONIS" + Guid.NewGuid().ToString("N"));
            // le port choisi dans l'écran d'acquisition
            driver.Port = port;
            // raw and echo=0 pass bytes through unchanged and keep the request from echoing back
            // as if it were a frame. EXEC wires the script's input and output to the
            // pseudo-terminal.
            Process instrument = Demarre("socat", "pty,raw,echo=0,link=" + port + " EXEC:" + Path.Combine(Stubs, "instrument", "instrument.sh"), port);
            try
            {
                using (RS232Transfert transfert = new RS232Transfert())
                using (ManualResetEvent recue = new ManualResetEvent(false))
                {
                    string trame = null;
                    // l'écran d'acquisition ferme le port dès la trame reçue
                    transfert.OnNouvelleTrame += (source, e) => { trame = e.Value; transfert.Close(); recue.Set(); };
                    transfert.Connect(driver);
                    // la requête telle que l'écran d'acquisition l'envoie, \r remplacé
                    transfert.Write(driver.Request.Replace("\\r", "\r"));

                    // Gives the instrument 10 s to answer.
                    Assert.True(recue.WaitOne(10000), "aucune trame");
                    Assert.Equal("$1;42.5\r", trame);
                    // Read(0) still returns the frame after the port is closed.
                    Assert.Equal(trame, transfert.Read(0));
                    // la lecture finie ne touche plus au port fermé: pas d'erreur de liaison
                    Thread.Sleep(1000);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Erreur Liaison Série");
                }
            }
            finally
            {
                Arrete(instrument, port);
            }
        }

        [Fact]
        public void ImpressionContinue_ObjetValideEcritDansLeJournalEtSurLImprimanteSerie()
        {
            ServicesTests.Ouvre(ServicesTests.Importe("EssaiBle"), true);
            // The first object on the path gets a height of 57, which the journal must then print.
            ObjetMetier individu = SaisieDao.Instance.CheminementCourant.Objets[0];
            SaisieDao.Instance.AttacheMesureVariable(new MesureVariableEntiere { Valeur = 57, ObjetMetier = individu, Variable = SaisieDao.Instance.Variables.First(v => v.Nom == "Hauteur"), Horodatage = DateTime.Now });
            string imprime = Path.GetTempFileName();
            // port relatif au dossier courant, comme Mono ouvre "BSP9"
            Process imprimante = Demarre("sh", Path.Combine(Stubs, "imprimante", "imprimante.sh") + " BSP9 " + imprime, "BSP9");
            try
            {
                // la boîte "Connexion imprimante": choisir le port, puis Connexion une fois connecté
                using (System.Windows.Forms.Timer utilisateur = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // After 20 s without a connection, the timer gives up and cancels.
                    DateTime limite = DateTime.Now.AddSeconds(20);
                    utilisateur.Tick += delegate
                    {
                        ConnectionPanel panneau = Application.OpenForms.Cast<Form>().SelectMany(f => Controles(f)).OfType<ConnectionPanel>().FirstOrDefault();
                        if (panneau == null)
                        {
                            return;
                        }
                        // The port list is the combo that offers "BSP9". Single fails if there is
                        // none or more than one.
                        ComboBox ports = Controles(panneau).OfType<ComboBox>().Single(c => c.Items.Contains("BSP9"));
                        // The first tick selects the port. A later tick clicks Connexion once the
                        // button is enabled.
                        if (!"BSP9".Equals(ports.SelectedItem))
                        {
                            ports.SelectedItem = "BSP9";
                        }
                        else if (panneau.BtnConnexion.Enabled)
                        {
                            panneau.BtnConnexion.PerformClick();
                        }
                        else if (DateTime.Now > limite)
                        {
                            // jamais connecté: l'utilisateur renonce
                            Controles(panneau).OfType<Button>().Single(b => b.DialogResult == DialogResult.Cancel).PerformClick();
                        }
                    };
                    utilisateur.Start();
                    // Enabling opens the connection box. The timer's ticks keep running inside
                    // that box's loop, and the using disposes the timer once the box closes.
                    SuiviSaisieManager.Instance.Enable = true;
                }
                // Still enabled after the box closes, so the connection succeeded.
                Assert.True(SuiviSaisieManager.Instance.Enable);
                SuiviSaisieManager.Instance.RegisterMesureVariables(individu, SaisieDao.Instance.GetMesureVariable(individu));
                SuiviSaisieManager.Instance.EndSaisie();
                Assert.False(SuiviSaisieManager.Instance.Enable);

                string journal = File.ReadAllText(Path.Combine(ModelMetierDao.Instance.RepertoireCourant, "SuiviSaisie.txt"));
                Assert.Contains("Projet: EssaiBle\r\nD\u00e9but: ", journal);
                Assert.Contains("individu " + individu.Numero + " (X=" + individu.X + " Y=" + individu.Y + ")\r\n  Hauteur: 57\r\n", journal);
                Assert.Contains("Fin: ", journal);
                // One object was registered between the start and EndSaisie.
                Assert.Contains(" - 1 objet(s)\r\n", journal);
                // l'imprimante reçoit le même texte, sans accents
                string papier = "";
                // Polls for up to 5 s, until the printer's file holds the closing line.
                for (int i = 0; i < 50 && !papier.Contains("objet(s)"); i++)
                {
                    Thread.Sleep(100);
                    papier = File.ReadAllText(imprime);
                }
                // The printer copy matches the journal with é replaced by e.
                Assert.Equal(journal.Replace("\u00e9", "e"), papier);
            }
            finally
            {
                Arrete(imprimante, "BSP9");
                File.Delete(imprime);
            }
        }

        /// <summary>
        /// Controls holds only direct children, so this yields every descendant depth first, each
        /// parent before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Controles(Control parent)
        {
            foreach (Control enfant in parent.Controls)
            {
                yield return enfant;
                foreach (Control descendant in Controles(enfant))
                {
                    yield return descendant;
                }
            }
        }
    }
}
