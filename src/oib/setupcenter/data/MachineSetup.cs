namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A machine and the tables set up on it.
    /// </summary>
    public class MachineSetup
    {
        public MachineLocator machineLocator { get; set; }
        public Table[] tables { get; set; }
    }
}
