using System;
using Talbezo.Adonis.Services;
using Talbezo.Adonis.Services.Dao;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using System.Windows.Forms;
using Talbezo.Adonis.Transfert;
using Talbezo.Adonis.ModeleMetier.NProjetDeSaisie;
using Talbezo.Adonis.ModeleMetier.NSaisieTerrain;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Talbezo.Adonis.ModeleMetier.NConceptDeBase;
using Talbezo.Adonis.ModeleMetier.NPlateforme;
using Talbezo.Adonis.Communication;

namespace Talbezo.Adonis.Services
{
	public class BureauCommunicationManager
	{
		private const string FichierTransfert = "transfert.xml";
		private const string FichierTransfertZip = "transfert.zip";

		#region Import

		public ProjetDeSaisie ImportDepuisBureau(IBureauImport bureauCommunication, EventHandler eventPhaseChanged)
		{
			int tickAvant = Environment.TickCount;

			if (eventPhaseChanged != null)
				eventPhaseChanged(this, EventArgs.Empty);

			//Create a temporary repository to unpack the document
			string repertoireTmp = Path.Combine(@"\My Documents\Adonis", "tmp");
			if (Directory.Exists(repertoireTmp))
			{
				Directory.Delete(repertoireTmp, true);
			}
			Directory.CreateDirectory(repertoireTmp);

			//Unpacking the zip
			Unzip(bureauCommunication.CreerFluxDEntree(), repertoireTmp);

			//Search the adonis saisie file
			string fileTransfertImport = null;
			string[] filesTmp = Directory.GetFiles(repertoireTmp);
			foreach (string file in filesTmp)
			{
				if (file.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase))
				{
					fileTransfertImport = file;
					break;
				}
			}

			if (fileTransfertImport == null)
			{
				MessageBox.Show("L'archive ne contient pas de projet de saisie", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				return null;
			}

			//Unserialization du fichier
			ImportManager importManager = new ImportManager();

			AdonisVersion doc = importManager.LoadVersion<AdonisVersion>(fileTransfertImport);

			bool ok = true;

			// vérifie version de l'appareil et de l'executeble
			if (doc != null)
			{
				var compatible = doc.CheckCompatibility();
				if (compatible == AdonisVersion.CompatibleVersion.Incompatible)
				{
					//Demande de confirmation pour l'enregistrement des données (version non compatible)
					string message = "Attention la version terrain est {0} alors que la version du fichier est {1}. Le fichier n'est peut être pas compatible. \nVoulez-vous continuer quand même?";
					message = string.Format(message, AdonisVersion.VersionCourante, doc.Version);
					var reponse = MessageBox.Show(message, "Import?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

					ok = reponse == DialogResult.Yes;
				}
				else if (compatible == AdonisVersion.CompatibleVersion.CompatibleObsolete)
				{
					//Demande de mise à jour
					string message = @"La version terrain est {0}. Le fichier est en version {1}. Veuillez mettre à jour l'application dès que possible.";
					message = string.Format(message, AdonisVersion.VersionCourante, doc.Version);
					MessageBox.Show(message, "Version", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
			}
			ProjetDeSaisie projet = null;
			//si l'utilisateur a souhaité que l'enregistrement s'execute
			if (ok)
			{
				//Deserialization du fichier de projet
				projet = importManager.LoadProjetSaisie(fileTransfertImport);
				importManager.Close();
				importManager = null;
				tickAvant = Environment.TickCount;

				if (eventPhaseChanged != null)
					eventPhaseChanged(this, EventArgs.Empty);

				//Copie des données vers le projet courant
				string projetPath = CheminDansRepertoire(@"\My Documents\Adonis", projet.Nom);

				//Regarde si le répertoire existe déjà
				if (Directory.Exists(projetPath))
				{
					//demande la permission d'écraser les données
					string message = string.Format(CultureInfo.CurrentCulture, "Le projet de saisie {0} est déjà déployé sur le PDA \n Voulez vous écraser son contenu?", projet.Nom);
					var reponse = MessageBox.Show(message, "Import - Ecraser projet existant", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					Application.DoEvents();
					if (reponse == DialogResult.Yes)
					{
						Directory.Delete(projetPath, true);
					}
					else
					{
						projet = null;
					}
				}

				//si la copie n'a pas été annulée par l'utilisateur
				if (projet != null)
				{
					//Copie de tous les répertoires des données dans le répertoire du projet en cours
					Directory.CreateDirectory(projetPath);

					File.Copy(fileTransfertImport, Path.Combine(projetPath, "projet.xml"));
					string[] directories = Directory.GetDirectories(repertoireTmp);
					foreach (string directory in directories)
					{
						BureauCommunicationManager.CopyDir(directory, projetPath);
					}
				}

			}
			else
			{
				importManager.Close();
				importManager = null;
				return null;
			}

			if (Directory.Exists(repertoireTmp))
			{
				Directory.Delete(repertoireTmp, true);
			}

			return projet;
		}

		#endregion Import

		#region Export

		public int ExporteVersBureau(IBureauExport bureauCommunication, DescripteurProjetSaisie descProjetSaisie, EventHandler eventPhaseChanged)
		{
			//Recherche des saisies du projet
			string projetPath = Path.Combine(@"\My Documents\Adonis", descProjetSaisie.Nom);
			string[] fichiersSaisies = Directory.GetFiles(projetPath, "Saisie*.xml");

			//Test pour voir si il y a des saisies à exporter
			if (fichiersSaisies.Length == 0)
			{
				string message = string.Format(CultureInfo.CurrentCulture, "Il n'y aucune saisie pour le projet {0}. Exportation impossible !", descProjetSaisie.Nom);
				MessageBox.Show(message, "Export - Bureau", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				return 0;
			}

			if (eventPhaseChanged != null)
				eventPhaseChanged(this, EventArgs.Empty);

			//Chargement en mémoire du modele metier
			ModelMetierDao.Instance.Chargement(descProjetSaisie.Fichier);

			//Parcours des pus du dispositif pour ne conserver que le code de l'état (pour l'envoi des saisie vers le bureau
			ObjetMetierParcours parcours = new ObjetMetierParcours();
			parcours.ParcoursObjetMetier += delegate(object source, ParcoursUniteParcoursEventArgs<ObjetMetier> arg)
			{
				//copie du code etat pour ne supprimer que le code de l'état dans le clone généré
				if (arg.ObjetParcouru.CodeEtat != null)
					arg.ObjetParcouru.CodeEtat = arg.ObjetParcouru.CodeEtat.Clone() as CodeEtat;
			};

			//Parcours des dispositifs
			foreach (Dispositif dispo in ModelMetierDao.Instance.Dispositifs)
			{
				parcours.Parcours(dispo);
			}

			List<object> objetsASauvegarder = new List<object>();
			objetsASauvegarder.Add(ModelMetierDao.Instance.ProjetSaisieCourant);

			//Chargement du document de transfert avec les feuilles de saisie
			SerialisationManager serialisationManager = new SerialisationManager();
			serialisationManager.InitialiseSerialisationSaisie(false);
			foreach (string saisieFile in fichiersSaisies)
			{
				Saisie saisie = serialisationManager.Charger(saisieFile, typeof(Saisie)) as Saisie;
				if (saisie != null && saisie.StatusSaisie == StatutSaisie.TERMINEE)
				{
					//Tous les projets de saisies ont été chargé lors de la récupération dans le bureau, il faut remplacer le projet de saisie chargé avec la saisie
					saisie.ProjetDeSaisie = ModelMetierDao.Instance.ProjetSaisieCourant;
					
					//Pour ce cas les variables dans le projet de saisie sont mal connectées (les variables de saisies ont été recrée, il faut recorrigé cela:
					if(saisie.ProjetDeSaisie.VariablesConnectees != null && saisie.ProjetDeSaisie.VariablesConnectees.Count > 0)
					{
						saisie.VariablesConnectees = new List<Talbezo.Adonis.ModeleMetier.NProjetDeSaisie.Variables.Variable>(saisie.ProjetDeSaisie.VariablesConnectees);
					}
					
					objetsASauvegarder.Add(saisie);
				}

				if (saisie != null)
				{
					saisie.CheminementImpose = false;
					if (saisie.ProjetDeSaisie.CheminementCalcules != null && saisie.ProjetDeSaisie.CheminementCalcules.Count > 0)
					{
						saisie.CheminementImpose = true;
					}
				}
			}

            if (eventPhaseChanged != null)
                eventPhaseChanged(this, EventArgs.Empty);

            serialisationManager.Close();
            GC.Collect();

			//La création du serialisation manager doit se faire avec liens séparés afin de garder les objets en mémoire.
			serialisationManager = new SerialisationManager();
			serialisationManager.InitialiseSerialisationSaisie(true);

            AdonisVersion doc = new AdonisVersion();
            doc.Version = AdonisVersion.VersionCourante;
            objetsASauvegarder.Add(doc);

            XDocument documentTransfertToSerialize = serialisationManager.SerializeObjetMetierXml(objetsASauvegarder);

			//Ouverture du flux de sortie et transfert du document terrain
			Stream stream = bureauCommunication.CreerFluxSortie();
			Zip(stream, documentTransfertToSerialize, projetPath);

            //Fin du transfert, le flux de données va être détruit, il est nécessaire de notifier le service du bureau pour fermer le fluxn
            bureauCommunication.TerminerTransfert();

			return fichiersSaisies.Length;
		}

		#endregion Export

		#region Zip

		/// <summary>
		/// Uncompress the zip
		/// </summary>
		/// <param name="stream">Input stream containing zip</param>
		/// <param name="repertoireTmp">Temporary directory where to decompress</param>
		private static void Unzip(Stream stream, string repertoireTmp)
		{
			ZipInputStream zipStream = new ZipInputStream(stream);
			ZipEntry theEntry;
			while ((theEntry = zipStream.GetNextEntry()) != null)
			{
				try
				{
					//Creating directory if needed
					if (theEntry.IsDirectory)
					{
						string directory = CheminDansRepertoire(repertoireTmp, theEntry.Name);
						if (!Directory.Exists(directory))
						{
							Directory.CreateDirectory(directory);
						}
					}
					else
					{
						//Creating File
						using (FileStream fileStr = new FileStream(CheminDansRepertoire(repertoireTmp, theEntry.Name), FileMode.Create, FileAccess.Write))
						{
							int size;
							byte[] data = new byte[4096];
							do
							{
								size = zipStream.Read(data, 0, data.Length);
								fileStr.Write(data, 0, size);
							} while (size > 0);
							fileStr.Close();
						}
					}
				}
				catch (Exception e)
				{
					Trace.WriteLine("Erreur dans Unzip: " + e.Message);
					zipStream.Close();
					throw;
				}
			}

			zipStream.Close();
		}

		/// <summary>
		/// Builds the full path of an entry and ensures it stays inside the given directory
		/// </summary>
		private static string CheminDansRepertoire(string repertoire, string nom)
		{
			string baseComplet = Path.GetFullPath(repertoire).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string cheminComplet = Path.GetFullPath(Path.Combine(repertoire, nom));
			if (!cheminComplet.StartsWith(baseComplet, StringComparison.OrdinalIgnoreCase))
			{
				throw new IOException("Entrée hors du répertoire de décompression: " + nom);
			}
			return cheminComplet;
		}

		/// <summary>
		/// Compress the deserialized Document which is written in the given stream.
		/// </summary>
		/// <param name="stream">Output stream, will contain the document serialized in XML and the metadata files of the project</param>
		/// <param name="documentTransfertToSerialize">Document contened in the outputStream, which will be serialized in XML file</param>
		/// <param name="repertoireProjet">Project directory</param>
		private void Zip(Stream stream, XDocument documentTransfertToSerialize, string repertoireProjet)
		{
			ZipOutputStream zipStream = new ZipOutputStream(stream);
			zipStream.UseZip64 = UseZip64.Off;
			zipStream.IsStreamOwner = false;

			zipStream.SetLevel(0);

			ZipEntry entry = new ZipEntry(FichierTransfert);
			entry.DateTime = DateTime.Now;

			zipStream.PutNextEntry(entry);

			StreamWriter sw = new StreamWriter(zipStream, System.Text.Encoding.UTF8);
			documentTransfertToSerialize.Save(sw, SaveOptions.DisableFormatting);
			zipStream.CloseEntry();

			//Création d'un fichier bidon pour vérifier au déploiement que le fichier est sur terminal
			entry = new ZipEntry("wap");
			entry.DateTime = DateTime.Now;
			zipStream.PutNextEntry(entry);
			zipStream.CloseEntry();

			//Ajout du contenu du répertoire metadonnees
			string metadonneesDirectory = Path.Combine(repertoireProjet, "metadonnees");
			if (Directory.Exists(metadonneesDirectory))
			{
				List<string> filenames = GetAllFiles(metadonneesDirectory);
				foreach (string file in filenames)
				{
					string entryName = file.Replace(metadonneesDirectory, "metadonnees"); // Makes the name in zip based on the folder
					entry = new ZipEntry(entryName);
					entry.DateTime = DateTime.Now;
					zipStream.PutNextEntry(entry);

					byte[] buffer = new byte[4096]; // 4K is optimum
					using (FileStream fs = File.OpenRead(file))
						StreamUtils.Copy(fs, zipStream, buffer);
					zipStream.CloseEntry();
				}
			}

			zipStream.Finish();
			zipStream.Flush();
			zipStream.Close();
		}

		/// <summary>
		/// Recursive method to find all files in all subdirectories
		/// </summary>
		/// <param name="repertoire">directory root</param>
		static List<string> GetAllFiles(string repertoire)
		{
			List<string> names = new List<string>();
			names.AddRange(Directory.GetFiles(repertoire));

			string[] dirs = Directory.GetDirectories(repertoire);

			foreach (string foldername in dirs)
			{
				names.AddRange(GetAllFiles(foldername));
			}

			return names;
		}

		#endregion Zip

		#region Copy

		public static void CopyDir(string sourceDir, string destDir)
		{
			DirectoryInfo sourceDInfo = new DirectoryInfo(sourceDir);

			if (sourceDInfo.Exists)
			{
				string destDirName;
				if (sourceDInfo.Root.Name != sourceDInfo.Name)
				{
					destDirName = Path.Combine(destDir, sourceDInfo.Name);
					if (!Directory.Exists(destDirName))
					{
						Directory.CreateDirectory(destDirName);
					}
				}
				else
				{
					destDirName = destDir;
				}

				string[] subdirectories = Directory.GetDirectories(sourceDir);

				foreach (string directory in subdirectories)
				{
					CopyDir(directory, destDirName);
				}

				string[] files = Directory.GetFiles(sourceDir);
				string destFichier;
				foreach (string file in files)
				{
					destFichier = Path.Combine(destDirName, Path.GetFileName(file));
					File.Copy(file, destFichier, true);
				}
			}
		}

		#endregion Copy

	}
}
