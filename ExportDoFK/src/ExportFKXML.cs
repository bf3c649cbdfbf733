/*
 * Exports the standard accounting entries as XML. PobierzDane fills DaneStandardFK through the
 * base query, and ZapiszWyniki writes that dataset to the chosen path.
 */
using System;
using System.Data;
using Kontrolki;
using Narzedzia;

namespace ExportDoFK
{
    public class ExportFKXML : ExportFKAbstrakcyjna
    {
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            return this.PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        /// <summary>
        /// Errors are only shown to the user. The method returns false when writing failed.
        /// </summary>
        public override bool ZapiszWyniki(string Sciezka)
        {
            try
            {
                // WriteSchema puts the dataset schema inside the file together with the rows.
                DaneStandardFK.WriteXml(Sciezka , XmlWriteMode.WriteSchema);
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
