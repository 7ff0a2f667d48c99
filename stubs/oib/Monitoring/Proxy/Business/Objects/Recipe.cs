// Stand-in for the bus SDK: the recipe a station ran, as monitoring reports it.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    /// <summary>
    /// Plain recipe data. The two TimeSpan values are serialized through string properties as
    /// xs:duration, and a null or empty string reads back as zero.
    /// </summary>
    public class Recipe
    {
        public bool Bypassed { get; set; }
        public bool ComponentBarcode { get; set; }
        public string LineFullPath { get; set; }
        public string LineName { get; set; }
        public int ParallelProcessingFactor { get; set; }
        public string RecipeFullPath { get; set; }
        public string RecipeName { get; set; }
        public string SetupFullPath { get; set; }
        public string SetupName { get; set; }
        public DateTime StartTime { get; set; }
        public bool StationCycleTimeValid { get; set; }
        public string StationFullPath { get; set; }
        public string StationName { get; set; }
        public Conveyor Conveyor { get; set; }
        public List<Head> Heads { get; set; }
        public List<RecipeAddOn> RecipeAddOnEntries { get; set; }
        public List<TargetBoard> TargetBoards { get; set; }
        public List<TrackEntry> TrackEntries { get; set; }

        [XmlIgnore]
        public TimeSpan CycleTime { get; set; }

        [XmlIgnore]
        public TimeSpan StationCycleTime { get; set; }

        /// <summary>
        /// CycleTime in XML (xs:duration); XmlSerializer cannot write a TimeSpan itself.
        /// </summary>
        [XmlElement("CycleTime")]
        public string CycleTimeXml
        {
            get { return XmlConvert.ToString(CycleTime); }
            set { CycleTime = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// StationCycleTime in XML (xs:duration).
        /// </summary>
        [XmlElement("StationCycleTime")]
        public string StationCycleTimeXml
        {
            get { return XmlConvert.ToString(StationCycleTime); }
            set { StationCycleTime = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value); }
        }
    }
}
