using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Talbezo.Adonis.Communication;
using Talbezo.Adonis.Ihm;
using Talbezo.Adonis.Stubs;
using Xunit;

// Le bureau tourne sur une tâche à part; les tests l'attendent sur leur propre fil, celui des écrans
#pragma warning disable xUnit1031

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// L'écran d'attente modal prend le focus: ces tests ne tournent pas en même temps que les autres écrans
    /// </summary>
    [CollectionDefinition("StationAccueil", DisableParallelization = true)]
    public class StationAccueil
    {
    }

    /// <summary>
    /// La station d'accueil (BureauImportExportReseau) face au bureau de remplacement (stubs/Bureau)
    /// </summary>
    [Collection("StationAccueil")]
    public class BureauTests
    {
        /// <summary>
        /// Lance l'action sur le fil de l'écran après le délai, pendant que l'écran d'attente est modal,
        /// puis à chaque délai tant qu'elle rend faux
        /// </summary>
        private static Timer Apres(int delai, Func<bool> action)
        {
            Timer timer = new Timer { Interval = delai };
            timer.Tick += delegate { if (action()) timer.Stop(); };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// À la fin du test, réussi ou non: un bureau qui attend encore l'appareil reçoit une connexion et
        /// quitte le port, qu'un test suivant trouve libre
        /// </summary>
        internal sealed class Garde : IDisposable
        {
            private readonly Task mBureau;

            internal Garde(Task bureau)
            {
                mBureau = bureau;
            }

            public void Dispose()
            {
                for (int essai = 0; essai < 50 && !mBureau.IsCompleted; essai++)
                {
                    try
                    {
                        new TcpClient("127.0.0.1", Bureau.Port).Close();
                    }
                    catch (SocketException)
                    {
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void ImportParStation_LeFluxDonneLeZipDeLExemple()
        {
            Task bureau = Task.Run(() => Bureau.Importe("EssaiBle"));
            using (new Garde(bureau))
            using (BureauImportExportReseau station = new BureauImportExportReseau())
            using (Apres(30000, () => { station.Dispose(); return true; }))
            {
                Assert.True(station.InitialiseImport());

                ZipInputStream zip = new ZipInputStream(station.CreerFluxDEntree());
                ZipEntry entree = zip.GetNextEntry();
                Assert.Equal("EssaiBle.xml", entree.Name);
                Assert.Equal(File.ReadAllText(TransfertTests.Exemple("EssaiBle")), new StreamReader(zip).ReadToEnd());
                zip.Close();
            }
            Assert.True(bureau.Wait(5000));
        }

        [Fact]
        public void ExportParStation_LesOctetsArriventDansLeFichierDuBureau()
        {
            string recu = Path.GetTempFileName();
            Task bureau = Task.Run(() => Bureau.Exporte(recu));
            byte[] envoye = Bureau.Zip("EssaiMais");
            using (new Garde(bureau))
            using (BureauImportExportReseau station = new BureauImportExportReseau())
            using (Apres(30000, () => { station.Dispose(); return true; }))
            {
                Assert.True(station.InitialiseExport("EssaiMais"));
                station.CreerFluxSortie().Write(envoye, 0, envoye.Length);
                station.TerminerTransfert();
            }
            Assert.True(bureau.Wait(5000));
            Assert.Equal(envoye, File.ReadAllBytes(recu));
        }

        /// <summary>
        /// Un bureau en export ne répond pas à un import: l'appareil attend jusqu'à l'annulation
        /// </summary>
        [Fact]
        public void ImportParStation_BureauEnExport_AttendPuisAnnule()
        {
            string recu = Path.GetTempFileName();
            Task bureau = Task.Run(() => Bureau.Exporte(recu));
            using (new Garde(bureau))
            using (BureauImportExportReseau station = new BureauImportExportReseau())
            // annulé une fois que le bureau a vu l'appareil se connecter et repartir
            using (Apres(500, () =>
            {
                NonFullScreenForm ecran = Application.OpenForms.OfType<NonFullScreenForm>().SingleOrDefault(f => f.Content is AttenteReseauControl);
                if (!bureau.IsCompleted || ecran == null)
                    return false;
                ((Button)ecran.Controls.Find("mBtnAnnuler", true)[0]).PerformClick();
                return true;
            }))
            {
                Assert.False(station.InitialiseImport());
            }
            Assert.True(bureau.Wait(5000));
            Assert.Equal(0, new FileInfo(recu).Length);
        }
    }
}
