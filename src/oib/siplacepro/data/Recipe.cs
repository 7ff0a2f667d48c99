using System;

namespace com.daltenor.oib.siplacepro.data
{
    /// <summary>
    /// A recipe with its board elements.
    /// </summary>
    public class Recipe
    {
        public BoardElement[] boardElements { get; set; }
        public String setupName { get; set; }
        public String recipeName { get; set; }
    }
}
