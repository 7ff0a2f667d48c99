/*
 * Turns an OIB line changeover event into the local LineChangeoverEventArgs and hands each part
 * (the two conveyors, the setup, the machine setups) to its own helper. A null input gives null.
 * Any exception during the conversion is logged at Information level together with the exception
 * and also gives null, so a caller cannot tell a missing event from a failed one.
 */
using System;

namespace com.daltenor.mes.setupcenter.data
{
    public class LineChangeoverEventHelper
    {
        public static com.daltenor.oib.setupcenter.data.LineChangeoverEventArgs get(Asm.As.Oib.Client.CustomExtensions.LineChangeoverEventArgs args)
        {
            if (args == null) return null;
            try
            {
                return new com.daltenor.oib.setupcenter.data.LineChangeoverEventArgs()
                {
                    conveyorInfoLeft = com.daltenor.oib.setupcenter.data.ConveyorInfoHelper.get(args.ConveyorInfoLeft),
                    conveyorInfoRight = com.daltenor.oib.setupcenter.data.ConveyorInfoHelper.get(args.ConveyorInfoRight),
                    setup = com.daltenor.oib.siplacepro.SiplaceProSetupHelper.get(args.Setup),
                    machineSetups = com.daltenor.oib.setupcenter.data.MachineSetupHelper.get(args.MachineSetups),
                };
            }
            catch (Exception e)
            {
                proxy.LogHandler.log(com.daltenor.mes.proxy.Constants.LOGGER, System.Diagnostics.TraceEventType.Information, "failed to convert LineChangeOver Data", e);
                return null;
            }
        }
    }
}
