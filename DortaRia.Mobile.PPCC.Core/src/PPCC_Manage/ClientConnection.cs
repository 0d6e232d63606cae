/*
 * Defines the contract for a client connection, which supplies read and write streams, a wait
 * handle, a closed flag and a connection type, and follows the standard dispose pattern. The
 * in-process variant supplies no streams and no handle.
 */
using System;
using System.IO;
using System.Threading;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Client;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
	public abstract class ClientConnectionBase
		:IDisposable
	{
		public abstract Stream StreamRead { get; }
		public abstract Stream StreamWrite { get; }
		public abstract EventWaitHandle SetUpAndReturnWaitHandle { get; }
		public abstract bool IsClosed { get; }

		public abstract ClientConnectionType ConnectionType { get; }

		protected abstract void Dispose(bool disposeManaged);

		/// <summary>
		/// Close only forwards to Dispose, so both end in the subclass's Dispose(true).
		/// </summary>
		public void Close()
		{
			Dispose();
		}

		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization here keeps the finalizer from calling Dispose(false) after
			// resources are already released.
			GC.SuppressFinalize(this);
		}

		~ClientConnectionBase()
		{
			// Passes false so a subclass releases only unmanaged resources, since its managed
			// objects may already be finalized.
			Dispose(false);
		}
	}

	class ClientConnectionInProcess
		:ClientConnectionBase
	{
		public override Stream StreamRead
		{
			// An in-process connection has no streams, so this property and StreamWrite both
			// return null.
			get { return null; }
		}

		public override Stream StreamWrite
		{
			get { return null; }
		}

		public override EventWaitHandle SetUpAndReturnWaitHandle
		{
			get { return null; }
		}

		public override bool IsClosed
		{
			// Always false, even after Dispose, because disposing does nothing for this type.
			get { return false; }
		}

		public override ClientConnectionType ConnectionType
		{
			get { return ClientConnectionType.InProcess; }
		}

		protected override void Dispose(bool disposeManaged)
		{
		}
	}
}
