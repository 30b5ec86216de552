/*
 * Lists the spooler's print jobs in a grid and lets the user delete one. OnLoad queries WMI
 * Win32_PrintJob through GetPrintJobs, wraps the result in a sortable binding list and binds it to
 * the grid. A click in the Delete column looks up that row's job and deletes it through
 * CancelPrintJob by JobID. Only when that succeeds is the job dropped from the bound list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.CommonUI;

namespace TalsaTor.Print
{
    public partial class PrintJobForm : BaseDialog
    {
        public PrintJobForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Jobs = new SortableBindingList<PrintJob>(GetPrintJobs());
            this.printJobsBindingSource.DataSource = Jobs;
        }

        private SortableBindingList<PrintJob> Jobs { get; set; }

        public bool CancelPrintJob(int printJobID)
        {
            try
            {
                string selectquery = "SELECT * FROM Win32_PrintJob";
                var searcher = new ManagementObjectSearcher(selectquery);
                ManagementObjectCollection jobs = searcher.Get();

                // Deletes the first job whose JobID matches and stops. A false result means there
                // was no match or an exception was thrown.
                foreach (ManagementObject job in jobs)
                {
                    int id = Convert.ToInt32(job.Properties["JobID"].Value.ToString());
                    if (id == printJobID)
                    {
                        job.Delete();
                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                Trace.TraceError("PrintJobForm.CancelPrintJob: error\r\n{0}", e);
                return false;
            }
        }

        private PrintJobs GetPrintJobs()
        {
            PrintJobs retVal = new PrintJobs();

            try
            {
                string selectquery = "SELECT * FROM Win32_PrintJob";
                var searcher = new ManagementObjectSearcher(selectquery);
                ManagementObjectCollection jobs = searcher.Get();
                foreach (ManagementObject job in jobs)
                {
                    string printer = job.Properties["Name"].Value.ToString();
                    // Win32_PrintJob names take the form printer, job id, so the text before the
                    // first comma is the printer name. A name without a comma makes Substring
                    // throw, which ends the loop and returns the jobs read so far.
                    printer = printer.Substring(0, printer.IndexOf(","));
                    int iD = Convert.ToInt32(job.Properties["JobID"].Value.ToString());

                    PrintJob printjob = new PrintJob()
                    {
                        Name = job.GetProperty("Document"),
                        Owner = job.GetProperty("Owner"),
                        Printer = printer,
                        State = job.GetProperty("JobStatus"),
                        Pages = Convert.ToInt32(job.Properties["TotalPages"].Value),
                        ID = iD,
                    };

                    retVal.Add(printjob);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("PrintJobForm.GetJobs: error\r\n{0}", e);
            }

            return retVal;
        }

        private void PrintJobsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == myDeleteCol.Index)
            {
                // A negative row index is the header row, which has no job behind it.
                if (e.RowIndex < 0)
                    return;

                var printJob = printJobsDataGridView.Rows[e.RowIndex].DataBoundItem as PrintJob;
                if (printJob == null)
                    return;

                if (CancelPrintJob(printJob.ID))
                {
                    Jobs.Remove(printJob);
                    // The removal is followed by a Reset notification so the grid rebuilds its
                    // rows from the list.
                    Jobs.RaiseListChanged(ListChangedType.Reset);
                }
            }
        }
    }
}
