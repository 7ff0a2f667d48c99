// Stand-in for the bus SDK: Setup Center contract data, a packaging unit (reel, tray, ...) with its lock and splice links.
using System;

namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnit
    {
        public string AdditionalPartInformation { get; set; }
        public string Batch2 { get; set; }
        public string BatchId { get; set; }
        public PackagingUnit BatchPackagingUnit { get; set; }
        public string BrightnessClass { get; set; }
        public string Comment { get; set; }
        public string ComponentBarcode { get; set; }
        public string ComponentName { get; set; }
        public DateTime ConsumptionDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string Extra1 { get; set; }
        public string Extra2 { get; set; }
        public string Extra3 { get; set; }
        public bool GreyZone { get; set; }
        public DateTime LastProductionDate { get; set; }
        public LockInfo[] LockInfos { get; set; }
        public string ManufactureLocation { get; set; }
        public string ManufacturePartNumber { get; set; }
        public string Manufacturer { get; set; }
        public DateTime ManufacturerDate { get; set; }
        public string MsdLevel { get; set; }
        public DateTime MsdOpenDate { get; set; }
        public string OrderingCode { get; set; }
        public int OriginalQuantity { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public int Quantity { get; set; }
        public string RevisionLevel { get; set; }
        public string RoHS { get; set; }
        public string ShippingNoteNumber { get; set; }
        public PackagingUnit SplicedPackagingUnit { get; set; }
        public string Supplier { get; set; }
        public string SupplierData { get; set; }
        public string UID { get; set; }
    }
}
