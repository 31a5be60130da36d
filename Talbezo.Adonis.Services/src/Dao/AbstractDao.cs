/*
 * Loads and saves one business object, of a type fixed when the DAO is built, to and from a
 * current file through a SerialisationManager. Chargement clears the held object and records the
 * file. Only when that file exists does it create a manager, let the subclass configure it in read
 * mode and load the object. It then always calls the post-load hook. Sauver configures a fresh
 * manager in write mode and writes the held object to the recorded file. Subclasses supply the
 * type, the XML overrides and the two hooks.
 */
#region Directives using

using System;
using Talbezo.Adonis.Transfert;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;

#endregion

namespace Talbezo.Adonis.Services.Dao
{
    public abstract class AbstractDao
    {
        public const string RepertoireAdonis = @"\My Documents\Adonis";

        private string mFichierCourant;
        private object mObjectMetier;
        private Type mTypeObjectMetier;

        /// <summary>
        /// The type is kept for the life of the DAO and passed to every load.
        /// </summary>
        protected AbstractDao(Type typeObjectMetier)
        {
            this.mTypeObjectMetier = typeObjectMetier;
        }

        internal Type TypeObjectMetier
        {
            get { return mTypeObjectMetier; }
        }

        protected object ObjectMetierCourant
        {
            get
            {
                return this.mObjectMetier;
            }
            set
            {
                this.mObjectMetier = value;
            }
        }

        public string FichierCourant
        {
            get
            {
                return this.mFichierCourant;
            }
            protected set
            {
                this.mFichierCourant = value;
            }

        }

        /// <summary>
        /// Derived from the current file, so it depends on a prior Chargement or a subclass setting
        /// FichierCourant; for "\My Documents\Adonis\a.xml" it gives "\My Documents\Adonis".
        /// </summary>
        public string RepertoireCourant
        {
            get
            {
                return Path.GetDirectoryName(this.mFichierCourant);
            }
        }

        /// <summary>
        /// For the example above this gives "\My Documents\Adonis\sons".
        /// </summary>
        public string RepertoireSons
        {
            get
            {
                return Path.Combine(this.RepertoireCourant, "sons");
            }
        }
        protected internal abstract XmlAttributeOverrides AttributesOverrides { get; }

        public virtual void Chargement(string fichier)
        {
            // Cleared first, so loading a missing file leaves no object instead of keeping the
            // previous one.
            this.mObjectMetier = null;
            this.mFichierCourant = fichier;

            SerialisationManager sr = null;
            if (File.Exists(fichier))
            {
                sr = new SerialisationManager();
                this.InitialiseAvantSerialisation(sr, false);

                this.mObjectMetier = sr.Charger(fichier, mTypeObjectMetier);
            }

            // Runs whether or not the file existed; when it did not, the manager passed is null
            // and the object is null, so overrides must accept both.
            this.InitialiseObjetApresChargement(sr);
        }

        /// <summary>
        /// Hook called with writeMode false from Chargement and true from Sauver, before the
        /// manager reads or writes.
        /// </summary>
        protected virtual void InitialiseAvantSerialisation(SerialisationManager sr, bool writeMode)
        {
        }

        public virtual void Sauver()
        {
            try
            {
                SerialisationManager sr = new SerialisationManager();
                this.InitialiseAvantSerialisation(sr, true);

                sr.SauveObjetMetier(mObjectMetier, this.mFichierCourant);
            }
            catch (Exception error)
            {
                // Any exception from configuring or writing is shown to the user here and not
                // rethrown, so callers of Sauver cannot detect a failed save.
                MessageBox.Show("Attention erreur durant la sauvegarde:" + error.Message + "\nVeuillez redémarrer l'application.");
            }
        }

        protected virtual void InitialiseObjetApresChargement(SerialisationManager sManager)
        {
        }
    }
}
