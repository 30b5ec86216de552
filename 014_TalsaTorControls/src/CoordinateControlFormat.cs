/*
 * Seven coordinate format choices, numbered implicitly from 0 (D) to 6 (CUSTOM).
 */
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    public enum CoordinateControlFormat
    {
        D,
        DM,
        DMS,
        TDM,
        TDMS,
        ISO,
        CUSTOM
    }
}
