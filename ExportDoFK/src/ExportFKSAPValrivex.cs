/*
 * Loads posting data from the database into a DataSet and writes it into a copy of an Excel
 * template workbook. PobierzDane must run first, because it fills DaneSAP, which ZapiszWyniki then
 * reads. ZapiszWyniki puts header rows from the first table on sheet "N" and item rows from the
 * second table on sheet "P", both starting at worksheet row 6. The filled workbook is saved under
 * the path given to ZapiszWyniki.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Timers;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExportDoFK
{
    public class ExportFKSAPValrivex : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Template name; Path.GetFullPath resolves it against the process's current working
        /// directory, so the export depends on where the program was started.
        /// </summary>
        private const string txtFile = "sap.xlsx";
        /// <summary>
        /// Filled by PobierzDane and read by ZapiszWyniki; table 0 holds header rows and table 1
        /// holds item rows.
        /// </summary>
        protected DataSet DaneSAP = new DataSet();

        /// <summary>
        /// Returns true only when the query result is non-null and holds at least two tables, since
        /// ZapiszWyniki reads both Tables[0] and Tables[1]. DodatkowyParametr is not passed on.
        /// </summary>
        override public bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            bool Wynik = false;
            
            this.DaneSAP = SQLDostep.SqlKomendy.PobranieDanychSAPValrivex(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);

            if (this.DaneSAP != null && this.DaneSAP.Tables.Count > 1)
            {
                Wynik = true;
            }

            return Wynik;
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive name comparison; returns null when no sheet
        /// matches, and the caller then ends the export with false.
        /// </summary>
        private Excel.Worksheet FindSheet(Excel.Workbook workbook, string sheet_name)
        {
            foreach (Excel.Worksheet sheet in workbook.Sheets)
            {
                if (sheet.Name == sheet_name)
                {
                    return sheet;
                }
            }
            return null;
        }
        override public bool ZapiszWyniki(string Sciezka)
        {
            string _fileName = System.IO.Path.GetFullPath(txtFile);
            if (!File.Exists(_fileName))
            {
                MessageBox.Show(Narzedzia.Napisy.Napis("Brak wymaganego pliku") + " " + txtFile, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Starts an Excel instance through COM interop, so Excel must be installed where this
            // runs.
            var App = new Excel.Application();
            Excel.Workbook workbook = App.Workbooks.Open(_fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,  Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing );
            
            string _zakladka = "N";
            int _wiersz = 0;

            Excel.Worksheet _sheet = FindSheet(workbook, _zakladka);
            if (_sheet == null)
            {
                return false;
            }

            // Header row i goes to sheet row i + 6; for example, the first row lands on row 6, and
            // template rows 1 to 5 are not written.
            for (int _i = 0; _i < this.DaneSAP.Tables[0].Rows.Count; _i++)
            {
                DataRow _dataRow = this.DaneSAP.Tables[0].Rows[_i];
                _wiersz = _i + 6;
                try
                {
                    // Column 2 gets the fixed record type "N", and IM_BUDAT is written to both
                    // columns 6 and 7. A missing column or a failed conversion shows the error
                    // message and ends the export with false.
                    _sheet.Cells[_wiersz, 1] = _dataRow[@"IM_DOC_ID"].ToString();
                    _sheet.Cells[_wiersz, 2] = "N";
                    _sheet.Cells[_wiersz, 3] = _dataRow[@"IM_BUKRS"].ToString();
                    _sheet.Cells[_wiersz, 4] = _dataRow[@"IM_BLART"].ToString();
                    _sheet.Cells[_wiersz, 5] = _dataRow[@"IM_BLDAT"].ToString();
                    _sheet.Cells[_wiersz, 6] = _dataRow[@"IM_BUDAT"].ToString();
                    _sheet.Cells[_wiersz, 7] = _dataRow[@"IM_BUDAT"].ToString();
                    _sheet.Cells[_wiersz, 9] = _dataRow[@"IM_WAERS"].ToString();
                    _sheet.Cells[_wiersz, 13] = _dataRow[@"IM_XBLNR"].ToString();
                    
                }
                catch (Exception ex)
                {
                    Kontrolki.MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }
            }

            _zakladka = "P";
            _wiersz = 0;

            _sheet = FindSheet(workbook, _zakladka);
            if (_sheet == null)
            {
                return false;
            }

            bool _czyWiersz1 = true;
            long _idDokument = 0;
            int _numerWiersza = 0;
            int _dorid = 0;

            // Rows of one document must be consecutive. _numerWiersza counts positions within each
            // run of equal IM_DOC_ID values; for example, IDs 5, 5, 7 get numbers 1, 2, 1.
            for (int _i = 0; _i < this.DaneSAP.Tables[1].Rows.Count; _i++)
            {
                DataRow _dataRow = this.DaneSAP.Tables[1].Rows[_i];
                _wiersz = _i + 6;
                try
                {
                    if (Convert.ToInt64(_dataRow[@"IM_DOC_ID"]) == _idDokument)
                    {
                        _numerWiersza++;
                    }
                    else
                    {
                        _numerWiersza = 1;
                        _idDokument = Convert.ToInt64(_dataRow[@"IM_DOC_ID"]);
                    }

                    _dorid = Convert.ToInt32(_dataRow[@"DORID"]);
                    // An IM_BUZEI text of exactly "1" marks a document's first item, and it
                    // decides which column set is filled below.
                    _czyWiersz1 = _dataRow[@"IM_BUZEI"].ToString() == @"1";

                    _sheet.Cells[_wiersz, 1] = _dataRow[@"IM_DOC_ID"].ToString();
                    _sheet.Cells[_wiersz, 2] = "P";
                    _sheet.Cells[_wiersz, 3] = _numerWiersza;
                    _sheet.Cells[_wiersz, 4] = _dataRow[@"IM_BSCHL"].ToString();
                    _sheet.Cells[_wiersz, 9] = _dataRow[@"IM_WRBTR"].ToString();
                    _sheet.Cells[_wiersz, 21] = _dataRow[@"IM_SGTXT"].ToString();
                    _sheet.Cells[_wiersz, 23] = _dataRow[@"IM_XREF2"].ToString();
                    _sheet.Cells[_wiersz, 26] = _dataRow[@"IM_GSBER"].ToString();
                    
                    // Items other than the first get columns 5, 11, 12, 28, 33, 34, 42 and 43.
                    if (!_czyWiersz1)
                    {
                        _sheet.Cells[_wiersz, 5] = _dataRow[@"IM_HKONT"].ToString();
                        _sheet.Cells[_wiersz, 11] = _dataRow[@"IM_MWSKZ"].ToString();
                        _sheet.Cells[_wiersz, 12] = _dataRow[@"IM_DOC_VAT"].ToString();
                        _sheet.Cells[_wiersz, 28] = _dataRow[@"IM_SEG"].ToString();
                        _sheet.Cells[_wiersz, 33] = _dataRow[@"IM_MENGE"].ToString();
                        _sheet.Cells[_wiersz, 34] = _dataRow[@"IM_MEINS"].ToString();
                        _sheet.Cells[_wiersz, 42] = _dataRow[@"IM_PRCTR"].ToString();
                        _sheet.Cells[_wiersz, 43] = _dataRow[@"IM_AUFNR"].ToString();
                    }

                    // First items get column 6 and columns 14 to 18 and 49. Columns 5 and 28 are
                    // filled only when DORID is below 200; for example, DORID 150 writes them and
                    // DORID 200 leaves them empty.
                    if (_czyWiersz1)
                    {
                        if (_dorid < 200)
                        {
                            _sheet.Cells[_wiersz, 5] = _dataRow[@"IM_HKONT"].ToString();
                            _sheet.Cells[_wiersz, 28] = _dataRow[@"IM_SEG"].ToString();
                        }
                        _sheet.Cells[_wiersz, 6] = _dataRow[@"IM_KUNNR"].ToString();
                        _sheet.Cells[_wiersz, 14] = _dataRow[@"IM_ZTERM"].ToString();
                        _sheet.Cells[_wiersz, 15] = _dataRow[@"IM_ZFBDT"].ToString();
                        _sheet.Cells[_wiersz, 16] = _dataRow[@"IM_BVTYP"].ToString();
                        _sheet.Cells[_wiersz, 17] = _dataRow[@"IM_HBKID"].ToString();
                        _sheet.Cells[_wiersz, 18] = _dataRow[@"IM_HKTID"].ToString();
                        _sheet.Cells[_wiersz, 49] = _dataRow[@"IM_ZLSCH"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    Kontrolki.MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }

            }

            // Saves in the .xlsx format with shared access mode, then closes the workbook and
            // quits Excel. The cast to _Workbook selects the Close method rather than the Close
            // event, which share the name on the interop Workbook type.
            workbook.SaveAs(Sciezka, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, false, false, Excel.XlSaveAsAccessMode.xlShared, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            ((Excel._Workbook)workbook).Close(Type.Missing, Type.Missing, Type.Missing);
            App.Quit();

            return true;
        }
    }
}
