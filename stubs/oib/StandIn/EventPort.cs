// Stand-in for the bus SDK: the push side of the bus server. Each port gets one HttpListener on
// http://localhost:PORT/; a POST /<EventName> carries the XmlSerializer XML of the event's request,
// the registered handler raises the event, and the reply is the XML of what the handler returned.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace Asm.As.Oib.StandIn
{
    /// <summary>
    /// Keeps one listener and one background accept thread per port in a shared table. Register
    /// opens the port with its first route and Unregister closes it after the last one. Each
    /// accepted request is answered on the thread pool, where the route is looked up under the same
    /// lock, so routes can change while the port is serving. An unknown path gets 404, a thrown
    /// exception gets 500 with its text, and a null handler result gives an empty 200.
    /// </summary>
    public static class EventPort
    {
        private class Route
        {
            public Type RequestType;
            public Func<object, object> Handler;
        }

        private class Port
        {
            public HttpListener Listener;
            public readonly Dictionary<string, Route> Routes = new Dictionary<string, Route>();
        }

        private static readonly Dictionary<int, Port> ports = new Dictionary<int, Port>();

        /// <summary>
        /// Routes POST /eventName on the port to the handler; the request body is read into
        /// requestType (null when requestType is null or the body is empty).
        /// </summary>
        public static void Register(int port, string eventName, Type requestType, Func<object, object> handler)
        {
            lock (ports)
            {
                Port p;
                if (!ports.TryGetValue(port, out p))
                {
                    p = new Port();
                    p.Listener = new HttpListener();
                    p.Listener.Prefixes.Add("http://localhost:" + port + "/");
                    p.Listener.Start();
                    ports[port] = p;
                    var listener = p.Listener;
                    new Thread(() => Serve(listener, port)) { IsBackground = true, Name = "EventPort" + port }.Start();
                }
                p.Routes[eventName] = new Route { RequestType = requestType, Handler = handler };
            }
        }

        /// <summary>
        /// Removes the route; the port closes with its last route.
        /// </summary>
        public static void Unregister(int port, string eventName)
        {
            lock (ports)
            {
                Port p;
                if (!ports.TryGetValue(port, out p)) return;
                p.Routes.Remove(eventName);
                if (p.Routes.Count == 0)
                {
                    ports.Remove(port);
                    try { p.Listener.Close(); } catch (Exception) { }
                }
            }
        }

        private static void Serve(HttpListener listener, int port)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context, port));
            }
        }

        private static void Answer(HttpListenerContext context, int port)
        {
            var response = context.Response;
            try
            {
                string eventName = context.Request.Url.AbsolutePath.Trim('/');
                Route route = null;
                lock (ports)
                {
                    Port p;
                    if (ports.TryGetValue(port, out p)) p.Routes.TryGetValue(eventName, out route);
                }
                if (route == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                object request = null;
                if (route.RequestType != null && body.Trim().Length > 0)
                {
                    request = new XmlSerializer(route.RequestType).Deserialize(new StringReader(body));
                }
                object result = route.Handler(request);
                response.StatusCode = 200;
                if (result != null)
                {
                    var bytes = new MemoryStream();
                    var writer = new StreamWriter(bytes, new UTF8Encoding(false));
                    new XmlSerializer(result.GetType()).Serialize(writer, result);
                    writer.Flush();
                    response.ContentType = "text/xml; charset=utf-8";
                    bytes.WriteTo(response.OutputStream);
                }
            }
            catch (Exception e)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(e.ToString());
                try { response.StatusCode = 500; response.OutputStream.Write(bytes, 0, bytes.Length); } catch (Exception) { }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }
    }
}
