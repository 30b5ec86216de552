namespace TalsaTor.Controls
{
    /// <summary>
    /// The colour picker under the name the designers of other parts use.
    /// </summary>
    public class ColorComboBox : PrideLix.Utility.ColorComboBox
    {
    }
}
