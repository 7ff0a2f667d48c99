/*
 * Plain property holder for one packaging unit; strings stay null, numbers 0, dates
 * DateTime.MinValue and greyZone false until set.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// A packaging unit (reel, tray, ...) as the setup center knows it.
    /// </summary>
    public class PackagingUnit
    {
        public String batchId { get; set; }
        public String comment { get; set; }
        public String componentBarcode { get; set; }
        public String componentName { get; set; }
        public DateTime expiryDate { get; set; }
        public String extra1 { get; set; }
        public String extra2 { get; set; }
        public String extra3 { get; set; }
        public LockInfo[] lockInfos { get; set; }
        public String manufacturer { get; set; }
        public DateTime manufacturerDate { get; set; }
        public String msdLevel { get; set; }
        public DateTime msdOpenDate { get; set; }
        /// <summary>
        /// originalQuantity and quantity are separate ints, and nothing in this type keeps quantity
        /// within originalQuantity.
        /// </summary>
        public int originalQuantity { get; set; }
        public int quantity { get; set; }
        /// <summary>
        /// Both of these refer to further PackagingUnit instances, so units can form a chain; code
        /// that follows these links must stop at null.
        /// </summary>
        public PackagingUnit splicedPackagingUnit { get; set; }
        public PackagingUnit batchPackagingUnit { get; set; }
        public String supplier { get; set; }
        public String uid { get; set; }
        public DateTime consumptionDate { get; set; }
        public bool greyZone { get; set; }
        public DateTime lastProductionDate { get; set; }
        /// <summary>
        /// The string fields from here down are free text, and this type checks no format for them.
        /// </summary>
        public String additionalPartInformation { get; set; }
        public String batch2 { get; set; }
        public String brightnessClass { get; set; }
        public String manufactureLocation { get; set; }
        public String manufacturePartNumber { get; set; }
        public String orderingCode { get; set; }
        public String purchaseOrderNumber { get; set; }
        public String revisionLevel { get; set; }
        public String roHS { get; set; }
        public String shippingNoteNumber { get; set; }
        public String supplierData { get; set; }
    }
}
