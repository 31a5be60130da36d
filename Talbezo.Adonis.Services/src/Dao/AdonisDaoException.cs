/*
 * Adds no state of its own; each constructor just forwards its arguments to Exception.
 */
using System;

namespace Talbezo.Adonis.Services.Dao
{
    public class AdonisDaoException : Exception
    {
        public AdonisDaoException()
        {
        }

        public AdonisDaoException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// The underlying failure stays reachable through InnerException.
        /// </summary>
        public AdonisDaoException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
