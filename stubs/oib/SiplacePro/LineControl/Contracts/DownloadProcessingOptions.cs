// Stand-in for the bus SDK: options of a download (combined with |).
using System;

namespace Asm.As.Oib.SiplacePro.LineControl.Contracts
{
    [Flags]
    public enum DownloadProcessingOptions
    {
        UseDefaultOptions = 1,
        UseTechnologyChannel = 2
    }
}
