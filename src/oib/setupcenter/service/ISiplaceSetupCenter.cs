/*
 * The calls group by what they return: the four packaging unit operations each give back a
 * PackagingUnitResult array, IsConnected and the three getters return a value directly, and the
 * rest return void.
 */
using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.service
{
    /// <summary>
    /// Setup center calls from the MES: placing and removing material, the packaging units and
    /// the configuration.
    /// </summary>
    public interface ISiplaceSetupCenter
    {
        void Set(PackagingUnitLocation[] packagingUnitLocations);
        void Refill(PackagingUnitLocation[] packagingUnitLocations);
        void TearDown(string strSetup, ComponentLocation[] componentLocations);
        MachineSetup GetReducedActualSetup(string machineId);
        PackagingUnitResult[] Update(PackagingUnit[] packagingUnits);
        PackagingUnitResult[] Get(PackagingUnit[] packagingUnits);
        PackagingUnitResult[] Create(PackagingUnit[] packagingUnits);
        PackagingUnitResult[] Delete(PackagingUnit[] packagingUnits);
        void Activate(ComponentLocation[] componentLocations);
        /// <summary>
        /// Deactivate and Lock take a reason string, while their counterparts Activate and Unlock
        /// take none.
        /// </summary>
        void Deactivate(ComponentLocation[] componentLocations, string reason);
        void Lock(PackagingUnit[] puIDs, string reason);
        void Unlock(PackagingUnit[] puIDs);
        Configuration GetConfiguration();
        bool IsConnected();
        /// <summary>
        /// The level is a plain int, and no range for it is stated here.
        /// </summary>
        void SetMessageLevel(int messageLevel);
        string GetDatabaseName();
    }
}
