/*
 * Button flags: OK is 0, so OKCancel equals Cancel at 1. Yes is 2, No is 4 and YesNo is 6.
 */
using System;

namespace TalsaTor.Interfaces
{
    [Flags]
    public enum MessageFormButtons
    {
        OK = 0x00000000,
        Cancel = 0x00000001,
        OKCancel = OK | Cancel,
        Yes = Cancel << 1,
        No = Yes << 1,
        YesNo = Yes | No,
        /// <summary>
        /// Another spelling of OK.
        /// </summary>
        Ok = OK
    }
}
