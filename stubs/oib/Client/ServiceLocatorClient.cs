// Stand-in for the bus SDK: the service locator, answering the services of the line model.
using System.Collections.Generic;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.Client
{
    public class ServiceLocatorClient
    {
        public IEnumerable<ServiceEntry> GetAllServices()
        {
            return LineModel.Current.Services ?? new ServiceEntry[0];
        }
    }
}
