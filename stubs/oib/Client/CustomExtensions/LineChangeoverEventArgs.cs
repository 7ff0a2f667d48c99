// Stand-in for the bus SDK: a completed line changeover (the line's new setup, what runs on each lane, the machines' setups).
using System;
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace Asm.As.Oib.Client.CustomExtensions
{
    public class LineChangeoverEventArgs : EventArgs
    {
        public Line Line { get; set; }
        public Setup Setup { get; set; }
        public ConveyorInfo ConveyorInfoLeft { get; set; }
        public ConveyorInfo ConveyorInfoRight { get; set; }
        public List<MachineSetup> MachineSetups { get; set; }
    }
}
