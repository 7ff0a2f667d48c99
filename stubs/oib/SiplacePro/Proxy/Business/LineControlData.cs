// Stand-in for the bus SDK: the downloads line control keeps, by station.
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;

namespace Asm.As.Oib.SiplacePro.Proxy.Business
{
    public class LineControlData
    {
        public Dictionary<Identity, DownloadData> DownloadData { get; set; }

        public LineControlData()
        {
            DownloadData = new Dictionary<Identity, DownloadData>();
        }
    }
}
