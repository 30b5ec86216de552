/*
 * Five kinds of area to select, numbered explicitly from 0 (CurrentArea) to 4 (Map), so the
 * integer behind each name is fixed.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using PrideLix;
using PrideLix.Utility;

using TalsaTor.CommonUI;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Controls.Input;

namespace TalsaTor.Controls
{
    public enum SelectAreaType
    {
        CurrentArea = 0,
        PrintArea = 1,
        PixelArea = 2,
        View = 3,
        Map = 4
    }
}
