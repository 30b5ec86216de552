/*
 * Progress sink with a step counter measured against Maximum, percentage reports, and a
 * cancellation flag.
 */
namespace TalsaTor.Interfaces
{
  public interface IHandleProgress
  {
    int Maximum { get; set; }

    bool IsCancelled { get; }

    bool Increment(int value, string message = null);

    bool ReportProgress(int percent, string message = null);

    bool ReportProgress(double percent, string message = null);
  }
}
