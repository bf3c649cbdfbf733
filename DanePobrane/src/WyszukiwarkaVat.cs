using System;
using Narzedzia;
using Zestawienia.DataSety;
using System.Data;
using SQLDostep;

namespace DanePobrane
{
    public static class WyszukiwarkaVat
    {
        /// <summary>
        /// Wyszukuje stawkę VAT do której należy ustawnień sprzedażowych na PTU
        /// </summary>
        /// <param name="vatNr">Ustawienie na PTU stawki VAT</param>
        /// <param name="dataDokumentu">Data dokumentu, w którym doliczana jest stawka VAT</param>
        public static DSVAT.VAT_VATRow WyszukajVat(Byte vatNr, DateTime dataDokumentu)
        {
            DSVAT.VAT_VATDataTable dt = DanePobraneKlasa.ListaStawekVATNaDzien(dataDokumentu);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            // Filter on the PTU slot number alone. The table already holds only the rates valid on
            // the document date.
            string filtr = String.Format("VAT_Nr = {0}", new Object[] { vatNr });
            return WyszukajVat(dt, filtr);
        }
        /// <summary>
        ///  Wyszukuje stawkę VAT od paragonu fiskalnego 
        /// </summary>
        /// <param name="procent">Procentowa wartość VAT względem paragonu fiskalnego</param>
        /// <param name="symbol">Symbol stawki VAT od paragonu fiskalnego</param>
        /// <param name="dataDokumentu">Data dokumentu, w którym doliczana jest stawka VAT</param>
        public static DSVAT.VAT_VATRow WyszukajVat(decimal procent, string symbol, DateTime dataDokumentu)
        {
            DSVAT.VAT_VATDataTable dt = DanePobraneKlasa.ListaStawekVATNaDzien(dataDokumentu);
            if (dt == null || dt.Rows.Count == 0)
                return null;

            // DataTable.Select expects a dot as the decimal separator, so a comma from the current
            // culture is replaced. For example 23,00 becomes 23.00.
            string procentStr = procent.ToString().Contains(",") ? procent.ToString().Replace(",", ".") : procent.ToString();
            // A null symbol is treated as empty. Single quotes are doubled so a symbol such as O'K
            // stays inside the quoted filter literal.
            string symbolStr = (symbol ?? String.Empty).Replace("'", "''");

            string filtr = String.Format("VAT_Procent = {0} AND VAT_Symbol = '{1}'", new Object[] { procentStr, symbolStr });
            return WyszukajVat(dt, filtr);
        }


        /// <summary>
        /// Wyszukuje stawkę VAT według wyszukiwarki, w przypadku wyszukania większej ilości stawek VAT, wywoływany jest System.ArgumentException
        /// </summary>
        /// <param name="filtr">wyszukiwarka zapytanie SQL</param>
        private static DSVAT.VAT_VATRow WyszukajVat(DSVAT.VAT_VATDataTable tabelaVat, string filtr)
        {
            // An empty filter yields null, not every row.
            if (String.IsNullOrEmpty(filtr))
                return null;

            DataRow[] ocv = tabelaVat.Select(filtr);

            if (ocv.Length == 0)
                return null;
            // More than one matching rate for the date is treated as an error, not resolved by
            // picking one.
            if (ocv.Length > 1)
                throw new ArgumentException(Narzedzia.Napisy.Napis("Znalezione więcej stawek VAT niż jedną, dla określonej daty dokumentu"));

            return ocv[0] as DSVAT.VAT_VATRow;
        }

    }
}
