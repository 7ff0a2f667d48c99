/*
 * Accepts TCP clients on one port and keeps a list of live IhapHandler instances. The constructor
 * starts listening, then starts two threads. The accept thread wraps each client in a handler that
 * shares one service object and subscribes to its disconnect event. The alive-check thread wakes
 * once a minute and drops handlers whose socket is no longer connected. Handlers leave the list
 * through ClientDisconnected or the alive check; changes to the list happen under a lock on the
 * list, which is also the monitor the checker waits on. Shutdown stops the listener, wakes the
 * checker and shuts down the remaining connections.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.daltenor.oib;
using com.daltenor.mes.proxy.business;
using System.Collections.Generic;
using System.Runtime.Remoting.Proxies;

namespace com.daltenor.mes.proxy.sockets
{
    public class SocketAdapter
    {
        private readonly TcpListener _listener;
        private readonly IAdapterControl _adapterControl;
        private readonly OIBServiceImpl _serviceImpl;

        /// <summary>
        /// Walks the list backwards, so RemoveAt does not shift entries not yet visited; handlers
        /// are matched by reference.
        /// </summary>
        public void ClientDisconnected(IhapHandler iHapHandler)
        {
            lock (_channels)
            {
                for (int i = _channels.Count - 1; i >= 0; i--)
                {
                    IhapHandler socketObject = _channels[i];
                    if (socketObject == iHapHandler)
                    {
                        _channels[i].shutdown();
                        _channels.RemoveAt(i);
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Remove socket connection.");
                    }
                }
            }
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "Nr of active connections: " + _channels.Count);
        }

        private readonly IList<IhapHandler> _channels = new List<IhapHandler>();

        /// <summary>
        /// Set only by Shutdown; both background threads check it at the top of their loops.
        /// </summary>
        private bool _isShutdown = false;

        public SocketAdapter(int listeningPort, IAdapterControl adapterControl, OIBServiceImpl serviceImpl)
        {
            _listener = new TcpListener(IPAddress.Any, listeningPort);
            // Binding happens in the constructor, so a port that is already in use throws here,
            // before either thread starts.
            _listener.Start();

            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Listen on port " + listeningPort);

            _adapterControl = adapterControl;
            _serviceImpl = serviceImpl;

            var thread = new Thread(Run);
            thread.Start();

            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Startup dalteNor OIB Proxy finished.");

            var threadCheckAlive = new Thread(RunCheckAlive);
            threadCheckAlive.Start();
        }

        public void Run()
        {
            System.Threading.Thread.CurrentThread.Name = "SocketAdapter";

            while (!_isShutdown)
            {
                TcpClient client;

                try
                {
                    // Blocks until a client connects; once Shutdown stops the listener it throws
                    // SocketException, which is logged, and the loop then sees _isShutdown.
                    client = _listener.AcceptTcpClient();
                }
                catch (SocketException ex)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "Accepting new socket connection failed", ex);
                    continue;
                }

                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Incoming socket connection from " + client.Client.RemoteEndPoint);

                // The handler starts its reader thread in its constructor, so it may already be
                // serving requests before it is added to the list.
                IhapHandler channel = new IhapHandler(client, _serviceImpl);
                channel.setAdapterControl(_adapterControl);
                channel.ClientDisconnected += this.ClientDisconnected;

                lock (_channels)
                {
                    _channels.Add(channel);
                }
            }

        }

        public void RunCheckAlive()
        {
            System.Threading.Thread.CurrentThread.Name = "CheckAliveThread";
            while (!_isShutdown)
            {
                bool needModification = false;

                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "registered incoming socket connections: " + _channels.Count);
                try
                {
                    lock (_channels)
                    {
                        for (int index = _channels.Count - 1; index >= 0; index--)
                        {
                            IhapHandler channel = _channels[index];
                            // isConnected follows the socket's last operation, so a client that
                            // drops silently is only noticed after a read or write has failed.
                            if (!channel.isConnected())
                            {
                                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "remove disconnected incoming socket connection for " + channel.getName());
                                _channels.Remove(channel);
                                needModification = true;
                            }
                            else
                            {
                                LogHandler.log("dalteNor-OIB", TraceEventType.Information, channel.getName() + " channel last used: " + new DateTime(channel.getLastCall()));
                            }
                        }
                    }
                    if (needModification)
                    {
                        LogHandler.log("dalteNor-OIB", TraceEventType.Information, "remaining open incoming socket connections after cleanup: " + _channels.Count);
                    }
                }
                catch (Exception)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "service channel listing interrupted");
                }

                lock (_channels)
                {
                    if (!_isShutdown)
                    {
                        // Waits at most 60000 ms, one minute, and Shutdown's PulseAll ends the
                        // wait early; checking _isShutdown inside the lock prevents a full
                        // minute's wait when Shutdown pulsed before this thread took the lock.
                        Monitor.Wait(_channels, 60000);
                    }
                }
            }
        }

        public void Shutdown()
        {
            _isShutdown = true;
            try
            {
                // Stopping the listener makes the blocked accept call throw, which lets the accept
                // thread leave its loop.
                _listener.Stop();
                lock (_channels)
                {
                    Monitor.PulseAll(_channels);
                    // Only handlers that still report a connection are shut down, but the list is
                    // cleared either way.
                    foreach (IhapHandler socketObject in _channels)
                    {
                        if (socketObject.isConnected())
                        {
                            socketObject.shutdown();
                        }
                    }
                    _channels.Clear();
                }
            }
            catch
            {
            }
            // Logged even when stopping failed, because errors above are swallowed.
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Listen port closed.");
        }
    }
}
