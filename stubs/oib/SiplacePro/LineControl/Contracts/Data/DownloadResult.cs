// Stand-in for the bus SDK: line control's answer to a download (DetailedResults is its text).
namespace Asm.As.Oib.SiplacePro.LineControl.Contracts.Data
{
    public class DownloadResult
    {
        public bool Succeeded { get; set; }
        public string DetailedResults { get; set; }
    }
}
