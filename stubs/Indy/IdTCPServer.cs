// Stand-in for Indy's IdTCPServer unit: a TCP server on System.Net TcpListeners, one per binding
// (DefaultPort on every address when there is none). Each client gets its own thread, which runs
// OnConnect, then OnExecute again and again while the client is connected, then OnDisconnect.
// With no OnExecute, what the client sends is dropped unread.
namespace IdTCPServer
{
	using System;
	using System.Collections.Generic;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading;

	public delegate void TIdServerThreadEvent(IdContext.TIdContext AContext);

	public partial class TIdTCPServer : IdComponent.TIdComponent
	{
		public int DefaultPort;
		public readonly IdSocketHandle.TIdSocketHandles Bindings = new IdSocketHandle.TIdSocketHandles();
		public TIdServerThreadEvent OnConnect;
		public TIdServerThreadEvent OnExecute;
		public TIdServerThreadEvent OnDisconnect;
		readonly List<TcpListener> FListeners = new List<TcpListener>();
		readonly List<IdContext.TIdContext> FContexts = new List<IdContext.TIdContext>();
		bool FActive;

		public TIdTCPServer() { }

		public TIdTCPServer(System.ComponentModel.Component AOwner) : base(AOwner) { }

		/// <summary>Listening or not; set while the view is read, it takes effect in Loaded.</summary>
		public bool Active
		{
			get { return FActive; }
			set
			{
				if (value == FActive) return;
				FActive = value;
				if (Loading) return;
				if (value) Start(); else Stop();
			}
		}

		public override void Loaded()
		{
			base.Loaded();
			if (FActive) Start();
		}

		void Start()
		{
			var bindings = new List<IdSocketHandle.TIdSocketHandle>(Bindings);
			if (bindings.Count == 0) bindings.Add(new IdSocketHandle.TIdSocketHandle());
			foreach (IdSocketHandle.TIdSocketHandle binding in bindings)
			{
				var listener = new TcpListener(binding.IP == "" ? IPAddress.Any : IPAddress.Parse(binding.IP), binding.Port == 0 ? DefaultPort : binding.Port);
				listener.Start();
				FListeners.Add(listener);
				new Thread(() => Accept(listener)) { IsBackground = true }.Start();
			}
		}

		void Stop()
		{
			foreach (TcpListener listener in FListeners) listener.Stop();
			FListeners.Clear();
			lock (FContexts)
				foreach (IdContext.TIdContext context in FContexts) context.Connection.Disconnect();
		}

		void Accept(TcpListener listener)
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				new Thread(() => Run(client)) { IsBackground = true }.Start();
			}
		}

		void Run(TcpClient client)
		{
			var connection = new IdTCPConnection.TIdTCPConnection();
			connection.Socket.Open(client);
			var context = new IdContext.TIdContext(connection);
			lock (FContexts) FContexts.Add(context);
			try
			{
				OnConnect?.Invoke(context);
				while (connection.Connected())
				{
					if (OnExecute != null) OnExecute(context);
					else { connection.Socket.DiscardInput(); Thread.Sleep(50); }
				}
			}
			catch (Exception) { }
			try { OnDisconnect?.Invoke(context); }
			catch (Exception) { }
			connection.Disconnect();
			lock (FContexts) FContexts.Remove(context);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Active = false;
			base.Dispose(disposing);
		}
	}
}

namespace IdTCPServer.Units
{
	/// <summary>The IdTCPServer unit class, whose class constructor initialises the unit.</summary>
	public sealed partial class IdTCPServer { }
}
