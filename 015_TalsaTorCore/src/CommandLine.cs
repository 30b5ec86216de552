/*
 * Reads startup options from Args, which the caller has to assign first. Flags may be given with
 * or without the leading dash. GetParameter returns the argument right after a flag, and
 * GetFileName returns the first argument that is neither a flag nor the value after -command,
 * -config or -configuration. For '-config a.xml -nosplash map.tt', GetConfiguration gives 'a.xml',
 * NoSplash is true and GetFileName gives 'map.tt'.
 */
using PrideLix.Utility;
using System;
using System.Collections.ObjectModel;

namespace TalsaTor.Core
{
    public static class CommandLine
    {

        public static readonly string K_COMMAND = "-command";
        public static readonly string K_CONFIG = "-config";
        public static readonly string K_CONFIG2 = "-configuration";
        public static readonly string K_NOSPLASH = "-nosplash";

        public static ReadOnlyCollection<string> Args
        {
            get;
            set;
        }

        /// <summary>
        /// -config is preferred; -configuration is checked only when the first lookup gives an
        /// empty string.
        /// </summary>
        public static string GetConfiguration()
        {
            string configFile = GetParameter(K_CONFIG);

            if (StringHelper.IsNullOrEmpty(configFile))
                configFile = GetParameter(K_CONFIG2);

            return configFile;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, unlike in GetParameter.
        /// </summary>
        public static bool HasFlag(string flag)
        {
            if ((Args == null) || (Args.Count == 0))
                return false;

            if (StringHelper.IsNullOrEmpty(flag))
                return false;

            if(!flag.StartsWith("-"))
                flag = "-" + flag;

            foreach (string arg in Args)
            {
                if(arg == flag)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an empty string when there are no arguments, when the flag is absent, or when
        /// the flag is the last argument with no value after it; matching ignores case.
        /// </summary>
        public static string GetParameter(string flag)
        {
            if ((Args == null) || (Args.Count == 0))
                return String.Empty;

            if (StringHelper.IsNullOrEmpty(flag))
                return String.Empty;

            Trace.TraceVerbose("CommandLine.GetParameter: retrieve parameter for flag {0}", flag);
            if (!flag.StartsWith("-"))
                flag = "-" + flag;

            int i = 0;
            foreach (string arg in Args)
            {
                if (arg.ToLower() == flag.ToLower())
                {
                    if ((i + 1) >= Args.Count)
                    {
                        Trace.TraceError("CommandLine.GetParameter: Error, flag {0} followed by no value", flag);
                        return String.Empty;
                    }

                    return Args[i + 1];
                }
                i++;
            }

            Trace.TraceWarning("CommandLine.GetParameter: flag {0} not found", flag);
            return String.Empty;
        }

        public static bool NoSplash => HasFlag(K_NOSPLASH);

        public static bool HasConfiguration => HasFlag(K_CONFIG) || HasFlag(K_CONFIG2);

        public static bool HasFileName() => !StringHelper.IsNullOrEmpty(GetFileName());

        /// <summary>
        /// Flags are compared in lower case; the value after any other dash flag is not skipped, so
        /// '-foo bar' yields 'bar'.
        /// </summary>
        public static string GetFileName()
        {
            bool mark = false;

            foreach (var arg in Args)
            {
                if (mark == true)
                {
                    mark = false;
                }
                else if (arg.StartsWith("-"))
                {
                    // this is a command flag, mark it so that we don't return the next argument - 
                    // that will be it's parameter.
                    if (arg.ToLower() == K_COMMAND || arg.ToLower() == K_CONFIG || arg.ToLower() == K_CONFIG2)
                        mark = true;
                }
                else
                {
                    return arg;
                }
            }
            return String.Empty;
        }
    }
}
