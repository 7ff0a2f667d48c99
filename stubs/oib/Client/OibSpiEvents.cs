// Stand-in for the bus SDK: the Pro recipe download events, delivered between StartDownloadEvents and StopDownloadEvents.
using System;
using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.Client
{
    /// <summary>
    /// A pushed download request is not raised as an event; it is run as a download on the line
    /// model's Pro object. RecipeSecifiedForStation is raised only when Downloads.Started fires,
    /// and a second start or stop call does nothing.
    /// </summary>
    public class OibSpiEvents : IDisposable
    {
        private readonly EventRoutes _routes;
        private readonly object _sync = new object();
        private bool _started;

        public OibSpiEvents(OibSpiAccess oibSpiAccess)
        {
            _routes = new EventRoutes("OibSpiEvents", oibSpiAccess.Port);
            _routes.Add("RecipeSecifiedForStation", typeof(DownloadRequest), r =>
            {
                var request = (DownloadRequest)r;
                Console.WriteLine("OibSpiEvents: download of '" + request.ProductionSchedule + "' element " + request.Index + " pushed");
                LineModel.Current.Pro.Download(request.ProductionSchedule, request.Index, (ConveyorLanes)request.Lanes);
                return null;
            });
        }

        public event EventHandler<RecipeSecifiedForStationEventArgs> RecipeSecifiedForStation;

        public void StartDownloadEvents()
        {
            lock (_sync)
            {
                if (_started) return;
                Downloads.Started += Forward;
                _started = true;
            }
            _routes.Start();
        }

        public void StopDownloadEvents()
        {
            lock (_sync)
            {
                if (!_started) return;
                Downloads.Started -= Forward;
                _started = false;
            }
            _routes.Stop();
        }

        public void Dispose()
        {
            StopDownloadEvents();
        }

        private void Forward(object sender, RecipeSecifiedForStationEventArgs args)
        {
            var handler = RecipeSecifiedForStation;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
