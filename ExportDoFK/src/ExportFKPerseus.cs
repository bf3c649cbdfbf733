/*
 * Perseus export target on the shared abstract export base. Both overrides, data loading and
 * result writing, throw an Exception as soon as they are called.
 */
using System;
using Kontrolki;
using Narzedzia;

namespace ExportDoFK
{
    public class ExportFKPerseus : ExportFKAbstrakcyjna
    {
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            throw new Exception ("The method or operation is not implemented.");
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
