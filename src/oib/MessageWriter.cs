/*
 * Logs each object passed to output and optionally saves it as an XML file. init reads the
 * xmlExport and xmlLogging flags, plus one flag per message type, from the application settings.
 * It must run before output, because until then both flags stay false and output only logs a
 * placeholder. output takes the type name from the object's runtime type and logs either its full
 * XML or a placeholder. It writes a file only for types whose flag was set. The numbering counter
 * is static and shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;

using com.daltenor.mes.proxy;
using System.Configuration;

namespace com.daltenor.oib {
    /// <summary>
    /// Logs incoming messages and, if enabled, writes them as XML files into ./output, one file per
    /// message.
    /// </summary>
    public class MessageWriter {
        /// <summary>
        /// Set only by init. xmlExport is forced back to false there when ./output does not exist.
        /// </summary>
        private bool xmlExport = false;
        private bool xmlLogging = false;

        /// <summary>
        /// Holds simple runtime type names, without namespace and without "[]", compared against
        /// GetType().Name in output.
        /// </summary>
        private HashSet<String> writeXmlForType = new HashSet<String>();

        public void init() {

            AppSettingsReader reader = new AppSettingsReader();

            // AppSettingsReader.GetValue throws when a key is missing, so one absent key ends init
            // at that point. Flags read before it keep their values, and later types are never
            // added. Example: without a "DownloadData" key, TraceabilityData may be enabled but
            // nothing from CheckInData on.
            try {
                xmlExport = (bool)reader.GetValue("xmlExport", typeof(bool));
                xmlLogging = (bool)reader.GetValue("xmlLogging", typeof(bool));
                // The per-type flags are read only when export survives this check.
                if (!Directory.Exists("./output") && xmlExport) {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "xmlExport set to true, but output folder (./output) does not exist!");
                    LogHandler.log("dalteNor-OIB", TraceEventType.Information, "flag xmlExport modified, is set to false now!");
                    xmlExport = false;
                }

                if (xmlExport) {

                    if ((bool)reader.GetValue("TraceabilityData", typeof(bool))) {
                        writeXmlForType.Add("TraceabilityData");
                    }
                    if ((bool)reader.GetValue("DownloadData", typeof(bool))) {
                        writeXmlForType.Add("DownloadData");
                    }
                    if ((bool)reader.GetValue("CheckInData", typeof(bool))) {
                        writeXmlForType.Add("CheckInData");
                    }
                    if ((bool)reader.GetValue("StationEventComposite", typeof(bool))) {
                        writeXmlForType.Add("StationEventComposite");
                    }
                    if ((bool)reader.GetValue("PackagingUnitLocation", typeof(bool))) {
                        writeXmlForType.Add("PackagingUnitLocation");
                    }
                    if ((bool)reader.GetValue("ExternalControlResult", typeof(bool))) {
                        writeXmlForType.Add("ExternalControlResult");
                    }
                    if ((bool)reader.GetValue("MaterialMovedReport", typeof(bool))) {
                        writeXmlForType.Add("MaterialMovedReport");
                    }
                    if ((bool)reader.GetValue("SetupChangedReport", typeof(bool))) {
                        writeXmlForType.Add("SetupChangedReport");
                    }
                    if ((bool)reader.GetValue("FeederPlacedReport", typeof(bool))) {
                        writeXmlForType.Add("FeederPlacedReport");
                    }
                    if ((bool)reader.GetValue("TablePlacedReport", typeof(bool))) {
                        writeXmlForType.Add("TablePlacedReport");
                    }
                    if ((bool)reader.GetValue("TableRemovedReport", typeof(bool))) {
                        writeXmlForType.Add("TableRemovedReport");
                    }
                    if ((bool)reader.GetValue("BoardProcessedData", typeof(bool))) {
                        writeXmlForType.Add("BoardProcessedData");
                    }
                    if ((bool)reader.GetValue("FeederRemovedReport", typeof(bool))) {
                        writeXmlForType.Add("FeederRemovedReport");
                    }
                    if ((bool)reader.GetValue("PackagingUnitConsumedReport", typeof(bool))) {
                        writeXmlForType.Add("PackagingUnitConsumedReport");
                    }
                    if ((bool)reader.GetValue("PackagingUnitCreatedReport", typeof(bool))) {
                        writeXmlForType.Add("PackagingUnitCreatedReport");
                    }
                    if ((bool)reader.GetValue("LockStateChangedReport", typeof(bool))) {
                        writeXmlForType.Add("LockStateChangedReport");
                    }
                    // The setting name and the stored type name differ here: the flag
                    // LineChangeoverEvent enables files for objects of type
                    // LineChangeoverEventArgs.
                    if ((bool)reader.GetValue("LineChangeoverEvent", typeof(bool))) {
                        writeXmlForType.Add("LineChangeoverEventArgs");
                    }
                    if ((bool)reader.GetValue("BoardRequestData", typeof(bool))) {
                        writeXmlForType.Add("BoardRequestData");
                    }
                }
            } catch (Exception e) {
                LogHandler.log("dalteNor-OIB", TraceEventType.Critical, "Initialization failed! " + e.Message, e);
            }
        }

        /// <summary>
        /// Incremented for every non-null object, whether or not a file is written. It is used both
        /// in file names and as the cap on the number of files.
        /// </summary>
        private static int counter = 0;

        public void output(Object outputObject) {
            if (outputObject == null) {
                return;
            }

            DateTime ts = DateTime.Now;
            counter++;
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "start serializing message");

            string eventType = outputObject.GetType().Name;
            // An array shares its element type's flag: "DownloadData[]" becomes "DownloadData".
            if (eventType.EndsWith("[]")) {
                // is array, remove the '[]'
                eventType = eventType.Substring(0, eventType.Length - 2);
            }

            string message = null;
            string xml = null;

            if (xmlLogging) {
                DaltenorXmlSerializer ser = new DaltenorXmlSerializer();
                try {
                    // On success the same XML is kept for the file below, so the object is
                    // serialized only once.
                    message = xml = ser.serialize(outputObject).ToString();
                } catch (Exception ex) {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "serializing data for " + eventType + " failed!", ex);
                    message = "serializing data for " + eventType + " failed!";
                }

            } else {
                // Without xmlLogging only a placeholder like "<DownloadData>..." is logged; an
                // exported file is serialized on its own below.
                message = "<" + eventType + ">...";
            }

            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, message);

            if (xmlExport) {
                // write file
                try {
                    // Example: the 7th call, for a DownloadData object, gives a name like
                    // "7_<ticks>_DownloadData.xml". The ticks keep names apart when counter starts
                    // again at zero after a restart.
                    string fileName = String.Format("{0}_{1}_{2}.xml",counter, DateTime.Now.Ticks, eventType);
                    string filePath = Path.Combine("./output", fileName);

                    // Files stop once counter reaches 65535: the 65535th call and every later one
                    // writes nothing, though logging goes on.
                    if (writeXmlForType.Contains(eventType) && counter < UInt16.MaxValue) {
                        // Serialized here when xmlLogging is off or its serializing failed; a
                        // failure then lands in the catch below and no file is written.
                        if (xml == null) {
                            xml = new DaltenorXmlSerializer().serialize(outputObject).ToString();
                        }
                        using (Stream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                        using (StreamWriter sw = new StreamWriter(fileStream)) {
                            sw.Write(xml);
                            sw.Flush();
                            sw.Close();
                        }
                    }
                } catch (Exception) {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "writing xml file failed for " + eventType);
                }
            }

            // Covers logging, serializing and writing. The cast truncates TotalMilliseconds to
            // whole milliseconds.
            TimeSpan dauer = DateTime.Now - ts;
            LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "serializing message done in "+(long)dauer.TotalMilliseconds +" millies");
        }
    }
}
