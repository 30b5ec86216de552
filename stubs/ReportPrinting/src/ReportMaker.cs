// Stand-in for the ReportPrinting library (not served here): ReportMaker loads a report template
// and holds the variables its text and images are filled from.
//
// Template (.tnrt), positions and sizes in inches from the top-left margin corner:
// <Report Landscape="false" Paper="Letter" Width="850" Height="1100">   (paper in 1/100 inch)
//   <Margins Left="0.5" Right="0.5" Top="0.5" Bottom="0.5" />
//   <Text X="0" Y="0" Width="7.5" Height="0.4" Size="16" Bold="true" Align="Center">{ReportName}</Text>
//   <Image X="0" Y="0.5" Width="7.5" Height="8" Variable="MapImage" Border="true" />
// </Report>
using System.Collections;
using System.Xml.Linq;
using ReportPrinting.Framework;

namespace ReportPrinting
{
    public class ReportMaker
    {
        public Hashtable Variables { get; set; } = new Hashtable();

        public RPFDocument RPFDocument { get; private set; }

        public void Load(string path)
        {
            RPFDocument = new RPFDocument(XElement.Load(path));
        }

        /// <summary>Replaces each {Name} in the text with the variable's value.</summary>
        internal string Expand(string text)
        {
            foreach (DictionaryEntry variable in Variables)
                text = text.Replace("{" + variable.Key + "}", variable.Value?.ToString());
            return text;
        }
    }
}
