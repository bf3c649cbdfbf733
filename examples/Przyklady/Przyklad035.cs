/*
 * Loads the open lines of one receipt from the program's database and sets the external
 * transaction-monitor parameters from the command line. It then passes the receipt to
 * PrzekazywanieTransakcji.Wyslij while an in-process Epoints service receives the traffic.
 * Afterwards it prints the send result, the actions, holders and rewards Epoints recorded, and the
 * log directory. Exit code 1 covers too few arguments, unreadable connection settings and a failed
 * send.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using Narzedzia;
using SQLDostep;
using UslugiHttp;
using ZalveTo;
using Zestawienia.DataSety;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 035 &lt;DSR_ID&gt; &lt;typ&gt; &lt;CountryID&gt; &lt;OwnerID&gt; &lt;StationID&gt;: przekazuje rachunek z bazy programu
    /// przez PrzekazywanieTransakcji.Wyslij i wypisuje, co zapisała usługa ePoints. Usługę zastępuje stubs/UslugiHttp
    /// (Epoints) uruchomiona w tym procesie; nazwę ws.e-points.net kieruje do niej proxy WWW.
    /// </summary>
    public static class Przyklad035
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("Przyklady.exe 035 <DSR_ID> <typ 1|2|3> <CountryID> <OwnerID> <StationID>");
                return 1;
            }
            if (!KonfiguracjaPolaczenia.CzytajKonfiguracje())
            {
                return 1;
            }
            // Takes only lines of this receipt with no DSL_DataStorna date. Articles without
            // points give 0 for ART_PunktyPlus and ART_PunktyMinus.
            SqlCommand sqlKomenda = new SqlCommand(@"select DSL_DSRID, isnull(ART_PunktyPlus, 0) ART_PunktyPlus, isnull(ART_PunktyMinus, 0) ART_PunktyMinus
                from DSL_DokumentySprzedazyLinijki join ART_Artykuly on ART_ID = DSL_ARTID where DSL_DSRID = @DSRID and DSL_DataStorna is null");
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = long.Parse(args[0]);
            DSRachunek rachunek = new DSRachunek();
            // With MissingSchemaAction.Ignore, columns the typed table lacks are dropped instead
            // of added, so only matching columns arrive.
            rachunek.fnDSL_LinijkiOtwartegoRachunkuBezStorn.Merge(SqlExec.PobierzDataSet(new SqlPolaczenie(), sqlKomenda).Tables[0], false, MissingSchemaAction.Ignore);
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = byte.Parse(args[1]);
            // Joins the three arguments starting at index 2, so CountryID 48, OwnerID 7 and
            // StationID 12 give "48|7|12".
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = string.Join("|", args, 2, 3);

            using (Epoints epoints = new Epoints(args[2], args[3], args[4]))
            {
                // The process-wide default proxy points at the Epoints address, so web requests
                // that use the default proxy during Wyslij reach it. The using block disposes
                // Epoints once the return value is chosen.
                WebRequest.DefaultWebProxy = new WebProxy(epoints.Adres);
                bool bWyslano = PrzekazywanieTransakcji.Wyslij(rachunek);
                Console.WriteLine("Wyslij: {0}; akcje ePoints: {1}", bWyslano, string.Join(", ", epoints.Akcje));
                foreach (Epoints.Posiadacz posiadacz in epoints.Posiadacze)
                {
                    Console.WriteLine("Posiadacz {0}: {1}, {2}, tel. {3}, punkty {4}", posiadacz.CardholderID, posiadacz.Nazwa, posiadacz.Email, posiadacz.Telefon, posiadacz.Punkty);
                }
                foreach (Epoints.Nagroda nagroda in epoints.Nagrody)
                {
                    Console.WriteLine("Nagroda: {0} pkt dla {1}, rachunek nr {2}", nagroda.Punkty, nagroda.CardholderID, nagroda.InvoiceNo);
                }
                Console.WriteLine("Dziennik: {0}", Katalogi.PrzekazTransakcjiLog);
                return bWyslano ? 0 : 1;
            }
        }
    }
}
