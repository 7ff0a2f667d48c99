/*
 * Connects one TCP client to the service in both directions over a single pair of streams. A
 * background thread reads incoming calls, looks each one up by its overload name in a shared
 * method table, invokes it on the service object and writes back a success or fault reply. The
 * class is also a RealProxy for OIBEvents: calls made through its transparent proxy arrive in
 * Invoke, are matched against a fixed list of interfaces and are forwarded to the client by
 * sendCall, which waits for the client's reply. Receiving and sending take the same lock, and each
 * message starts with a boolean, false marking a call. Stream errors shut the handler down and
 * raise ClientDisconnected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Net.Sockets;
using System.Threading;
using com.daltenor.mes.domain;
using com.daltenor.artes.ihap;
using com.daltenor.artes.ihap.serialize;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Remoting.Proxies;
using com.daltenor.oib.setupcenter.service;
using com.daltenor.oib;
using com.daltenor.oib.monitoring.service;
using com.daltenor.mes.proxy.business;
using com.daltenor.oib.linecontrol.service;
using com.daltenor.oib.traceability.service;
using com.daltenor.oib.boardgatekeeper.service;

namespace com.daltenor.mes.proxy.sockets
{
    /// <summary>
    /// Raised with the handler whose client went away, so that the owner can drop it from its list.
    /// </summary>
    public delegate void ClientDisconnectedHandler(IhapHandler iHapHandler);

    /// <summary>
    /// Each instance owns one connection and its reader thread, and the constructor starts that
    /// thread right away.
    /// </summary>
    public class IhapHandler : RealProxy
    {
        /// <summary>
        /// Shared by all handlers and filled once by initMethodMap; it maps protocol overload names
        /// to the methods of OIBService and of every interface it extends.
        /// </summary>
        private static IDictionary<string, MethodInfo> _methodMap;
        /// <summary>
        /// Counts handlers created in this process, so the first handler gets number 1, the second
        /// 2, and so on; the number appears in getName and in thread names.
        /// </summary>
        private static int handlerCounter;
        private int handlerNr;

        private TcpClient _client;
        private IhapOutputStream _ios;
        private IhapInputStream _iis;
        private OIBServiceImpl _serviceImpl;
        /// <summary>
        /// Set by shutdown; the Run loop checks it before each read.
        /// </summary>
        private bool _isShutdown;

        /// <summary>
        /// Held for a whole receive or a whole send, so a request and its reply are never mixed
        /// with traffic going the other way.
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Tick count of the last call handled in either direction, starting at construction; the
        /// alive check only logs it.
        /// </summary>
        private long lastCall = DateTime.Now.Ticks;

        public IhapHandler(TcpClient client, OIBServiceImpl oibServiceImpl)
            : base(typeof(OIBEvents))
        {
            // Locking on the type makes the increment and the copy into handlerNr one step, even
            // when two handlers are built at the same time.
            lock (typeof(IhapHandler))
            {
                handlerCounter++;
                handlerNr = handlerCounter;
            }

            _client = client;

            _serviceImpl = oibServiceImpl;

            // Builds the shared table before the reader thread starts, because receiveCall looks
            // up every incoming name in it.
            initMethodMap();

            // The streams are created on this thread inside Run, not in the constructor.
            Thread thread = new Thread(Run);
            thread.Start();
        }

        public event ClientDisconnectedHandler ClientDisconnected;

        private static void initMethodMap()
        {
            // An earlier handler has already built the table.
            if (_methodMap != null)
            {
                return;
            }

            _methodMap = new Dictionary<string, MethodInfo>();
            // The mapping produces the key for each method, and receiveCall looks up the name read
            // from the incoming call, so both sides must use the same naming scheme.
            ProtocolMapping protocolMapping = new ProtocolMapping_v1();

            foreach (MethodInfo info in typeof(OIBService).GetMethods())
            {
                // Dictionary.Add throws on a duplicate key, so two methods with the same overload
                // name stop initialization.
                _methodMap.Add(protocolMapping.getOverloadMethodName(info), info);
            }

            // GetMethods on an interface type does not return the members of the interfaces it
            // extends, so each base interface is walked separately.
            Type[] types = typeof(OIBService).GetInterfaces();
            foreach (Type t in types)
            {
                foreach (MethodInfo info in t.GetMethods())
                {
                    _methodMap.Add(protocolMapping.getOverloadMethodName(info), info);
                }
            }
        }

        public void shutdown()
        {
            // Set first, so the Run loop stops after its current read even if closing below fails.
            _isShutdown = true;

            // Errors from shutting down the service or closing the client are swallowed, so
            // calling this again does not throw.
            try
            {
                _serviceImpl.Shutdown();
                _client.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// DateTime ticks; new DateTime(value) turns the value back into a time.
        /// </summary>
        public long getLastCall()
        {
            return lastCall;
        }

        public bool isConnected()
        {
            // Socket.Connected reflects the most recent operation, so it stays true until a read
            // or write has failed.
            return _client.Client != null && _client.Client.Connected;
        }

        public string getName()
        {
            return "IhapHandler" + handlerNr;
        }

        public bool isShutdownInProgress()
        {
            return _isShutdown;
        }

        /// <summary>
        /// Handles every method called through the transparent proxy. The result, or any exception,
        /// is packed into a ReturnMessage, and the proxied call returns that result or rethrows
        /// that exception to its caller.
        /// </summary>
        public override IMessage Invoke(IMessage message)
        {
            this.lastCall = DateTime.Now.Ticks;

            IMethodCallMessage methodCallMessage = (IMethodCallMessage)message;
            try
            {

                // Searches OIBEvents first and then each further interface in turn, by name and
                // parameter types; the first match wins, so an earlier interface hides a method
                // with the same signature in a later one.
                System.Reflection.MethodInfo mi = typeof(OIBEvents).GetMethod(methodCallMessage.MethodName,
                    (System.Type[])methodCallMessage.MethodSignature);

                if (mi == null)
                {
                    mi = typeof(ISiplaceSetupCenterNotify).GetMethod(methodCallMessage.MethodName,
                        (System.Type[])methodCallMessage.MethodSignature);
                }

                if (mi == null)
                {
                    mi = typeof(ITraceability).GetMethod(methodCallMessage.MethodName,
                        (System.Type[])methodCallMessage.MethodSignature);
                }

                if (mi == null)
                {
                    mi = typeof(ISetupCenterExternalControl).GetMethod(methodCallMessage.MethodName,
                        (System.Type[])methodCallMessage.MethodSignature);
                }

                if (mi == null)
                {
                    mi = typeof(IMonitoringReceiver).GetMethod(methodCallMessage.MethodName,
                        (System.Type[])methodCallMessage.MethodSignature);
                }

                if (mi == null)
                {
                    mi = typeof(ILineControlReceiver).GetMethod(methodCallMessage.MethodName,
                        (System.Type[])methodCallMessage.MethodSignature);
                }

                if (mi == null)
                {
                    mi = typeof(IAdapterNotify).GetMethod(methodCallMessage.MethodName,
                        (System.Type[])methodCallMessage.MethodSignature);
                }

                if (mi == null)
                {
                    mi = typeof(IBoardGateKeeper).GetMethod(methodCallMessage.MethodName,
                        (System.Type[])methodCallMessage.MethodSignature);
                }

                if (mi == null)
                {
                    // No listed interface declares the method; the catch below returns this
                    // exception to the caller.
                    throw new Exception("IHapHandler.cs: methode nicht in den Interfacen gefunden");
                }


                Object[] args = methodCallMessage.Args;



                // Equals and GetHashCode are answered here and never sent over the socket; Equals
                // is true only when the argument is this handler.
                if (methodCallMessage.MethodName.Equals("Equals"))
                {
                    bool value = args[0].Equals(this);
                    return new ReturnMessage(value, args, 0, methodCallMessage.LogicalCallContext, methodCallMessage);
                }
                else if (methodCallMessage.MethodName.Equals("GetHashCode"))
                {
                    Int32 value = GetHashCode();
                    return new ReturnMessage(value, args, 0, methodCallMessage.LogicalCallContext, methodCallMessage);
                }



                // Blocks until the client replies; an out-argument count of 0 means the
                // ReturnMessage reports no out parameters.
                Object val = sendCall(mi, args);

                return new ReturnMessage(val, args, 0, methodCallMessage.LogicalCallContext, methodCallMessage);
            }
            catch (System.Reflection.TargetInvocationException exInvocation)
            {
                // The innermost exception is returned, not the reflection wrapper.
                return new ReturnMessage(exInvocation.GetBaseException(), methodCallMessage);
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex.GetBaseException(), methodCallMessage);
            }
        }

        /// <summary>
        /// Thread body: creates both streams on the client's network stream, then handles one
        /// incoming message per loop until shutdown or disconnect; any exception that leaves
        /// receiveCall shuts the handler down.
        /// </summary>
        public void Run()
        {
            System.Threading.Thread.CurrentThread.Name = "IhapHandler-" + handlerNr;
            _ios = new IhapOutputStream(_client.GetStream());
            _iis = new IhapInputStream(_client.GetStream());
            try
            {
                while (!_isShutdown && isConnected())
                {
                    receiveCall();
                }
            }
            catch (Exception)
            {
                shutdown();
            }
        }

        // receives remote method call from client side
        // and work it up on server side
        private void receiveCall()
        {
            // The lock is held while blocking on the read, so a sendCall from another thread waits
            // until the next incoming message has been read and answered.
            lock (lockObject)
            {
                try
                {
                    Exception exception;
                    Object returnValue;
                    string methodName;

                    // try to read message
                    try
                    {
                        exception = null;
                        returnValue = null;
                        methodName = null;

                        try
                        {
                            // A leading true carries no call, so nothing is invoked and no reply
                            // is written, but the finally block still flushes.
                            if (_iis.readBoolean())
                            {
                                return;
                            }
                            else
                            {
                                IhapCall call = _iis.readCall();

                                methodName = call.getOverloadMethodName();

                                if (_methodMap.ContainsKey(methodName))
                                {
                                    MethodInfo method = _methodMap[methodName];
                                    Object[] args = call.getArgs();

                                    // Runs on the service object shared by all handlers;
                                    // exceptions thrown inside the target arrive wrapped in
                                    // TargetInvocationException and are unwrapped below.
                                    returnValue = method.Invoke(_serviceImpl, args);
                                    lastCall = DateTime.Now.Ticks;
                                }
                                else
                                {
                                    // The catch below turns this into a METHOD_NOT_FOUND fault
                                    // reply that names the method.
                                    throw new NotImplementedException();
                                }
                            }
                        }
                        catch (IhapProtocolException e)
                        {
                            // An end-of-file message means the client has closed, so the exception
                            // is rethrown instead of being answered with a fault.
                            if (e.Message.EndsWith("end of file"))
                            {
                                throw e;
                            }
                            // Any other protocol error gets an INTERNAL_ERROR fault reply, and the
                            // connection stays open for the next message.
                            exception = new ArtesRemoteException("Unable to read client request on " + this.getName(), e);
                            _ios.writeFaultReply(FaultCode.INTERNAL_ERROR, exception);
                        }
                        catch (NotImplementedException)
                        {
                            exception = new ArtesRemoteException("Unknown method '" + methodName + "'");
                            _ios.writeFaultReply(FaultCode.METHOD_NOT_FOUND, exception);
                        }
                        catch (IOException e)
                        {
                            // IO errors skip the general catch below and reach the outer handler.
                            throw e;
                        }
                        catch (Exception e)
                        {
                            // An exception from the service is sent back as APP_METHOD_ERROR,
                            // carrying the exception the method actually threw.
                            if (e is TargetInvocationException)
                            {
                                e = ((TargetInvocationException)e).InnerException;
                            }
                            exception = e;

                            // call method in exception array
                            _ios.writeFaultReply(FaultCode.APP_METHOD_ERROR, exception);
                        }

                        // exception stays null only on success, so each call gets exactly one
                        // reply: a fault or a success.
                        if (exception == null)
                        {
                            _ios.writeSuccessReply(returnValue);
                        }
                    }
                    catch (IOException e)
                    {
                        // At end of file the handler logs, notifies its owner and shuts down;
                        // other IO errors only log and notify. Both cases rethrow, and Run then
                        // calls shutdown.
                        if (e.Message.EndsWith("end of file"))
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "Socket " + _client.Client.RemoteEndPoint + " disconnected for " + this.getName());
                            this.ClientDisconnected(this);
                            shutdown();
                        }
                        else
                        {
                            LogHandler.log("dalteNor-OIB", TraceEventType.Error, "Error receiving call for " + this.getName() + ":" + e.Message);
                            this.ClientDisconnected(this);
                        }
                        throw e;
                    }
                }
                finally
                {
                    // Flush errors are ignored so that they cannot replace an exception already on
                    // its way out.
                    try
                    {
                        _ios.Flush();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        // send remote call from server to client
        private Object sendCall(MethodInfo method, Object[] args)
        {
            // The lock covers both the write and the read, so the reply read here belongs to this
            // call and cannot be taken by receiveCall as a new incoming message.
            lock (lockObject)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "Send event '" + method.Name + "' to socket " + this._client.Client.RemoteEndPoint + " for " + this.getName());

                Object returnValue = null;

                try
                {
                    // write startpocket byte
                    _ios.writeBoolean(false);

                    // sende
                    _ios.call(method, args);

                    // flush the output stream
                    _ios.Flush();

                    // receive reply
                    // read
                    IhapReply reply = _iis.readReply();

                    // extract response & fault
                    if (reply is IhapSuccessReply)
                    {
                        // This value becomes the return value of the proxied call.
                        returnValue = ((IhapSuccessReply)reply).getReturnValue();
                    }
                    else
                    {
                        IhapFaultReply fault = (IhapFaultReply)reply;
                        // METHOD_NOT_FOUND becomes NotImplementedException; every other fault code
                        // becomes IhapProtocolException carrying the client's fault message.
                        switch (fault.getFaultCode())
                        {
                            case FaultCode.METHOD_NOT_FOUND:
                                throw new NotImplementedException(fault.getMessage());
                            case FaultCode.INTERNAL_ERROR:
                                throw new IhapProtocolException(fault.getMessage(), null);
                            default:
                                // call method in exception array
                                throw new IhapProtocolException(fault.getMessage(), null);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including a fault reply from the client, logs the error, shuts
                    // this handler down and rethrows; Invoke then returns the exception to the
                    // caller.
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "Error while sending event call for " + this.getName() + " . " + e.Message + "\n" + e.StackTrace);
                    this.shutdown();
                    throw;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Passes the adapter control to the service object; SocketAdapter calls this right after
        /// it creates the handler.
        /// </summary>
        public void setAdapterControl(IAdapterControl adapterControl)
        {
            this._serviceImpl.SetAdapterControl(adapterControl);
        }
    }
}
