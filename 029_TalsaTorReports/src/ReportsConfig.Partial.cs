using System.IO;
using PrideLix.Utility;

namespace TalsaTor.Reports
{
   
    public partial class ReportsConfig 
    {
        public ReportsConfig()
        {
            // "{TalsaTorTemp}" is a token that Paths.Expand resolves wherever TempPath is used.
            TempPath = Path.Combine("{TalsaTorTemp}", "Reports");
            ReportsPath = Path.Combine("{ApplicationDirectory}", "Reports");
        }
    }
}
