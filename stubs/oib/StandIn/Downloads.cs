// Stand-in for the bus SDK: the recipe downloads the stand-in's Pro model starts, one event per station.
using System;
using Asm.As.Oib.Client;

namespace Asm.As.Oib.StandIn
{
    public static class Downloads
    {
        public static event EventHandler<RecipeSecifiedForStationEventArgs> Started;

        public static void Raise(RecipeSecifiedForStationEventArgs args)
        {
            var handler = Started;
            if (handler != null)
            {
                handler(null, args);
            }
        }
    }
}
