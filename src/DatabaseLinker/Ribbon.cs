using System;
using Elnerex.MindManager.Interop;

namespace DatabaseLinker
{
	internal class Ribbon : IDisposable
	{
		public Ribbon(Application application) { }
		public void UpdateConnections() { }
		public void Dispose() { }
	}
}
