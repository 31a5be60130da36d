/*
 * Reports a serial port that could not be opened or configured, carrying a message and optionally
 * the causing exception.
 */
using System;

namespace Talbezo.Adonis.Communication
{
	public class ConnectionException : Exception
	{
		#region Constructeurs

		public ConnectionException ()
		{
		}

		public ConnectionException ( string message ) : base ( message )
		{
		}

		public ConnectionException ( string message , Exception ex ) : base ( message , ex )
		{
		}

		#endregion
	}
}
