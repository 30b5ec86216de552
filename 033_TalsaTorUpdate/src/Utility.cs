/*
 * Starts external executables from the update component, requesting elevation through the shell
 * "runas" verb. Copy delegates a source-to-destination copy to a helper executable in the Plugins
 * Update folder and waits for it. The StartProcess overloads return false for a missing path, a
 * missing file, a null process or any exception, and true once the process has started.
 */
using PrideLix.Utility;
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace TalsaTor.Update
{
  //-------------------------------------------------------------------
  internal static class Utility
  {
    //------------------------------------------------------------------
    public static bool Copy(string source, string dest)
    {
      // Each path is wrapped in double quotes, so paths containing spaces reach the helper as
      // single arguments.
      return StartProcess(Paths.Expand(@"{Plugins}\Update\Copy.exe"), $"\"{source}\" \"{dest}\"", true);
    }

    //------------------------------------------------------------------
    public static bool StartProcess(string path, bool waitForExit)
    {
      return StartProcess(path, null, waitForExit);
    }

    //------------------------------------------------------------------
    public static bool StartProcess(string path, string arguments = null, bool waitForExit = false)
    {
      try
      {
        // These checks run before any launch attempt, so a null, empty or nonexistent path returns
        // false without starting anything.
        if(path.IsNullOrEmpty())
        {
          Trace.TraceError("Utility.StartProcess: Path is null in StartProcess");
          return false;
        }

        if(!File.Exists(path))
        {
          Trace.TraceError("Utility.StartProcess: File \"{0}\"does not exist StartProcess", path);
          return false;
        }

        Trace.TraceInformation("Utility.StartProcess: Attempting to start {0}", path);

        // UseShellExecute must be true for the "runas" verb to request elevation, and that mode in
        // turn needs both redirections turned off.
        var info = new ProcessStartInfo(path)
        {
          WindowStyle            = ProcessWindowStyle.Hidden,
          UseShellExecute        = true,
          Arguments              = arguments,
          CreateNoWindow         = true,
          RedirectStandardOutput = false,
          RedirectStandardError  = false,
          Verb                   = "runas"
        };


        var proc = Process.Start(info);
        // Process.Start can return null when the shell does not start a new process, which is
        // reported as a failure.
        if(proc == null)
        {
          Trace.TraceError("Utility.StartProcess: Error starting process:\r\n\"{0} {1}\"", path, arguments.IsNullOrEmpty() ? "<null>" : arguments);
          return false;
        }

        if(waitForExit) proc.WaitForExit();

        // A nonzero exit code is only traced and still returns true; without waiting, the process
        // has usually not exited here, so no code is logged.
        if(proc.HasExited)
        {
          if(proc.ExitCode != 0)
            Trace.TraceError("Utility.StartProcess: Process \"{0}\" exited with code {1}", path, proc.ExitCode);
          else
            Trace.TraceVerbose("Utility.StartProcess: Process \"{0}\" exited with code {1}", path, proc.ExitCode);
        }
        return true;
      }
      catch(Exception exc)
      {
        // A declined elevation prompt or another start failure surfaces as an exception here and
        // turns into a false result.
        Trace.TraceError("Utility.StartProcess: Error starting process {0}:\r\n{1}", path, exc);
        return false;
      }
    }
  }
}
