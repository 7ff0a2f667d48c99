// Stand-in for the bus SDK: the recipe active at one processing location.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class RecipeLocation : ProcessingLocationAddress
    {
        public Recipe Recipe { get; set; }
    }
}
