// Stand-in for DevExpress XtraReports (report designer host; outside UI suite, not served here): the data member and
// adapter of a report, detail report bands, and saving the layout (.repx) the designer edits.
using System.Xml;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A band printing the rows of a data member of the report's source.</summary>
    public class DetailReportBand : Band
    {
        public string DataMember { get; set; } = string.Empty;
    }

    public partial class XtraReport
    {
        public string DataMember { get; set; } = string.Empty;
        public object DataAdapter { get; set; }

        /// <summary>Writes the report's layout (bands and their controls, data member) as XML; no data is written.</summary>
        public void SaveLayout(string fileName)
        {
            XmlWriterSettings ustawienia = new XmlWriterSettings { Indent = true };
            using (XmlWriter xw = XmlWriter.Create(fileName, ustawienia))
            {
                xw.WriteStartElement("XtraReportsLayout");
                xw.WriteAttributeString("Landscape", Landscape ? "1" : "0");
                xw.WriteAttributeString("DataMember", DataMember ?? string.Empty);
                foreach (Band b in Bands)
                {
                    xw.WriteStartElement("Band");
                    xw.WriteAttributeString("Type", b.GetType().Name);
                    xw.WriteAttributeString("Name", b.Name);
                    if (b is DetailReportBand) xw.WriteAttributeString("DataMember", ((DetailReportBand)b).DataMember ?? string.Empty);
                    foreach (XRControl c in b.Controls)
                    {
                        xw.WriteStartElement("Control");
                        xw.WriteAttributeString("Type", c.GetType().Name);
                        xw.WriteAttributeString("Name", c.Name);
                        xw.WriteAttributeString("Text", c.Text ?? string.Empty);
                        xw.WriteAttributeString("Bounds", c.Left + "," + c.Top + "," + c.Width + "," + c.Height);
                        xw.WriteEndElement();
                    }
                    xw.WriteEndElement();
                }
                xw.WriteEndElement();
            }
        }
    }
}
