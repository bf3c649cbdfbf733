using System;
using System.Data;
using Kontrolki;

namespace ExportDoFK
{
    /// <summary>
    /// Writes the standard postings as XML without the schema (TSFID 17): the rows only, for
    /// systems that read plain XML.
    /// </summary>
    public class ExportFKXMLBezSchematu : ExportFKAbstrakcyjna
    {
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            try
            {
                DaneStandardFK.WriteXml(Sciezka, XmlWriteMode.IgnoreSchema);
            }
            catch (Exception ex)
            {
                MBox.PokazKomunikatBledu(ex.Message);
                return false;
            }
            return true;
        }
    }
}
