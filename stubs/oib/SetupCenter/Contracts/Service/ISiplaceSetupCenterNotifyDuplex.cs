// Stand-in for the bus SDK: the Setup Center notification contract a subscriber implements.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service
{
    public interface ISiplaceSetupCenterNotifyDuplex
    {
        FeederPlacedResponse FeederPlaced(FeederPlacedReportRequest request);
        FeederRemovedResponse FeederRemoved(FeederRemovedReportRequest request);
        MessagesReceivedResponse MessagesReceived(MessagesReceivedReportRequest request);
        NewSetupActiveResponse NewSetupActive(NewSetupActiveReportRequest request);
        PackagingQuantityChangedResponse PackagingQuantityChanged(PackagingQuantityChangedReportRequest request);
        SetupChangedResponse SetupChanged(SetupChangedReportRequest request);
        MaterialReorderedResponse MaterialReordered(MaterialReorderReportRequest request);
        PackagingUnitConsumedResponse PackagingUnitConsumed(PackagingUnitConsumedReportRequest request);
        MaterialMovedResponse MaterialMoved(MaterialMovedReportRequest request);
        TablePlacedResponse TablePlaced(TablePlacedReportRequest request);
        TableRemovedResponse TableRemoved(TableRemovedReportRequest request);
        PackagingUnitCreatedResponse PackagingUnitCreated(PackagingUnitCreatedReportRequest request);
        PackagingUnitUpdatedResponse PackagingUnitUpdated(PackagingUnitUpdatedReportRequest request);
        PackagingUnitDeletedResponse PackagingUnitDeleted(PackagingUnitDeletedReportRequest request);
        LockStateChangedResponse LockStateChanged(LockStateChangedReportRequest request);
        SpliceChainSplitResponse SpliceChainSplit(SpliceChainSplitReportRequest request);
    }
}
