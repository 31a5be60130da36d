/*
 * Declares the two contracts a transfer channel fulfils: prepare the transfer, hand out one
 * stream, then end it.
 */
using System;
using System.IO;

namespace Talbezo.Adonis.Communication
{
	#region Interfaces

	public interface IBureauImport : IDisposable
	{
		bool InitialiseImport();
		Stream CreerFluxDEntree();
		void TerminerTransfert();
	}

	public interface IBureauExport : IDisposable
	{
		bool InitialiseExport(string nom);
		Stream CreerFluxSortie();
		void TerminerTransfert();
	}

	#endregion

}
