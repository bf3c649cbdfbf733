// Stand-in for the Excel COM object model (Microsoft.Office.Interop.Excel; Excel itself can't run here): the members
// ExportFKSAPValrivex of 008 calls. Open reads the sheet names of an .xlsx template, cells hold what is put in them,
// SaveAs writes the workbook as a plain .xlsx whose sheets hold those cells (as text); the template's own content and
// formatting are not carried over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Open reads only the sheet names from the template's workbook.xml into a Workbook. Values
    /// written through a sheet's Range indexer are kept in sorted dictionaries by row and column.
    /// SaveAs then builds a fresh package with one inline-text sheet for each Worksheet, in the
    /// order Open found them.
    /// </summary>
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public class Application
    {
        private readonly Workbooks m_Skoroszyty = new Workbooks();

        public Workbooks Workbooks { get { return m_Skoroszyty; } }

        /// <summary>
        /// Quit does nothing in this stub, whereas in Excel it ends the application.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            return Workbook.Otworz(Filename);
        }
    }

    public interface _Workbook
    {
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        private readonly Sheets m_Arkusze = new Sheets();

        public Sheets Sheets { get { return m_Arkusze; } }

        internal static Workbook Otworz(string p_strPlik)
        {
            Workbook skoroszyt = new Workbook();
            using (ZipArchive zip = ZipFile.OpenRead(p_strPlik))
            {
                XNamespace ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
                using (Stream s = zip.GetEntry("xl/workbook.xml").Open())
                    foreach (XElement arkusz in XDocument.Load(s).Descendants(ns + "sheet"))
                        skoroszyt.m_Arkusze.Dodaj(new Worksheet((string)arkusz.Attribute("name")));
            }
            return skoroszyt;
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            string plik = (string)Filename;
            if (File.Exists(plik)) File.Delete(plik);
            using (ZipArchive zip = ZipFile.Open(plik, ZipArchiveMode.Create))
            {
                StringBuilder arkusze = new StringBuilder(), relacje = new StringBuilder(), typy = new StringBuilder();
                int i = 0;
                foreach (Worksheet arkusz in m_Arkusze)
                {
                    i++;
                    arkusze.AppendFormat("<sheet name=\"{0}\" sheetId=\"{1}\" r:id=\"rId{1}\"/>", SecurityElement.Escape(arkusz.Name), i);
                    relacje.AppendFormat("<Relationship Id=\"rId{0}\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet{0}.xml\"/>", i);
                    typy.AppendFormat("<Override PartName=\"/xl/worksheets/sheet{0}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>", i);
                    Zapisz(zip, "xl/worksheets/sheet" + i + ".xml", arkusz.Cells.Xml());
                }
                Zapisz(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" + typy + "</Types>");
                Zapisz(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Zapisz(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" " +
                    "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets>" + arkusze + "</sheets></workbook>");
                Zapisz(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" + relacje + "</Relationships>");
            }
        }

        private static void Zapisz(ZipArchive p_Zip, string p_strNazwa, string p_strTresc)
        {
            using (StreamWriter w = new StreamWriter(p_Zip.CreateEntry(p_strNazwa).Open(), new UTF8Encoding(false)))
                w.Write(p_strTresc);
        }

        /// <summary>
        /// Close ignores its arguments and saves nothing in this stub, whereas in Excel SaveChanges
        /// can save the workbook.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> m_Lista = new List<Worksheet>();

        internal void Dodaj(Worksheet p_Arkusz) { m_Lista.Add(p_Arkusz); }

        public int Count { get { return m_Lista.Count; } }

        public IEnumerator GetEnumerator() { return m_Lista.GetEnumerator(); }
    }

    public class Worksheet
    {
        private readonly Range m_Komorki = new Range();

        internal Worksheet(string p_strNazwa) { Name = p_strNazwa; }

        public string Name { get; set; }

        public Range Cells { get { return m_Komorki; } }
    }

    /// <summary>The cells of a sheet, addressed [row, column] from 1.</summary>
    public class Range
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> m_Wiersze = new SortedDictionary<int, SortedDictionary<int, object>>();

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                SortedDictionary<int, object> wiersz;
                object wartosc;
                // Here the indexer gives back the stored value, or null for an empty cell. In
                // Excel, Cells[row, column] gives a Range object, whose value is read through
                // Value or Value2.
                return m_Wiersze.TryGetValue(Convert.ToInt32(RowIndex), out wiersz) && wiersz.TryGetValue(Convert.ToInt32(ColumnIndex), out wartosc) ? wartosc : null;
            }
            set
            {
                int r = Convert.ToInt32(RowIndex);
                if (!m_Wiersze.ContainsKey(r)) m_Wiersze[r] = new SortedDictionary<int, object>();
                m_Wiersze[r][Convert.ToInt32(ColumnIndex)] = value;
            }
        }

        private static string Kolumna(int p_iKolumna)
        {
            string nazwa = string.Empty;
            for (; p_iKolumna > 0; p_iKolumna = (p_iKolumna - 1) / 26) nazwa = (char)('A' + (p_iKolumna - 1) % 26) + nazwa;
            return nazwa;
        }

        internal string Xml()
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            foreach (var wiersz in m_Wiersze)
            {
                xml.AppendFormat("<row r=\"{0}\">", wiersz.Key);
                foreach (var komorka in wiersz.Value)
                    xml.AppendFormat("<c r=\"{0}{1}\" t=\"inlineStr\"><is><t>{2}</t></is></c>", Kolumna(komorka.Key), wiersz.Key, SecurityElement.Escape(Convert.ToString(komorka.Value)));
                xml.Append("</row>");
            }
            return xml.Append("</sheetData></worksheet>").ToString();
        }
    }
}
