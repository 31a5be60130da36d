using System;
using System.IO;
using System.Linq;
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
    /// La station d'accueil (001 BureauImportExportReseau) face au bureau de remplacement (stubs/Bureau)
    /// </summary>
    [Collection("StationAccueil")]
    public class BureauTests
    {
        /// <summary>
        /// Lance l'action sur le fil de l'écran après le délai, pendant que l'écran d'attente est modal
        /// </summary>
        private static Timer Apres(int delai, Action action)
        {
            Timer timer = new Timer { Interval = delai };
            timer.Tick += delegate { timer.Stop(); action(); };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ImportParStation_LeFluxDonneLeZipDeLExemple()
        {
            Task bureau = Task.Run(() => Bureau.Importe("EssaiBle"));
            using (BureauImportExportReseau station = new BureauImportExportReseau())
            using (Apres(30000, station.Dispose))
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
            using (BureauImportExportReseau station = new BureauImportExportReseau())
            using (Apres(30000, station.Dispose))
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
            using (BureauImportExportReseau station = new BureauImportExportReseau())
            using (Apres(2500, () =>
            {
                NonFullScreenForm ecran = Application.OpenForms.OfType<NonFullScreenForm>().Single(f => f.Content is AttenteReseauControl);
                ((Button)ecran.Controls.Find("mBtnAnnuler", true)[0]).PerformClick();
            }))
            {
                Assert.False(station.InitialiseImport());
            }
            Assert.True(bureau.Wait(5000));
            Assert.Equal(0, new FileInfo(recu).Length);
        }
    }
}
