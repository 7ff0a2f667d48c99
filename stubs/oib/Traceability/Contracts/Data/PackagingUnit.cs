// Stand-in for the bus SDK: traceability contract data, a packaging unit used on the board.
using System;

namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    /// <summary>
    /// A plain property bag; its date fields are not nullable, so an unset date reads as
    /// DateTime.MinValue.
    /// </summary>
    public class PackagingUnit
    {
        public bool Active { get; set; }
        public string BatchId { get; set; }
        public int? BatchQuantity { get; set; }
        public string Comment { get; set; }
        public string ComponentBarcode { get; set; }
        public string ComponentTypeId { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string Extra1 { get; set; }
        public string Extra2 { get; set; }
        public string Extra3 { get; set; }
        public string Id { get; set; }
        public DateTime ManufactureDate { get; set; }
        public string Manufacturer { get; set; }
        public string MsdLevel { get; set; }
        public DateTime MsdOpenDate { get; set; }
        public string Operator { get; set; }
        public int OriginalQuantity { get; set; }
        public string PackagingId { get; set; }
        public int? Quantity { get; set; }
        public string Serial { get; set; }
        public string Supplier { get; set; }
        public DateTime VerifiedDate { get; set; }
    }
}
