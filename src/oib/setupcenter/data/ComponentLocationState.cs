namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A placed packaging unit with its controller and validation state.
    /// </summary>
    public class ComponentLocationState : PackagingUnitLocation
    {
        public int machineControllerState { get; set; }
        public int validationStatus { get; set; }
    }
}
