using System;

namespace Talbezo.Adonis.Transfert
{
    /// <summary>
    /// Erreur lors de la sérialisation ou du chargement d'un fichier
    /// </summary>
    [Serializable]
    public class SerialisationException : Exception
    {
        public SerialisationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
