/*
 * Builds local material reorder data from the contract form, copying the component, line and time
 * stamp. The component location is converted through ComponentLocationHelper, which maps a null
 * location to null.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class MaterialReorderDataHelper
    {
        internal static MaterialReorderData get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialReorderData materialReorderData)
        {
            return new MaterialReorderData()
            {
                component = materialReorderData.Component,
                componentLocation = ComponentLocationHelper.get(materialReorderData.ComponentLocation),
                line = materialReorderData.Line,
                timeStamp = materialReorderData.TimeStamp,
            };
        }
    }
}
