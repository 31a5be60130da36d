using System;
using System.Drawing.Printing;

namespace Talbezo.Adonis.SuiviSaisie
{
	/// <summary>
    /// Description résumée de ConnexionPrinterException
	/// </summary>
	class ConnexionPrinterException : ApplicationException
	{
		/// <summary>
        /// Constructeur de la classe ConnexionPrinterException
		/// </summary>
        public ConnexionPrinterException(System.String msg)
			: base(msg)
		{
		}

		/// <summary>
        /// Constructeur de la classe ConnexionPrinterException
		/// </summary>
        public ConnexionPrinterException(System.String msg, System.Exception cause)
			: base(msg, cause)
		{
		}
	}
}
