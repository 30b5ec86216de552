// TalsaTor2 is not inside the TalsaTor namespace, so its unqualified Trace calls (TraceVerbose
// among them) bind to TalsaTor.Common.Trace through this alias, ahead of System.Diagnostics.Trace.
global using Trace = TalsaTor.Common.Trace;
