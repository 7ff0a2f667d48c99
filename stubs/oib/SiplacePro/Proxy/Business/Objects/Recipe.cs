// Stand-in for the bus SDK: a Pro recipe: its setup, its board elements and its cycle time.
using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Collections;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class Recipe : NamedObject
    {
        public string LineName { get; set; }
        public string SetupName { get; set; }
        public int RecipeCycleTime { get; set; }
        public ConveyorLanes ConveyorLane { get; set; }
        public ListProxy<BoardElement> BoardElements { get; set; }
        public Setup Setup { get; set; }

        public Recipe()
        {
            BoardElements = new ListProxy<BoardElement>();
        }
    }
}
