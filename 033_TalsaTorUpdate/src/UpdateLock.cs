/*
 * Holds a process-wide flag; TryLock sets it atomically and returns true only if it was already
 * set.
 */
using System;

namespace TalsaTor.Update
{
    static class UpdateLock
    {
        static Int32 s_checkingUpdate = 0;

        public static Boolean TryLock() => System.Threading.Interlocked.CompareExchange(ref s_checkingUpdate, 1, 0) != 0;

        public static void Unlock() => System.Threading.Interlocked.Exchange(ref s_checkingUpdate, 0);
    }
}
