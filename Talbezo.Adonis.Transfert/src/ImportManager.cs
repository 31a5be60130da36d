/*
 * Loads saved objects by handing every call to one SerialisationManager kept for the manager's
 * lifetime. The ProjetDeSaisie loaders use as, which gives null when the result has another type,
 * while LoadVersion casts with (T) and throws on a type mismatch.
 */
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
namespace Talbezo.Adonis.Transfert
{
	public class ImportManager
	{
		private SerialisationManager mSerialisationManager = new SerialisationManager();

		public ProjetDeSaisie LoadProjetSaisie(string nomFichier)
		{
            return mSerialisationManager.Charger(nomFichier, typeof(Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.ProjetDeSaisie)) as Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.ProjetDeSaisie;
		}

        public T LoadVersion<T>(string nomFichier)
        {
            return (T)mSerialisationManager.Charger(nomFichier, typeof(T));
        }

		public void Close()
		{
			mSerialisationManager.Close();
		}

        public ProjetDeSaisie LoadProjetSaisieXml(string xml)
        {
            return mSerialisationManager.ChargerXml(xml, typeof(ProjetDeSaisie)) as ProjetDeSaisie;
        }

    }
}
