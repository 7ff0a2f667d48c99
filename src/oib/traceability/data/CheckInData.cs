/*
 * Plain property holder that embeds a monitoring Recipe and a monitoring Line object next to its
 * own fields.
 */
using System;

namespace com.daltenor.oib.traceability.data
{
    /// <summary>
    /// A board check-in, completed with recipe and line information.
    /// </summary>
    public class CheckInData
    {
        public String boardID { get; set; }
        /// <summary>
        /// checkInErrorCode is a bare int and criticalMSDExpireDate is a non-nullable DateTime, so
        /// unset values read as 0 and DateTime.MinValue.
        /// </summary>
        public int checkInErrorCode { get; set; }
        public DateTime criticalMSDExpireDate { get; set; }
        public String lineName { get; set; }
        public String recipe { get; set; }
        public DateTime scanTime { get; set; }
        public com.daltenor.oib.monitoring.data.Recipe recipeInfo { get; set; }
        public com.daltenor.oib.monitoring.data.Line lineInfo { get; set; }
    }
}
