// Stand-in for the bus SDK: the Setup Center external control contract a MES implements.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public interface ISiplaceSetupCenterExternalControl
    {
        bool Ping();
        Data.ExternalControlResult[] GetPackagingUnitControlStatus(Data.PackagingUnitLocation[] packagingUnitLocations);
        Data.ExternalControlResult[] GetNewPackagingUnitData(Data.PackagingUnitLocation[] packagingUnitLocations);
    }
}
