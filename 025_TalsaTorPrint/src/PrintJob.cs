/*
 * Holds one print queue entry as plain settable properties, plus a list type for such entries.
 * PrintJobForm fills PrintJob from WMI and binds its grid columns to these property names.
 */
using System.Collections.Generic;



namespace TalsaTor.Print
{
    public class PrintJob
    {
        public PrintJob()
        {
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public string Printer { get; set; }
        public string Owner { get; set; }
        public int Pages { get; set; }
        public string State { get; set; }
    }

    public class PrintJobs : List<PrintJob>
    {
        public PrintJobs()
        {
        }

        public PrintJobs(IEnumerable<PrintJob> collection)
            : base(collection)
        {}
    }
}
