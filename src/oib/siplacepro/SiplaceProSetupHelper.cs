/*
 * Maps a proxy Setup to the data Setup by copying its name and converting its line through
 * SiplaceProLineHelper.get; a null setup or line stays null.
 */
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.BaseClasses;

namespace com.daltenor.oib.siplacepro
{
    public class SiplaceProSetupHelper
    {
        internal static com.daltenor.oib.siplacepro.data.Setup get(Setup setup)
        {
            if (setup == null)
                return null;

            return new com.daltenor.oib.siplacepro.data.Setup()
            {
                setupName = setup.Name,
                line = SiplaceProLineHelper.get(setup.Line)
            };
        }

    }
}
