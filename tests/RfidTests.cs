using System;
using System.IO;
using System.Reflection;
using Talbezo.Adonis.Communication.Rfid;
using Xunit;

namespace Talbezo.Adonis.Tests
{
    /// <summary>
    /// Reads a tag through RfidReader, the driver stand-in and the native reader stand-in
    /// (stubs/MedioSTX), whose tag in the field is the id written in the file named by MEDIOSTX_TAG.
    /// </summary>
    public class RfidTests : IDisposable
    {
        private readonly string mFichierTag = Path.GetTempFileName();

        public RfidTests()
        {
            Environment.SetEnvironmentVariable("MEDIOSTX_TAG", mFichierTag);
        }

        public void Dispose()
        {
            File.Delete(mFichierTag);
        }

        [Fact]
        public void LitTag_RendLIdDuTagDevantLeLecteur()
        {
            File.WriteAllText(mFichierTag, "E0040100A1B2C3D4");
            using (RfidReader lecteur = new RfidReader())
            {
                // un lecteur abandonné, que le ramasse-miettes finalise, ne retire pas le pilote partagé à celui-ci
                typeof(RfidReader).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new RfidReader(), null);
                Assert.True(lecteur.Connect());
                Assert.Equal("E0040100A1B2C3D4", lecteur.LitTag());
                Assert.Null(lecteur.MessageErreur);
            }
        }

        [Fact]
        public void LitTag_SansTag_RendChaineVide()
        {
            using (RfidReader lecteur = new RfidReader())
            {
                Assert.True(lecteur.Connect());
                Assert.Equal("", lecteur.LitTag());
                Assert.Null(lecteur.MessageErreur);
            }
        }
    }
}
