/*
 * Both classes are exporters built on ExportFKAbstrakcyjna, and each is used in two steps:
 * PobierzDane loads a DataSet into a field, and ZapiszWyniki then turns that field into XML.
 * ExportFKAxaptaSydabex walks one table of document rows and writes one file per run of rows with
 * the same LOKID. Each file is named after that outlet's LOKSkrot. ExportImpuls takes three
 * related tables (documents, lines and payments joined on an ID column) and writes them into a
 * single XML file. It asks the user for the path when none is given. Calling ZapiszWyniki without
 * a successful PobierzDane first leaves it working on an empty or null DataSet.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using Zasoby;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Kontrolki;
using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// Writes the simplified Axapta export: every row of table 0 becomes one Dokument element with
    /// a VAT register of up to six rate buckets, labelled A to F.
    /// </summary>
    class ExportFKAxaptaSydabex : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Starts as an empty DataSet with no tables, so ZapiszWyniki fails at Tables[0] if
        /// PobierzDane has not replaced it.
        /// </summary>
        private DataSet dsWynik = new DataSet();
        
        /// <summary>
        /// Opens its own new SqlPolaczenie instead of using an inherited connection. It reports
        /// success only when the first returned table holds at least one row, so a null result, no
        /// tables and zero rows all give false.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            this.dsWynik = SQLDostep.SqlKomendy.PobranieDanychFKUproszczoneAxapta(new SqlPolaczenie(), Magazyny, Kasy, Dokumenty, Daty,CzyWszystkie);if ((this.dsWynik != null) && (this.dsWynik != null) && (this.dsWynik.Tables.Count > 0) && (this.dsWynik.Tables[0].Rows.Count > 0))
            {
                return true;
            }return false;
        }

        /// <summary>
        /// Returns true whenever it finishes. I/O errors, missing columns and bad values are not
        /// caught and reach the caller as exceptions.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            XmlDocument objDoc = new XmlDocument();
            XmlNode objRootNode;

            int lok_id = 0;
            string skrotLokalu = string.Empty;
            string objfile = string.Empty;

            // A freshly constructed XmlDocument has no root yet, so this is null. The first row
            // sets it, through the ID-change branch below.
            objRootNode = objDoc.DocumentElement;
            // Files are split on each change of LOKID between consecutive rows, so the rows must
            // arrive grouped by LOKID. With IDs 5,5,7,5 the third group of 5 writes the same file
            // name again, and File.WriteAllText replaces the first group's file.
            foreach (DataRow row in dsWynik.Tables[0].Rows)
            {
                if ((int)row["LOKID"] != lok_id)
                {
                    // lok_id 0 marks "no outlet started yet", so the first row does not write an
                    // empty file. An outlet whose LOKID is 0 would never trigger a flush here.
                    if (lok_id != 0)
                    {
                        objfile = objDoc.OuterXml.ToString();
                        // skrotLokalu still holds the previous row's LOKSkrot at this point, because it
                        // is set only further down. That keeps the file name matched to the outlet
                        // whose documents are being flushed.
                        File.WriteAllText(Sciezka + "\\" + skrotLokalu + ".xml", objfile, Encoding.Default);
                    }
                    objDoc = new XmlDocument();
                    objRootNode = objDoc.DocumentElement;
                    // The encoding in this declaration is only text inside the string. The bytes
                    // written to disk come from the Encoding passed to File.WriteAllText.
                    objDoc.LoadXml("<?xml version='1.0' encoding='windows-1250'?><Dokumenty></Dokumenty>");
                    objRootNode = objDoc.DocumentElement;
                }
                // The trimmed outlet short name is the file name for this group. It is taken from
                // every row but only read when the group is flushed.
                skrotLokalu = row["LOKSkrot"].ToString().Trim();
                XmlElement xmlDokument = objDoc.CreateElement("Dokument");
                objRootNode.AppendChild(xmlDokument);

                XmlElement xmlTyp = objDoc.CreateElement("Typ");
                xmlTyp.InnerText = row["DORNazwa"].ToString();
                xmlDokument.AppendChild(xmlTyp);

                XmlElement xmlMagazyn = objDoc.CreateElement("Magazyn");
                xmlMagazyn.InnerText = row["MAGNazwa"].ToString();
                xmlDokument.AppendChild(xmlMagazyn);

                XmlElement xmlLokal = objDoc.CreateElement("Lokal");
                xmlLokal.InnerText = row["LOKNazwa"].ToString();
                xmlDokument.AppendChild(xmlLokal);

                XmlElement xmlNumer = objDoc.CreateElement("Numer");
                xmlNumer.InnerText = row["PelnyNrDokumentu"].ToString();
                xmlDokument.AppendChild(xmlNumer);

                XmlElement xmlOpis = objDoc.CreateElement("Opis");
                xmlOpis.InnerText = row["OpisDokumentu"].ToString();
                xmlDokument.AppendChild(xmlOpis);

                XmlElement xmlDataDokumentu = objDoc.CreateElement("DataDokumentu");
                string datawystawienia = row["DataDokumentu"].ToString();
                // Keeps the first ten characters of the culture-formatted value. A value shown as
                // dd.MM.yyyy followed by a time keeps just the date part. A DBNull converts to an
                // empty string, and Substring then throws ArgumentOutOfRangeException.
                xmlDataDokumentu.InnerText = datawystawienia.Substring(0, 10);
                xmlDokument.AppendChild(xmlDataDokumentu);

                XmlElement xmlDataWplywu = objDoc.CreateElement("DataWplywu");
                string datawplywu = row["DataWplywu"].ToString();
                xmlDataWplywu.InnerText = datawplywu.Substring(0, 10);
                xmlDokument.AppendChild(xmlDataWplywu);

                XmlElement xmlGrupaDokumentow = objDoc.CreateElement("GrupaDokumentow");
                xmlGrupaDokumentow.InnerText = row["DOGNazwa"].ToString();
                xmlDokument.AppendChild(xmlGrupaDokumentow);

                XmlElement xmlWartosc = objDoc.CreateElement("Wartosc");
                // Swaps a comma decimal separator for a dot, so 123,45 is written as 123.45. A
                // culture that already uses a dot passes through unchanged.
                xmlWartosc.InnerText = row["KwotaDokumentu"].ToString().Replace(',', '.');
                xmlDokument.AppendChild(xmlWartosc);

                // Rejestr is always added, even when all six netto amounts are zero and it stays
                // empty.
                XmlElement xmlRejestr = objDoc.CreateElement("Rejestr");
                xmlDokument.AppendChild(xmlRejestr);

                // A bucket is written only when its netto is non-zero. Convert.ToDecimal throws
                // InvalidCastException on DBNull, so each netto and VAT column needs a value in
                // every row.
                if (Convert.ToDecimal(row["KwotaNettoA"]) != 0)
                {
                    XmlElement xmlSuma = objDoc.CreateElement("suma");
                    XmlAttribute attStawka = objDoc.CreateAttribute("stawka");
                    attStawka.Value = row["VATSymbolA"].ToString();xmlSuma.Attributes.Append(attStawka);
                    xmlRejestr.AppendChild(xmlSuma);

                    XmlElement xmlNetto = objDoc.CreateElement("netto");
                    xmlNetto.InnerText = row["KwotaNettoA"].ToString().Replace(',', '.');
                    xmlSuma.AppendChild(xmlNetto);

                    // Inside a bucket, VAT is left out when it is zero. A 0% rate therefore yields
                    // a suma with only netto, and its stawka attribute still comes from
                    // VATSymbolA.
                    if (Convert.ToDecimal(row["KwotaVATA"]) != 0)
                    {
                        XmlElement xmlVAT = objDoc.CreateElement("VAT");
                        xmlVAT.InnerText = row["KwotaVATA"].ToString().Replace(',', '.');
                        xmlSuma.AppendChild(xmlVAT);
                    }
                }

                if (Convert.ToDecimal(row["KwotaNettoB"]) != 0)
                {
                    XmlElement xmlSuma = objDoc.CreateElement("suma");
                    XmlAttribute attStawka = objDoc.CreateAttribute("stawka");
                    attStawka.Value = row["VATSymbolB"].ToString();xmlSuma.Attributes.Append(attStawka);
                    xmlRejestr.AppendChild(xmlSuma);

                    XmlElement xmlNetto = objDoc.CreateElement("netto");
                    xmlNetto.InnerText = row["KwotaNettoB"].ToString().Replace(',', '.');
                    xmlSuma.AppendChild(xmlNetto);

                    if (Convert.ToDecimal(row["KwotaVATB"]) != 0)
                    {
                        XmlElement xmlVAT = objDoc.CreateElement("VAT");
                        xmlVAT.InnerText = row["KwotaVATB"].ToString().Replace(',', '.');
                        xmlSuma.AppendChild(xmlVAT);
                    }
                }

                if (Convert.ToDecimal(row["KwotaNettoC"]) != 0)
                {
                    XmlElement xmlSuma = objDoc.CreateElement("suma");
                    XmlAttribute attStawka = objDoc.CreateAttribute("stawka");
                    attStawka.Value = row["VATSymbolC"].ToString();xmlSuma.Attributes.Append(attStawka);
                    xmlRejestr.AppendChild(xmlSuma);

                    XmlElement xmlNetto = objDoc.CreateElement("netto");
                    xmlNetto.InnerText = row["KwotaNettoC"].ToString().Replace(',', '.');
                    xmlSuma.AppendChild(xmlNetto);

                    if (Convert.ToDecimal(row["KwotaVATC"]) != 0)
                    {
                        XmlElement xmlVAT = objDoc.CreateElement("VAT");
                        xmlVAT.InnerText = row["KwotaVATC"].ToString().Replace(',', '.');
                        xmlSuma.AppendChild(xmlVAT);
                    }
                }

                if (Convert.ToDecimal(row["KwotaNettoD"]) != 0)
                {
                    XmlElement xmlSuma = objDoc.CreateElement("suma");
                    XmlAttribute attStawka = objDoc.CreateAttribute("stawka");
                    attStawka.Value = row["VATSymbolD"].ToString();xmlSuma.Attributes.Append(attStawka);
                    xmlRejestr.AppendChild(xmlSuma);

                    XmlElement xmlNetto = objDoc.CreateElement("netto");
                    xmlNetto.InnerText = row["KwotaNettoD"].ToString().Replace(',', '.');
                    xmlSuma.AppendChild(xmlNetto);

                    if (Convert.ToDecimal(row["KwotaVATD"]) != 0)
                    {
                        XmlElement xmlVAT = objDoc.CreateElement("VAT");
                        xmlVAT.InnerText = row["KwotaVATD"].ToString().Replace(',', '.');
                        xmlSuma.AppendChild(xmlVAT);
                    }
                }

                if (Convert.ToDecimal(row["KwotaNettoE"]) != 0)
                {
                    XmlElement xmlSuma = objDoc.CreateElement("suma");
                    XmlAttribute attStawka = objDoc.CreateAttribute("stawka");
                    attStawka.Value = row["VATSymbolE"].ToString();xmlSuma.Attributes.Append(attStawka);
                    xmlRejestr.AppendChild(xmlSuma);

                    XmlElement xmlNetto = objDoc.CreateElement("netto");
                    xmlNetto.InnerText = row["KwotaNettoE"].ToString().Replace(',', '.');
                    xmlSuma.AppendChild(xmlNetto);

                    if (Convert.ToDecimal(row["KwotaVATE"]) != 0)
                    {
                        XmlElement xmlVAT = objDoc.CreateElement("VAT");
                        xmlVAT.InnerText = row["KwotaVATE"].ToString().Replace(',', '.');
                        xmlSuma.AppendChild(xmlVAT);
                    }
                }

                if (Convert.ToDecimal(row["KwotaNettoF"]) != 0)
                {
                    XmlElement xmlSuma = objDoc.CreateElement("suma");
                    XmlAttribute attStawka = objDoc.CreateAttribute("stawka");
                    attStawka.Value = row["VATSymbolF"].ToString();xmlSuma.Attributes.Append(attStawka);
                    xmlRejestr.AppendChild(xmlSuma);

                    XmlElement xmlNetto = objDoc.CreateElement("netto");
                    xmlNetto.InnerText = row["KwotaNettoF"].ToString().Replace(',', '.');
                    xmlSuma.AppendChild(xmlNetto);

                    if (Convert.ToDecimal(row["KwotaVATF"]) != 0)
                    {
                        XmlElement xmlVAT = objDoc.CreateElement("VAT");
                        xmlVAT.InnerText = row["KwotaVATF"].ToString().Replace(',', '.');
                        xmlSuma.AppendChild(xmlVAT);
                    }
                }

                // These two elements follow Rejestr, so within each Dokument they come after the
                // register.
                XmlElement xmlNumerFaktury = objDoc.CreateElement("NumerFaktury");
                xmlNumerFaktury.InnerText = row["NumerFaktury"].ToString();
                xmlDokument.AppendChild(xmlNumerFaktury);

                XmlElement xmlNumerDokumentuObcego = objDoc.CreateElement("NumerDokumentuObcego");
                xmlNumerDokumentuObcego.InnerText = row["NumerDokumentuObcego"].ToString();
                xmlDokument.AppendChild(xmlNumerDokumentuObcego);

                // The direct (int) unboxing requires LOKID to be an Int32 column. Any other
                // numeric type throws InvalidCastException here and in the comparison above.
                lok_id = (int)row["LOKID"];
            } objfile = objDoc.OuterXml.ToString();

            // Flushes the last outlet, which the loop never writes because no ID change follows
            // it. This assumes PobierzDane returned true; with no rows, skrotLokalu stays empty.
            File.WriteAllText(Sciezka + "\\" + skrotLokalu + ".xml", objfile, Encoding.Default);
            return true;
        }
    }

    /// <summary>
    /// Writes the Impuls export: a single UTF-8 file whose root S4H-Dane holds one Dokument per
    /// header row. Each Dokument nests its lines and payments.
    /// </summary>
    public class ExportImpuls : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Null until PobierzDane runs. It is expected to hold headers in table 0, lines in table 1
        /// and payments in table 2, all sharing an ID column.
        /// </summary>
        private DataSet Dane;

        /// <summary>
        /// Uses the inherited POlaczenie connection. It needs at least three tables, and unlike the
        /// Axapta exporter it accepts tables with no rows.
        /// </summary>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            Dane = SQLDostep.SqlKomendy.PobranieDanychImpuls(POlaczenie, Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
            if (Dane != null &&  Dane.Tables.Count > 2)
            {
                return true;
            }
            return false;
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            // An empty path triggers a save dialog, offering XML files and starting in the
            // document transfer directory.
            if (Sciezka.Length == 0)
            {
                SaveFileDialog dd = new SaveFileDialog();
                string rozszerzenie = "XML";
                dd.Filter = String.Format("{0} (*.{1})|*.{1}", Napisy.Napis("Pliki faktur XML"), rozszerzenie);
                dd.InitialDirectory = Parametry.KatalogTransferuDokumentow;
                dd.RestoreDirectory = true;
                // If the dialog is cancelled Sciezka stays empty, and the next check returns false
                // without writing anything.
                if (dd.ShowDialog() == DialogResult.OK)
                {
                    Sciezka = dd.FileName;
                }
            }

            if (Sciezka.Length == 0)
            {
                return false;
            }

            // Checks the three-table requirement again. A null Dane, meaning PobierzDane was never
            // called, throws NullReferenceException here instead.
            if (Dane.Tables.Count < 3)
            {
                return false;
            }

            XmlDocument objDoc = new XmlDocument();
            XmlNode XMLnodDeclaration = objDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            objDoc.AppendChild(XMLnodDeclaration);

            // The whole document is built in memory and saved only once, at the end. Nothing is
            // written if an exception occurs while it is being built.
            XmlNode objRootNode = objDoc.CreateElement("S4H-Dane"); 
            objDoc.AppendChild(objRootNode);
            Int64 IDDokumentu = 0;

            foreach (DataRow drDokument in Dane.Tables[0].Rows)
            {
                // The header's ID is kept so that the Select filters below can pick this
                // document's lines and payments.
                IDDokumentu = WalkaZNullami.Long2Long(drDokument["ID"]);
                XmlNode Dokument = objDoc.CreateElement("Dokument");
                objRootNode.AppendChild(Dokument);

                // Every header column, ID included, becomes a child element named after the
                // column. CreateElement throws if a column name is not a valid XML name.
                foreach (DataColumn dc in Dane.Tables[0].Columns)
                {
                    {
                        XmlNode XMLElement = objDoc.CreateElement(dc.ColumnName);
                        XMLElement.InnerText = KonwersjaDoTekstu(drDokument[dc.ColumnName]);
                        Dokument.AppendChild(XMLElement);
                    }
                }

                XmlNode Linijki = objDoc.CreateElement("Linijki");
                Dokument.AppendChild(Linijki);

                // Only lines whose ID matches this header are nested under it. A header with no
                // lines still gets an empty Linijki element.
                foreach (DataRow drLinijka in Dane.Tables[1].Select("ID=" + Narzedzia.SqlKonw.Lon(IDDokumentu)))
                {
                    XmlNode Linijka= objDoc.CreateElement("Linijka");
                    foreach (DataColumn dc in Dane.Tables[1].Columns)
                    {
                        // The ID column is left out of lines and payments because the enclosing
                        // Dokument already carries it.
                        if (dc.ColumnName != "ID")
                        {
                            XmlNode XMLElement = objDoc.CreateElement(dc.ColumnName);
                            XMLElement.InnerText = KonwersjaDoTekstu(drLinijka[dc.ColumnName]);
                            Linijka.AppendChild(XMLElement); 
                        }
                    }
                    Linijki.AppendChild(Linijka);
                }
                

     
                XmlNode nodPayments = objDoc.CreateElement("Zaplaty");
                Dokument.AppendChild(nodPayments);
       
                // Payments are matched the same way as lines. Zaplaty is always present and stays
                // empty when table 2 has no rows for this ID.
                foreach (DataRow dr in Dane.Tables[2].Select("ID=" + Narzedzia.SqlKonw.Lon(IDDokumentu)))
                {
                    XmlNode nodPayment = objDoc.CreateElement("Zaplata");
                    foreach (DataColumn dc in Dane.Tables[2].Columns)
                    {
                        if (dc.ColumnName != "ID")
                        {
                            XmlNode XMLElement = objDoc.CreateElement(dc.ColumnName);
                            XMLElement.InnerText = KonwersjaDoTekstu(dr[dc.ColumnName]);
                            nodPayment.AppendChild(XMLElement);
                        }
                    }
                    nodPayments.AppendChild(nodPayment);
                }

            }
          
            // Only the save step is guarded. A failure here is shown in a message box and returns
            // false, while errors raised earlier propagate to the caller.
            try
            {
                objDoc.Save(Sciezka);
                
            }
            catch (Exception ex)
            { MBox.PokazKomunikatBledu(ex.Message);
                return false;
            }
            return true;
        }
    }
}
