// Stand-in for the bus SDK: the Pro session; finds Pro objects in the line model and raises the service status pushes.
using System;
using Asm.As.Oib.SiplacePro.Proxy.Types;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects
{
    public class Session
    {
        /// <summary>
        /// Listens on the port for POST /ServiceUnreachable and POST /ServiceReconnect
        /// (body: a ServiceStatusRequest) and raises the event of that name.
        /// </summary>
        public Session(int port)
        {
            EventPort.Register(port, "ServiceUnreachable", typeof(ServiceStatusRequest), request => Raise("ServiceUnreachable", ServiceUnreachable, request));
            EventPort.Register(port, "ServiceReconnect", typeof(ServiceStatusRequest), request => Raise("ServiceReconnect", ServiceReconnect, request));
        }

        public event ServiceStatusHandler ServiceUnreachable;

        public event ServiceStatusHandler ServiceReconnect;

        public string SPIVersion
        {
            get
            {
                var pro = Pro;
                return pro == null ? null : pro.SPIVersion;
            }
        }

        public string ProductVersion
        {
            get
            {
                var pro = Pro;
                return pro == null ? null : pro.ProductVersion;
            }
        }

        public string OibSiplaceProAdapterVersion
        {
            get
            {
                var pro = Pro;
                return pro == null ? null : pro.OibSiplaceProAdapterVersion;
            }
        }

        public string OibSiplaceProProxyVersion
        {
            get
            {
                var pro = Pro;
                return pro == null ? null : pro.OibSiplaceProProxyVersion;
            }
        }

        /// <summary>
        /// The Board, Recipe, Line or ProductionSchedule with that full path; null when there is
        /// none of that kind.
        /// </summary>
        public object GetObject(string fullPath, ObjectServerType type)
        {
            var pro = Pro;
            return pro == null ? null : pro.Find(fullPath, type);
        }

        private static ProModel Pro
        {
            get
            {
                var lineModel = LineModel.Current;
                return lineModel == null ? null : lineModel.Pro;
            }
        }

        private static object Raise(string name, ServiceStatusHandler handler, object request)
        {
            var status = request as ServiceStatusRequest ?? new ServiceStatusRequest();
            Console.WriteLine("SiplacePro: {0} endpoint='{1}' comment='{2}'", name, status.Endpoint, status.Comment);
            if (handler != null)
            {
                handler(status.Endpoint, status.Comment);
            }
            return null;
        }
    }
}
