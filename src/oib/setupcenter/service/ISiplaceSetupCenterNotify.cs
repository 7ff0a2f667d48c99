/*
 * Declares sixteen report callbacks, one per setup center event, each returning void and taking
 * exactly one report object.
 */
using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.service
{
    /// <summary>
    /// Setup center reports sent to the MES, each on the channel "&lt;method&gt;Channel".
    /// </summary>
    public interface ISiplaceSetupCenterNotify
    {
        /// <summary>
        /// FeederPlaced and FeederRemoved, and likewise the table and packaging unit pairs, take
        /// reports of the same shape but of different classes.
        /// </summary>
        void FeederPlaced(FeederPlacedReport report);
        void FeederRemoved(FeederRemovedReport report);
        void MessagesReceived(MessagesReceivedReport report);
        void NewSetupActive(NewSetupActiveReport report);
        void PackagingQuantityChanged(PackagingQuantityChangedReport report);
        void SetupChanged(SetupChangedReport report);
        /// <summary>
        /// The only method whose report type name is not the method name plus "Report".
        /// </summary>
        void MaterialReordered(MaterialReorderReport report);
        void PackagingUnitConsumed(PackagingUnitConsumedReport report);
        void MaterialMoved(MaterialMovedReport report);
        void TablePlaced(TablePlacedReport report);
        void TableRemoved(TableRemovedReport report);
        void PackagingUnitCreated(PackagingUnitCreatedReport report);
        void PackagingUnitUpdated(PackagingUnitUpdatedReport report);
        void PackagingUnitDeleted(PackagingUnitDeletedReport report);
        void LockStateChanged(LockStateChangedReport report);
        void SpliceChainSplit(SpliceChainSplitReport report);
    }
}
