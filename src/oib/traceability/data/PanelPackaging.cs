using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A packaging reference with its reference designators.
    /// </summary>
    public class PanelPackaging
    {
        public String packagingRefID { get; set; }
        public PanelRefDes[] referenceDesignators { get; set; }
    }
}
