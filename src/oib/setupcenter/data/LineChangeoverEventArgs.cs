namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// The production data of a line changeover: both conveyors, the setup and the machine setups.
    /// </summary>
    public class LineChangeoverEventArgs
    {
        public ConveyorInfo conveyorInfoLeft { get; set; }
        public ConveyorInfo conveyorInfoRight { get; set; }
        public com.daltenor.oib.siplacepro.data.Setup setup { get; set; }
        public MachineSetup[] machineSetups { get; set; }
    }
}
