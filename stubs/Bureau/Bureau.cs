/*
 * Stand-in for the desk application (a host program that no registry serves): only its transfer
 * side, as the device's docking-station channel (BureauImportExportReseau) meets it. The desk
 * listens on port 9050 (the device, a TCP client, reaches it as "PPP_Peer" and retries every
 * second) and sends the mode byte first: 1 for an import, 2 for an export.
 *   zip <Nom> <fichier.zip>   writes the transfer zip of exemples/<Nom> (import by file)
 *   import <Nom>              serves it to the device: 1, 0 (end of the preamble), the zip
 *   export <fichier.zip>      receives the device's zip into the file and lists its entries
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ICSharpCode.SharpZipLib.Zip;

namespace Talbezo.Adonis.Stubs
{
	public static class Bureau
	{
		public const int Port = 9050;
		private const byte ImportMode = 1;
		private const byte ExportMode = 2;

		public static int Main ( string[] args )
		{
			if ( args.Length == 3 && args[0] == "zip" )
			{
				File.WriteAllBytes ( args[2], Zip ( args[1] ) );
			}
			else if ( args.Length == 2 && args[0] == "import" )
			{
				Importe ( args[1] );
			}
			else if ( args.Length == 2 && args[0] == "export" )
			{
				Exporte ( args[1] );
				using ( ZipFile zip = new ZipFile ( args[1] ) )
				{
					foreach ( ZipEntry entree in zip )
					{
						Console.WriteLine ( "{0}\t{1}", entree.Name, entree.Size );
					}
				}
			}
			else
			{
				Console.Error.WriteLine ( "Bureau.exe zip <Nom> <fichier.zip> | import <Nom> | export <fichier.zip>" );
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// The transfer zip of an example project, as the desk exports it: the root <Nom>.xml, then
		/// each subfolder with its own entry before its files (the device creates no parent folder)
		/// </summary>
		public static byte[] Zip ( string nom )
		{
			string dossier = Path.Combine ( AppDomain.CurrentDomain.BaseDirectory, "exemples", nom );
			MemoryStream memoire = new MemoryStream ();
			using ( ZipOutputStream zip = new ZipOutputStream ( memoire ) )
			{
				AjouteFichier ( zip, Path.Combine ( dossier, nom + ".xml" ), nom + ".xml" );
				foreach ( string sousDossier in Directory.GetDirectories ( dossier, "*", SearchOption.AllDirectories ) )
				{
					string relatif = sousDossier.Substring ( dossier.Length + 1 ).Replace ( '\\', '/' ) + "/";
					zip.PutNextEntry ( new ZipEntry ( relatif ) );
					foreach ( string fichier in Directory.GetFiles ( sousDossier ) )
					{
						AjouteFichier ( zip, fichier, relatif + Path.GetFileName ( fichier ) );
					}
				}
			}
			return memoire.ToArray ();
		}

		private static void AjouteFichier ( ZipOutputStream zip, string fichier, string nomEntree )
		{
			zip.PutNextEntry ( new ZipEntry ( nomEntree ) );
			byte[] contenu = File.ReadAllBytes ( fichier );
			zip.Write ( contenu, 0, contenu.Length );
		}

		/// <summary>
		/// Waits for the device, then sends 1, 0 and the zip of the example
		/// </summary>
		public static void Importe ( string nom )
		{
			byte[] zip = Zip ( nom );
			using ( TcpClient appareil = Attend () )
			{
				NetworkStream flux = appareil.GetStream ();
				flux.Write ( new byte[] { ImportMode, 0 }, 0, 2 );
				flux.Write ( zip, 0, zip.Length );
			}
		}

		/// <summary>
		/// Waits for the device, sends 2, then writes what it sends until it closes into the file
		/// </summary>
		public static void Exporte ( string fichier )
		{
			using ( TcpClient appareil = Attend () )
			using ( FileStream sortie = File.Create ( fichier ) )
			{
				NetworkStream flux = appareil.GetStream ();
				flux.WriteByte ( ExportMode );
				flux.CopyTo ( sortie );
			}
		}

		/// <summary>
		/// One connection from the device, on IPv4 or IPv6 alike (whatever PPP_Peer resolves to)
		/// </summary>
		private static TcpClient Attend ()
		{
			TcpListener ecoute = new TcpListener ( IPAddress.IPv6Any, Port );
			ecoute.Server.DualMode = true;
			ecoute.Start ();
			try
			{
				return ecoute.AcceptTcpClient ();
			}
			finally
			{
				ecoute.Stop ();
			}
		}
	}
}
