/*
 * Turns SPI recipe-download notifications into DownloadData records and passes them to an
 * OIBEventHandler. The constructor subscribes to RecipeSecifiedForStation on the events object,
 * Start and Stop switch that object's download events on and off, and Dispose releases it.
 */
using System;
using System.Diagnostics;
using Asm.As.Oib.Client;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using com.daltenor.oib.linecontrol.data;
using com.daltenor.oib.siplacepro.service;

namespace Daltenor.Oib
{
    public class SpiReceiver : IDisposable, IReceiver
    {
        private readonly OIBEventHandler _eventHandler;
        private readonly OibSpiEvents _oibSpiEvents;

        /// <summary>
        /// There are no null checks. A null oibSpiEvents throws NullReferenceException at the
        /// subscription, while a null handler fails only later inside the event handler, where the
        /// error is caught and logged. This class never removes the subscription.
        /// </summary>
        public SpiReceiver(OibSpiEvents oibSpiEvents, OIBEventHandler eventHandler)
        {
            _eventHandler = eventHandler;
            _oibSpiEvents = oibSpiEvents;
            oibSpiEvents.RecipeSecifiedForStation += OibSpiEventsRecipeSecifiedForStation;
        }

        public void Start()
        {
            _oibSpiEvents.StartDownloadEvents();
        }

        public void Stop()
        {
            _oibSpiEvents.StopDownloadEvents();
        }

        /// <summary>
        /// IsRightLane true gives conveyorLanes "Right" and false gives "Left". Placement info is
        /// fetched from SiplacePro for the recipe before the handler is called. Any failure,
        /// including a null recipe, setup or line along the property chain, goes to Trace and the
        /// log and is not rethrown, so the event source never sees it.
        /// </summary>
        public void OibSpiEventsRecipeSecifiedForStation(object sender, RecipeSecifiedForStationEventArgs args)
        {
            try
            {
                DownloadData newdata = new DownloadData();
                newdata.strServiceComputer = "";
                newdata.downloadTime = args.DownloadTime;
                newdata.lineName = args.ProductionScheduleElement.Recipe.Setup.Line.FullPath;
                newdata.stationName = args.StationIdentity.FullPath;
                newdata.conveyorLanes = args.IsRightLane ? "Right" : "Left";
                newdata.jobName = args.ProductionScheduleElement.OrderID;
                newdata.recipeName = args.ProductionScheduleElement.Recipe.FullPath;
                newdata.productionScheduleName = args.ProductionScheduleDisplayName;
                newdata.productionScheduleElementId = args.ProductionScheduleElement.ID;
                newdata.placementInfo = SiplacePro.GetPlacementForRecipe(args.ProductionScheduleElement.Recipe);
                _eventHandler.DownloadEvent(newdata);
                // Logged only after the handler has returned without throwing.
                LogHandler.log("dalteNor-OIB", TraceEventType.Information, "download Event received");
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error processing SPI property changed event: " + e.Message);
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "Error processing SPI property changed event: ", e);
            }
        }

        public void Dispose()
        {
            if (_oibSpiEvents != null)
                _oibSpiEvents.Dispose();
        }
    }
}
