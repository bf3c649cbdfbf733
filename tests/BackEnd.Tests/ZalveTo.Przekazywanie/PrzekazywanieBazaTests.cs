using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Narzedzia;
using UslugiHttp;
using Xunit;
using ZalveTo;
using Zestawienia.DataSety;

namespace BackEnd.Tests
{
    /// <summary>
    /// 035's ePoints forwarder (type 3) with the program's database on the SQL Server stand-in: the bill's contractor
    /// (fnKON_KontrahentPrzypisanyDoRachunku), his data (KON), the bill number (fnDSR_NumeryRachunkow) and the
    /// CardholderID stored on him (spKON_ZmienZapisNaKarcie). The ePoints service is the stand-in stubs/UslugiHttp.
    /// </summary>
    public class PrzekazywanieBazaTests : IClassFixture<SerwerSqlTestowy>
    {
        private readonly SerwerSqlTestowy m_serwer;

        public PrzekazywanieBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            KonfiguracjaPolaczenia.Serwer = p_serwer.Serwer;
            KonfiguracjaPolaczenia.Uzytkownik = "sa";
            KonfiguracjaPolaczenia.Haslo = SerwerSqlTestowy.HasloSa;
            KonfiguracjaPolaczenia.BazaDanych = SerwerSqlTestowy.Baza;
            Parametry.STAID = 1;
            // A fresh program: no forwarder made yet.
            foreach (FieldInfo pole in typeof(PrzekazywanieTransakcji).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                pole.SetValue(null, null);
        }

        // Bill 7 (2 x Kawa latte, 5 points an article line) of guest Adam Nowak (KON 501, no card yet): ePoints enrols
        // him, his CardholderID is stored on him and the bill's points are rewarded to it under the bill's number.
        [Fact]
        public void RachunekGosciaDoEpoints()
        {
            PrintSpoolerBazaTests.DodajRachunek(m_serwer);
            m_serwer.Sql(@"update ART_Artykuly set ART_PunktyPlus = 5 where ART_ID = 101
                insert into KOG_KontrahenciGrupy (KOG_ID, KOG_Skrot, KOG_Nazwa) values (1, 'GOS', 'Goście')
                insert into KOT_KontrahenciTypy (KOT_ID, KOT_Skrot, KOT_Nazwa) values (1, 'OS', 'Osoba')
                insert into KON_Kontrahenci (KON_ID, KON_Skrot, KON_KOTID, KON_KOGID, KON_Nazwa1, KON_Email, KON_Telefon, KON_CzyUsuniety)
                    values (501, 'NOWAK', 1, 1, 'Adam Nowak', 'adam@example.com', '600100200', 0)
                update DSR_DokumentySprzedazyRachunki set DSR_KONID = 501 where DSR_ID = 1");
            DSRachunek rachunek = new DSRachunek();
            foreach (DataRow wiersz in m_serwer.Sql("select DSL_DSRID, isnull(ART_PunktyPlus, 0), isnull(ART_PunktyMinus, 0) from DSL_DokumentySprzedazyLinijki join ART_Artykuly on ART_ID = DSL_ARTID where DSL_DSRID = 1").Rows)
            {
                DSRachunek.fnDSL_LinijkiOtwartegoRachunkuBezStornRow linijka = rachunek.fnDSL_LinijkiOtwartegoRachunkuBezStorn.NewfnDSL_LinijkiOtwartegoRachunkuBezStornRow();
                linijka.DSL_DSRID = Convert.ToInt64(wiersz[0]);
                linijka.ART_PunktyPlus = Convert.ToInt16(wiersz[1]);
                linijka.ART_PunktyMinus = Convert.ToInt16(wiersz[2]);
                rachunek.fnDSL_LinijkiOtwartegoRachunkuBezStorn.Rows.Add(linijka);
            }
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = 3;
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = "48|7|3";

            using (Epoints epoints = new Epoints("48", "7", "3"))
            using (UslugiZewnetrzne uslugi = new UslugiZewnetrzne())
            {
                uslugi.Wskaz("ws.e-points.net", epoints.Adres);
                Assert.True(PrzekazywanieTransakcji.Wyslij(rachunek));

                Assert.Equal(new[] { "InitializeSettings", "EnrollmentAction", "RewardingAction" }, epoints.Akcje);
                Epoints.Posiadacz gosc = epoints.Posiadacze.Single();
                Assert.Equal("Adam Nowak adam@example.com 600100200", gosc.Nazwa + " " + gosc.Email + " " + gosc.Telefon);
                Assert.Equal(gosc.CardholderID, m_serwer.Sql("select KON_ZapisNaKarcie from KON_Kontrahenci where KON_ID = 501").Rows[0][0]);
                Epoints.Nagroda nagroda = epoints.Nagrody.Single();
                Assert.Equal(gosc.CardholderID + " 7 5", nagroda.CardholderID + " " + nagroda.InvoiceNo + " " + nagroda.Punkty);
            }
        }
    }
}
