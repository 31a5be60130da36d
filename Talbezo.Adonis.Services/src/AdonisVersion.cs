/*
 * Compares the version string stored with a transfer document against the fixed current version
 * and sorts the result into three outcomes. The caller sets Version, for instance after loading it
 * from a file, and then calls CheckCompatibility.
 */
using System;

namespace Talbezo.Adonis.Services
{
    public sealed class AdonisVersion
    {
        #region Enum

        public enum CompatibleVersion
        {
            Compatible,
            Incompatible,
            CompatibleObsolete
        }

        #endregion

        #region Constantes

        /// <summary>
        /// Numero de version adonis courante
        /// </summary>
        public static string VersionCourante
        {
            get
            {
                return "7.2";
            }
        }

        #endregion

        #region Proprietes

        /// <summary>
        /// Version de l'éxécutable à l'origine du document de transfert
        /// </summary>
        public string Version;

        #endregion

        #region Methodes

        /// <summary>
        /// Only the first two dot-separated parts matter. With current "7.2": "7.2" and "7.1" give
        /// Compatible, "7.3" gives CompatibleObsolete, and "8.2" or "7.2.1" give Incompatible.
        /// </summary>
        public CompatibleVersion CheckCompatibility()
        {
            CompatibleVersion compatible = CompatibleVersion.Compatible;
            if (!VersionCourante.Equals(Version))
            {
                string[] splitTabl = VersionCourante.Split(new char[] { '.' });
                string[] splitTablDoc = Version.Split(new char[] { '.' });

                // A different part count or a different major part is Incompatible without looking
                // further.
                if (splitTabl.Length != splitTablDoc.Length || splitTabl.Length == 0 || !string.Equals(splitTabl[0], splitTablDoc[0]))
                {
                    compatible = CompatibleVersion.Incompatible;
                }
                else
                {
                    if (splitTabl.Length > 1)
                    {
                        try
                        {
                            // If either minor part is not an integer, the parse exception is
                            // swallowed and the result stays Compatible.
                            int versionDoc = int.Parse(splitTablDoc[1]);
                            int ver = int.Parse(splitTabl[1]);
                            if (ver < versionDoc)
                            {
                                compatible = CompatibleVersion.CompatibleObsolete;
                            }
                        }
                        catch { }
                    }
                }
            }

            return compatible;
        }
        #endregion
    }
}
