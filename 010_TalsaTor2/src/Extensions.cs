/*
 * Reads the configured key and maps its edition flags either to a logo image, full size or the 100
 * variant, or to a readable edition label.
 */
using System.Drawing;
using System.Text;

using TalsaTor.Data;
using TalsaTor.Management;
using Resources = TalsaTor2.Properties.Resources;

namespace TalsaTor2
{
static class Extensions
{
    /// <summary>
    /// Flags are checked in a fixed priority with Developer first, so the first set flag wins; with
    /// none set it falls back to the grey logo, the same as Demo.
    /// </summary>
    internal static Image GetMainLogo(bool small = false)
    {
        var mgr = new KeyManager(Configuration.Current.Key);
        if (mgr.IsDeveloper) return small ? Resources.compass_rose_multi_100 : Resources.compass_rose_multi;
        if (mgr.IsEnterprise) return small ? Resources.compass_rose_black_100 : Resources.compass_rose_black;
        if (mgr.IsProfessional) return small ? Resources.compass_rose_blue_100 : Resources.compass_rose_blue;
        if (mgr.IsStandard) return small ? Resources.compass_rose_green_100: Resources.compass_rose_green;
        if (mgr.IsDemo) return small ? Resources.compass_rose_grey_100 : Resources.compass_rose_grey;
        return small ? Resources.compass_rose_grey_100 : Resources.compass_rose_grey;
    }
    internal static string GetEdition()
    {
        var mgr = new KeyManager(Configuration.Current.Key);
        var sb = new StringBuilder();
        if (mgr.IsDeveloper) sb.Append("Developer | ");
        if (mgr.IsEnterprise) sb.Append("Enterprise | ");
        if (mgr.IsProfessional) sb.Append("Professional | ");
        if (mgr.IsStandard) sb.Append("Standard | ");
        if (mgr.IsDemo) sb.Append("Demo | ");
        if (sb.Length == 0) sb.Append("Null | ");
        // Every set flag is listed, e.g. Developer and Demo give "Developer | Demo " once the
        // final bar and space are removed; none set gives "Null ".
        sb.Remove(sb.Length - 2, 2);
        return sb.ToString();
    }
}
}
