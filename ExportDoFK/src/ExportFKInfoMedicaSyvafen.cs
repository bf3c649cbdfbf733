using System;

namespace ExportDoFK
{
    /// <summary>
    /// Exporter selectable as TSFID 29; the tree holds no description of its file format, so, like
    /// ExportFKPerseus, both operations throw when called.
    /// </summary>
    public class ExportFKInfoMedicaSyvafen
        : ExportFKAbstrakcyjna
    {
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
