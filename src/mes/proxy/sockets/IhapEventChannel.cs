/*
 * Wraps one TCP connection as a remoting proxy for OIBEvents and related notification interfaces,
 * so each call made on the transparent proxy is written to the socket and its reply is read back.
 * Invoke finds the called method in a fixed list of interfaces and answers Equals, GetHashCode,
 * shutdown and startup itself. Every other call goes to sendCall. A background thread, started by
 * the startup call, writes a ping whenever nothing has gone out for over 500 ms. Calls and pings
 * share lockObject so their bytes never interleave, and a failed write closes the socket and
 * raises connectionStateChangeListener with "connectionClosed".
 */
using System;
using System.IO;
using com.daltenor.mes.domain;
using System.Reflection;
using System.Net.Sockets;
using System.Threading;
using com.daltenor.artes.ihap;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting;
using com.daltenor.mes.proxy;
using System.Diagnostics;
using com.daltenor.oib;
using com.daltenor.oib.setupcenter.service;
using com.daltenor.oib.traceability.service;
using com.daltenor.oib.monitoring.service;
using com.daltenor.oib.linecontrol.service;
using com.daltenor.oib.boardgatekeeper.service;

namespace com.daltenor.mes.proxy.sockets
{
    /// <summary>
    /// The channel below only ever passes "connectionClosed" as message, itself as sender and its
    /// channelName.
    /// </summary>
    public delegate void PropertyChangeListener(Object sender, String channelName, String message);

    public class IhapEventChannel : RealProxy
    {
        private TcpClient _client = null;

        public String channelName { get; set; }

        public event PropertyChangeListener connectionStateChangeListener;
        /// <summary>
        /// Idle time in milliseconds before the alive thread pings; it checks every 50 ms, so a
        /// ping goes out roughly 500 to 550 ms after the last traffic.
        /// </summary>
        private static int CONNECTION_CHECK_MILLIES = 500;
        /// <summary>
        /// Time of the last call or ping in DateTime ticks (100 ns each). Invoke sets it on entry,
        /// so any call, even one answered locally, postpones the next ping.
        /// </summary>
        private long lastCall = DateTime.Now.Ticks;
        private IhapOutputStream _ios = null;
        private IhapInputStream _iis = null;
        /// <summary>
        /// Held around each call's write-and-read and around each ping, so a ping cannot land
        /// between a call and its reply.
        /// </summary>
        private Object lockObject = new Object();
        /// <summary>
        /// Set by shutdown or by a failed ping; once true the alive loop ends and no further ping
        /// is written.
        /// </summary>
        private bool _isShutdown;

        private Thread aliveThread = null;

        /// <summary>
        /// Both streams wrap the same NetworkStream of the client. The alive thread is only created
        /// here and runs once the proxied startup method is called.
        /// </summary>
        public IhapEventChannel(TcpClient client, String channelName) : base(typeof(OIBEvents))
        {
            lock (typeof(IhapHandler)) {
            }
            this.channelName = channelName;
            _client = client;
            _ios = new IhapOutputStream(_client.GetStream());
            _iis = new IhapInputStream(_client.GetStream());

            //thread to make sure connection is up
            aliveThread = new Thread(new ThreadStart(aliveThreadRun));
        }

        /// <summary>
        /// Sets the flag before closing so the alive thread stops pinging; a failure while closing
        /// is only logged. Listeners are not told here, so callers raise connectionClosed
        /// themselves.
        /// </summary>
        public void shutdown() {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "closing channel" + channelName);
            _isShutdown = true;
            try {
                _client.Close();
            } catch (Exception) {
                LogHandler.log("dalteNor-OIB", TraceEventType.Warning, "closing channel" + channelName + " failed");
            }
        }
      
        public long getLastCall() {
            return lastCall;
        }

        /// <summary>
        /// Socket.Connected reports the state as of the last socket operation; it does not probe
        /// the peer.
        /// </summary>
        public bool isConnected() {
            return _client.Client.Connected;
        }

        public bool isShutdownInProgress() {
            return _isShutdown;
        }

        /// <summary>
        /// Lookup is by name and parameter types, trying OIBEvents first and then each further
        /// interface in turn. The first match wins, so a signature present in two interfaces
        /// resolves to the earlier one.
        /// </summary>
        public override IMessage Invoke(IMessage message) {
            lastCall = DateTime.Now.Ticks;
            IMethodCallMessage msg = (IMethodCallMessage)message;
            try {
                MethodInfo method = typeof(OIBEvents).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                if (method == null) {
                    method = typeof(ISiplaceSetupCenterNotify).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }
                if (method == null) {
                    method = typeof(ITraceability).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }
                if (method == null) {
                    method = typeof(ISetupCenterExternalControl).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }
                if (method == null) {
                    method = typeof(IMonitoringReceiver).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }
                if (method == null) {
                    method = typeof(ILineControlReceiver).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }
                if (method == null) {
                    method = typeof(IAdapterNotify).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }
                if (method == null) {
                    method = typeof(IChangeoverManager).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }
                if (method == null) {
                    method = typeof(IBoardGateKeeper).GetMethod(msg.MethodName, (Type[])msg.MethodSignature);
                }

                if (method == null) {
                    throw new Exception("IHapHandler.cs: methode '" + msg.MethodName + "' nicht in den Interfacen gefunden");
                }

                Object[] args = msg.Args;
                if (msg.MethodName.Equals("Equals")) {
                    return new ReturnMessage(args[0].Equals(this), args, 0, msg.LogicalCallContext, msg);
                } else if (msg.MethodName.Equals("GetHashCode")) {
                    return new ReturnMessage(this.GetHashCode(), args, 0, msg.LogicalCallContext, msg);
                } else if (msg.MethodName.Equals("shutdown")  ) {
                    // Order matters: closing first sets the flag that ends the alive loop, and
                    // only then are listeners told. Closing waits for a ping being written.
                    lock (lockObject) {
                        shutdown();
                    }
                    stopAliveThread();
                    connectionClosed();
                    return new ReturnMessage(null, args, 0, msg.LogicalCallContext, msg);
                } else if (msg.MethodName.Equals("startup")  ) {
                    // Thread.Start throws ThreadStateException if startup comes a second time;
                    // that is returned to the caller like any other exception.
                    aliveThread.Start();
                    return new ReturnMessage(null, args, 0, msg.LogicalCallContext, msg);
                }

                Object result = sendCall(method, args);

                return new ReturnMessage(result, args, 0, msg.LogicalCallContext, msg);
            } catch (TargetInvocationException ex) {
                return new ReturnMessage(ex.GetBaseException(), msg);
            } catch (Exception ex) {
                return new ReturnMessage(ex.GetBaseException(), msg);
            }
        }

        /// <summary>
        /// Writes one call and blocks for its reply under lockObject. Any failure, including a
        /// fault reply, is logged, shuts the channel, tells the listeners and is thrown on.
        /// </summary>
        private Object sendCall(MethodInfo method, Object[] args) {
            lock (lockObject) {
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "Send event '" + method.Name + "' to socket " + _client.Client.RemoteEndPoint +" on "+ channelName);
                Object returnValue = null;
                            
                try {
                    //boolean information: client-event
                    _ios.writeBoolean(false);
                    _ios.call(method, args);
                    _ios.Flush();
                    // Blocks until the reply arrives. Any reply that is not a success reply is
                    // cast to a fault reply, so an unexpected reply type also ends in the catch
                    // below.
                    IhapReply reply = _iis.readReply();
                    if (reply is IhapSuccessReply) {
                        returnValue = ((IhapSuccessReply)reply).getReturnValue();
                    } else {
                        IhapFaultReply ifr = (IhapFaultReply)reply;
                        // NOT_IMPLEMENTED becomes NotImplementedException, and every other fault
                        // code becomes IhapProtocolException carrying the peer's message.
                        switch (ifr.getFaultCode()) {
                            case FaultCode.NOT_IMPLEMENTED:
                                throw new NotImplementedException(ifr.getMessage());
                            case FaultCode.PROTOCOL:
                                throw new IhapProtocolException(ifr.getMessage(), null);
                            default:
                                throw new IhapProtocolException(ifr.getMessage(), null);
                        }
                    }
                } catch (Exception e1) {
                    //failed sending event: reset
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "Error while sending event call on " + channelName + ":" + e1.Message + "\n" + e1.StackTrace);
                    // This runs while lockObject is still held, so listeners are raised inside the
                    // lock. The bare throw keeps the original stack trace for Invoke.
                    shutdown();
                    connectionClosed();
                    throw;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Raises the event synchronously on the current thread: the caller's thread from Invoke or
        /// sendCall, or the alive thread after a failed ping.
        /// </summary>
        protected void connectionClosed() {
            if (connectionStateChangeListener != null) {
                connectionStateChangeListener(this, channelName, "connectionClosed");
            }
        }
        /// <summary>
        /// Example: with lastCall 6,000,000 ticks ago, dividing by 10,000 ticks per millisecond
        /// gives 600 ms, which is above 500, so a ping is written.
        /// </summary>
        public void aliveThreadRun() {
            while (!_isShutdown && aliveThread.ThreadState == System.Threading.ThreadState.Running) {
                try {
                    // An Interrupt from stopAliveThread breaks this sleep; the exception is
                    // logged, and the loop condition then sees _isShutdown.
                    Thread.Sleep(50);
                } catch (Exception) {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "interrupted for "+channelName);
                }
                
                if ((DateTime.Now.Ticks - lastCall) / TimeSpan.TicksPerMillisecond > CONNECTION_CHECK_MILLIES) {
                    try {
                        lock (lockObject) {
                            // Checked again inside the lock because shutdown may have run while
                            // this thread waited for a call to finish.
                            if (!_isShutdown && aliveThread.ThreadState == System.Threading.ThreadState.Running) {
                                //boolean information: ping
                                _ios.writeBoolean(true);
                                _ios.Flush();
                                lastCall = DateTime.Now.Ticks;
                            }
                        }
                    } catch (Exception) {
                        // A failed ping marks the channel shut and closes the socket. The finally
                        // tells listeners even when closing throws.
                        try {
                            try {
                                _isShutdown = true;
                                _client.Close();
                            } catch (IOException e1) {
                                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "shutdown connection problem for " + channelName, e1);
                            }
                        } finally {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "detected broken connection for " + channelName + " because Server closed port");
                            connectionClosed();
                        }
                    }
                }
            }
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "channel shut down finished for "+channelName);
        }

        private void stopAliveThread() {
            // From another thread a sleeping alive thread shows WaitSleepJoin, not Running, so
            // this wakes it from its 50 ms sleep. A thread that has ended is left alone.
            if (aliveThread.IsAlive && aliveThread.ThreadState != System.Threading.ThreadState.Running) {
                aliveThread.Interrupt();
            }
        }
    }
}
