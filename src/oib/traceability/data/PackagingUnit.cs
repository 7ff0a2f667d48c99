/*
 * Plain property holder, separate from the setup center PackagingUnit class of the same name; code
 * that uses both must qualify which namespace it means.
 */
using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A packaging unit of a traceability record.
    /// </summary>
    public class PackagingUnit
    {
        public bool active { get; set; }
        public String batchId { get; set; }
        public int batchQuantity { get; set; }
        public String comment { get; set; }
        public String componentBarcode { get; set; }
        /// <summary>
        /// Refers to a component type by its id string rather than holding a ComponentType object.
        /// </summary>
        public String componentTypeId { get; set; }
        public DateTime expiryDate { get; set; }
        public String extra1 { get; set; }
        public String extra2 { get; set; }
        public String extra3 { get; set; }
        public String id { get; set; }
        public DateTime manufactureDate { get; set; }
        public String manufacturer { get; set; }
        public String msdLevel { get; set; }
        public DateTime msdOpenDate { get; set; }
        public String operatorId { get; set; }
        public int originalQuantity { get; set; }
        public String packagingId { get; set; }
        public int quantity { get; set; }
        public String serial { get; set; }
        public String supplier { get; set; }
        /// <summary>
        /// Like the other dates, a non-nullable DateTime that reads as DateTime.MinValue when not
        /// set.
        /// </summary>
        public DateTime verifiedDate { get; set; }
    }
}
