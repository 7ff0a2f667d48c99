using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.service
{
    /// <summary>
    /// The setup center's questions to the MES about packaging units being set up.
    /// </summary>
    public interface ISetupCenterExternalControl
    {
        ExternalControlResult[] GetPackagingUnitControlStatus(PackagingUnitLocation[] packagingUnitLocations);
        ExternalControlResult[] GetNewPackagingUnitData(PackagingUnitLocation[] packagingUnitLocations);
    }
}
