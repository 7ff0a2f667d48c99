// Stand-in for the bus SDK: the push routes of one events object, registered on its port between Start and Stop.
using System;
using System.Collections.Generic;

namespace Asm.As.Oib.StandIn
{
    /// <summary>
    /// Add collects routes, Start registers them all on the port and Stop removes them, and the
    /// started flag turns a repeated Start or Stop into a no-op.
    /// </summary>
    internal class EventRoutes
    {
        private class Route
        {
            public string Name;
            public Type RequestType;
            public Func<object, object> Handler;
        }

        private readonly string _owner;
        private readonly int _port;
        private readonly List<Route> _routes = new List<Route>();
        private bool _started;

        public EventRoutes(string owner, int port)
        {
            _owner = owner;
            _port = port;
        }

        /// <summary>
        /// Raises the event with the pushed request's arguments; the push is answered empty.
        /// </summary>
        public static object Raise<T>(object sender, EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, args);
            }
            return null;
        }

        public void Add(string name, Type requestType, Func<object, object> handler)
        {
            _routes.Add(new Route { Name = name, RequestType = requestType, Handler = handler });
        }

        public void Start()
        {
            lock (_routes)
            {
                if (_started) return;
                foreach (var route in _routes)
                {
                    EventPort.Register(_port, route.Name, route.RequestType, route.Handler);
                }
                _started = true;
            }
            Console.WriteLine(_owner + ": started on port " + _port);
        }

        public void Stop()
        {
            lock (_routes)
            {
                if (!_started) return;
                foreach (var route in _routes)
                {
                    EventPort.Unregister(_port, route.Name);
                }
                _started = false;
            }
            Console.WriteLine(_owner + ": stopped on port " + _port);
        }
    }
}
