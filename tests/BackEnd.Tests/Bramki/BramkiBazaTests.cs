using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BramkaBiletowa;
using Bramki;
using Bramki.DataProvider;
using Bramki.TicketGates;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.Providers;
using Narzedzia;
using SQLDostep;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 002 gate jobs with the database: the SQL Server stand-in with a database made by S4HdbStart, the
    /// gates read from BRA_Bramki by the code's GateDataProvider (in FrmBramki or alone), the controllers
    /// on the gate stand-in (stubs/BramkaBiletowa). Zones: Hol (1, a starting zone) and Basen (2); gates
    /// 1 (Base), 2 (ProPark WIZNET), 3 and 4 (Obvolio) lead from Hol to Basen.
    /// </summary>
    public partial class BramkiBazaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        private const int Czekaj = 10000;
        private const int Hol = 1;
        private const int Basen = 2;
        private static int s_iBilet;
        private readonly SerwerSqlTestowy m_serwer;
        private readonly List<ITicketGate> m_bramki = new List<ITicketGate>();
        private readonly List<SterownikBramki> m_sterowniki = new List<SterownikBramki>();

        public BramkiBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            KonfiguracjaPolaczenia.Serwer = p_serwer.Serwer;
            KonfiguracjaPolaczenia.Uzytkownik = "sa";
            KonfiguracjaPolaczenia.Haslo = SerwerSqlTestowy.HasloSa;
            KonfiguracjaPolaczenia.BazaDanych = SerwerSqlTestowy.Baza;
            if ((int)m_serwer.Sql("select count(*) from BRA_Bramki").Rows[0][0] < 2)
                DodajBramki();
            // Tickets from 700000 on, above those the database holds (a code is a number the Base reader
            // carries in 5 bytes).
            if (s_iBilet == 0)
                s_iBilet = Math.Max(700000, (int)m_serwer.Sql("select isnull(max(BIL_ID), 0) from BIL_Bilety").Rows[0][0]);
        }

        public void Dispose()
        {
            foreach (ITicketGate bramka in m_bramki)
                bramka.CancelListening();
            foreach (SterownikBramki sterownik in m_sterowniki)
                sterownik.Dispose();
        }

        /// <summary>The zones, the gate types, the workstation that drives the gates (with what it rests on) and the two gates.</summary>
        private void DodajBramki()
        {
            Dodaj("BRS_BramkiStrefy", Hol, "insert into BRS_BramkiStrefy (BRS_ID, BRS_Nazwa, BRS_CzyWpuszcza) values (@0, 'Hol', 1)");
            Dodaj("BRS_BramkiStrefy", Basen, "insert into BRS_BramkiStrefy (BRS_ID, BRS_Nazwa, BRS_CzyWpuszcza) values (@0, 'Basen', 0)");
            foreach (TicketGateType typ in Enum.GetValues(typeof(TicketGateType)))
                if (typ != TicketGateType.Fake)
                    Dodaj("BRT_BramkiTypy", (int)typ, "insert into BRT_BramkiTypy (BRT_ID, BRT_Nazwa) values (@0, @1)", typ.ToString());
            Dodaj("WAL_Waluty", 1, "insert into WAL_Waluty (WAL_ID, WAL_Skrot, WAL_Nazwa) values (@0, 'PLN', 'Złoty')");
            Dodaj("CEN_Cenniki", 1, "insert into CEN_Cenniki (CEN_ID, CEN_Nr, CEN_Skrot, CEN_Nazwa, CEN_WALID) values (@0, 1, 'C1', 'Cennik', 1)");
            Dodaj("LGR_LokaleGrupy", 1, "insert into LGR_LokaleGrupy (LGR_ID, LGR_Skrot, LGR_Nazwa) values (@0, 'LG1', 'Lokale')");
            Dodaj("LOK_Lokale", 1, "insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (@0, 1, 'L1', 'Aquapark', 1)");
            Dodaj("SSG_StanowiskaSprzedazyGrupy", 1, "insert into SSG_StanowiskaSprzedazyGrupy (SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa, SSG_LOKID) values (@0, 1, 'G1', 'Kasy', 1)");
            Dodaj("SST_StanowiskaSprzedazyTypy", 1, "insert into SST_StanowiskaSprzedazyTypy (SST_ID, SST_Nazwa) values (@0, 'Kasa')");
            // As the service tools add it (application S4HSerwis): the sales point's trigger then leaves out
            // the button layout (spTAN_Buduj), which the gates don't use.
            if ((int)m_serwer.Sql("select count(*) from SSP_StanowiskaSprzedazy where SSP_ID = 1").Rows[0][0] == 0)
                using (var polaczenie = new SqlConnection(new SqlConnectionStringBuilder(m_serwer.Polaczenie()) { ApplicationName = "S4HSerwis" }.ConnectionString))
                using (var polecenie = new SqlCommand("insert into SSP_StanowiskaSprzedazy (SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSP_SSGID, SSP_CENID, SSP_SSTID) values (1, 1, 'K1', 'Kasa', 1, 1, 1)", polaczenie))
                {
                    polaczenie.Open();
                    polecenie.ExecuteNonQuery();
                }
            Dodaj("STA_Stanowiska", 1, "insert into STA_Stanowiska (STA_ID, STA_Skrot, STA_Nazwa, STA_SSPID) values (@0, 'ST1', 'Bramki', 1)");
            Bramka(1, "Wejscie Base", TicketGateType.Base);
            Bramka(2, "Wejscie WIZNET", TicketGateType.ProParkWIZNET);
        }

        /// <summary>Inserts the row with this ID unless the table has it (the key column is the table's prefix with _ID).</summary>
        private void Dodaj(string p_strTabela, int p_iID, string p_strSql, params object[] p_tab_objWartosci)
        {
            if ((int)m_serwer.Sql("select count(*) from " + p_strTabela + " where " + p_strTabela.Substring(0, 3) + "_ID = @0", p_iID).Rows[0][0] == 0)
                m_serwer.Sql(p_strSql, new object[] { p_iID }.Concat(p_tab_objWartosci).ToArray());
        }

        private void Bramka(int p_iID, string p_strNazwa, TicketGateType p_typ)
        {
            Dodaj("BRA_Bramki", p_iID, @"insert into BRA_Bramki (BRA_ID, BRA_Nr, BRA_Nazwa, BRA_BRTID, BRA_STAID, BRA_BRSIDSkad, BRA_BRSIDDokad,
                    BRA_IPWejscie, BRA_PortWejscie, BRA_KomunikatBiletuWaznego, BRA_KomunikatBiletuNiewaznego, BRA_Opis)
                values (@0, @0, @1, @2, 1, 1, 2, '127.0.0.1', 1, 'Zapraszamy', 'Bilet niewazny', '')", p_strNazwa, (int)p_typ);
        }

        /// <summary>A new ticket, its ID and code one number unique in the database: in no zone, valid by dates as given.</summary>
        private string Bilet(int? p_iStrefa = null, DateTime? p_dtWaznyOd = null, DateTime? p_dtWaznyDo = null, int? p_iMinuty = null, DateTime? p_dtWyjscie = null)
        {
            int iKod = Interlocked.Increment(ref s_iBilet);
            string strKod = iKod.ToString();
            m_serwer.Sql(@"insert into BIL_Bilety (BIL_ID, BIL_Nazwa, BIL_Kod, BIL_Wydany, BIL_WaznyOd, BIL_WaznyDo, BIL_IloscMinut,
                    BIL_BRSID, BIL_DataWyjscia, BIL_CzyWydrukowany, BIL_CzyKodAutomatyczny)
                values (@0, @1, @1, @2, @3, @4, @5, @6, @7, 1, 0)",
                iKod, strKod, DateTime.Today.AddDays(-1), p_dtWaznyOd, p_dtWaznyDo, p_iMinuty, p_iStrefa, p_dtWyjscie);
            return strKod;
        }

        private DataRow Wiersz(string p_strKod)
        {
            return m_serwer.Sql("select * from BIL_Bilety where BIL_Kod = @0 order by BIL_ID desc", p_strKod).Rows[0];
        }

        /// <summary>Waits until the ticket's zone is p_iStrefa (null: none); false after 10 s.</summary>
        private bool CzekajNaStrefe(string p_strKod, int? p_iStrefa)
        {
            DateTime koniec = DateTime.Now.AddMilliseconds(Czekaj);
            while (DateTime.Now < koniec)
            {
                object strefa = Wiersz(p_strKod)["BIL_BRSID"];
                if (p_iStrefa == null ? strefa == DBNull.Value : strefa.Equals(p_iStrefa.Value))
                    return true;
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>The gate with this ID as the code reads it from BRA_Bramki, its controller on a new stand-in, listening.</summary>
        private SterownikBramki Nasluchuj(int p_iBRA_ID, Protokol p_protokol)
        {
            var sterownik = new SterownikBramki(p_protokol);
            m_sterowniki.Add(sterownik);
            m_serwer.Sql("update BRA_Bramki set BRA_PortWejscie = @0 where BRA_ID = @1", sterownik.Port, p_iBRA_ID);
            TicketGateInfo info = new GateDataProvider().GetTicketGates().Single(b => b.Id == p_iBRA_ID);
            ITicketGate bramka = TicketGateFactory.CreateTicketGate(info);
            m_bramki.Add(bramka);
            // Outside xunit's synchronization context: the poll is a BackgroundWorker that runs until
            // CancelListening (Dispose), and xunit waits for the operations started in its context.
            SynchronizationContext kontekst = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                Assert.True(bramka.BeginListening());
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(kontekst);
            }
            return sterownik;
        }

        /// <summary>
        /// Operator OP14 (card OP14) whose group holds p_iUprawnienie at power p_iMoc (above 2 as VOPB_OperatorzyBramki
        /// reads it; 4 may authorize) and the other gate permission at none.
        /// </summary>
        private void Operator(int p_iUprawnienie, int p_iMoc)
        {
            const int Grupa = 14;
            if ((int)m_serwer.Sql("select count(*) from OPR_Operatorzy where OPR_Karta = 'OP14'").Rows[0][0] == 0)
            {
                // A new group gets every permission at power 1 (none) from its insert trigger.
                for (int iMoc = 1; iMoc <= 4; iMoc++)
                    Dodaj("OMU_OperatorzyMocUprawnien", iMoc, "insert into OMU_OperatorzyMocUprawnien (OMU_ID, OMU_Skrot, OMU_Nazwa) values (@0, @1, @1)", "M" + iMoc);
                foreach (EnumUprawnienia uprawnienie in new[] { EnumUprawnienia.ObslugaBramek, EnumUprawnienia.OtwieranieBramek })
                    Dodaj("OPU_OperatorzyUprawnienia", (int)uprawnienie, "insert into OPU_OperatorzyUprawnienia (OPU_ID, OPU_Nr, OPU_Skrot, OPU_Nazwa) values (@0, @0, @1, @2)",
                        "U" + (int)uprawnienie, uprawnienie.ToString());
                Dodaj("JEZ_Jezyki", 1, "insert into JEZ_Jezyki (JEZ_ID, JEZ_Skrot, JEZ_Nazwa) values (@0, 'PL', 'Polski')");
                Dodaj("OPG_OperatorzyGrupy", Grupa, "insert into OPG_OperatorzyGrupy (OPG_ID, OPG_Nr, OPG_Skrot, OPG_Nazwa) values (@0, @0, 'BRAMKI', 'Bramki')");
                // In the new login mode: otherwise the launcher asks to switch to it (ProgramStartowyOtwieraOknoBramek).
                m_serwer.Sql(@"insert into OPR_Operatorzy (OPR_ID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Login, OPR_Haslo, OPR_OPGID, OPR_Karta, OPR_CzyNowyTrybLogowania)
                    values (1014, 'OP14', 'Jan', 'Bramkarz', 'OP14', '', @0, 'OP14', 1)", Grupa);
            }
            m_serwer.Sql("update OXO_OpgXOpu set OXO_OMUID = case when OXO_OPUID = @1 then @2 else 1 end where OXO_OPGID = @0 and OXO_OPUID in (14, 15)",
                Grupa, p_iUprawnienie, p_iMoc);
        }

        #region Ticket and zone rules

        // spBIL_Sprawdz at gate 1 (Hol -> Basen) from the zone given (0: the gate's entry zone):
        // 0 passes, 1 another zone, 2 unknown, 3 out of its dates, 4 used.
        [Theory]
        [InlineData("nowy", 0, 0)]
        [InlineData("nowy", Basen, 1)]
        [InlineData("w basenie", Basen, 0)]
        [InlineData("w basenie", Hol, 1)]
        [InlineData("przeterminowany", 0, 3)]
        [InlineData("jeszcze nie wazny", 0, 3)]
        [InlineData("wazny dzis", 0, 0)]
        [InlineData("po wyjsciu", Hol, 4)]
        [InlineData("nieznany", 0, 2)]
        public void RegulyBiletuNaBramce(string p_strBilet, int p_iStrefa, int p_iWynik)
        {
            string strKod;
            switch (p_strBilet)
            {
                case "nowy": strKod = Bilet(); break;
                case "w basenie": strKod = Bilet(Basen); break;
                case "przeterminowany": strKod = Bilet(p_dtWaznyOd: DateTime.Now.AddDays(-2), p_dtWaznyDo: DateTime.Now.AddHours(-1)); break;
                case "jeszcze nie wazny": strKod = Bilet(p_dtWaznyOd: DateTime.Now.AddDays(1)); break;
                case "wazny dzis": strKod = Bilet(p_dtWaznyOd: DateTime.Now.AddHours(-1), p_dtWaznyDo: DateTime.Now.AddHours(1)); break;
                case "po wyjsciu": strKod = Bilet(Hol, p_dtWyjscie: DateTime.Now.AddMinutes(-1)); break;
                default: strKod = "123"; break;
            }

            Assert.Equal(p_iWynik, SqlKomendy.spBIL_Sprawdz(new SqlPolaczenie(), 0, 1, p_iStrefa, strKod));
            Assert.Equal(p_iWynik == 0, SqlKomendy.CzyMoznaOtworzycBramke(new SqlPolaczenie(), 1, p_iStrefa, strKod));
        }

        // A blocked gate opens for nobody (5); the ticket tester (no gate) gives 0 for a ticket not yet in,
        // 1 for one inside, and the provider answers it with green and yellow lamps.
        [Fact]
        public void ZablokowanaBramkaITesterBiletow()
        {
            string strNowy = Bilet(), strWSrodku = Bilet(Basen);
            m_serwer.Sql("update BRA_Bramki set BRA_CzyZablokowana = 1 where BRA_ID = 1");
            try
            {
                Assert.Equal(5, SqlKomendy.spBIL_Sprawdz(new SqlPolaczenie(), 0, 1, 0, strNowy));
                Assert.DoesNotContain(new GateDataProvider().GetTicketGates(), b => b.Id == 1);
            }
            finally
            {
                m_serwer.Sql("update BRA_Bramki set BRA_CzyZablokowana = 0 where BRA_ID = 1");
            }
            Assert.Equal(0, SqlKomendy.spBIL_Sprawdz(new SqlPolaczenie(), 0, 0, 0, strNowy));
            Assert.Equal(1, SqlKomendy.spBIL_Sprawdz(new SqlPolaczenie(), 0, 0, 0, strWSrodku));
            var dostawca = new GateDataProvider();
            Assert.Equal(GateControllerOperation.LightGreen, dostawca.GetOperationByReadData(strNowy, 9, 0, TicketGateType.ObvolioTester));
            Assert.Equal(GateControllerOperation.LightYellow, dostawca.GetOperationByReadData(strWSrodku, 9, 0, TicketGateType.ObvolioTester));
            Assert.Equal(GateControllerOperation.LightRed, dostawca.GetOperationByReadData("123", 9, 0, TicketGateType.ObvolioTester));
        }

        // The Obvolio path of the window: the provider's decision for a read, the zone update after the
        // pass, the way back out to the starting zone marking the ticket used.
        [Fact]
        public void WejscieIWyjscieZuzywaBilet()
        {
            string strKod = Bilet();
            var dostawca = new GateDataProvider();

            Assert.Equal(GateControllerOperation.OpenGate, dostawca.GetOperationByReadData(strKod, 1, Hol, TicketGateType.Obvolio));
            Assert.True(dostawca.UpdateTicketInfo(1, strKod, Hol, Basen));
            Assert.Equal(GateControllerOperation.CloseGate, dostawca.GetOperationByReadData(strKod, 1, Hol, TicketGateType.Obvolio));
            Assert.Equal(GateControllerOperation.OpenGate, dostawca.GetOperationByReadData(strKod, 1, Basen, TicketGateType.Obvolio));
            Assert.True(dostawca.UpdateTicketInfo(1, strKod, Basen, Hol));

            DataRow bilet = Wiersz(strKod);
            Assert.Equal(Hol, bilet["BIL_BRSID"]);
            Assert.Equal(Basen, bilet["BIL_BRSIDPoprzednia"]);
            Assert.NotEqual(DBNull.Value, bilet["BIL_DataWyjscia"]);
            Assert.Equal(GateControllerOperation.CloseGate, dostawca.GetOperationByReadData(strKod, 1, Hol, TicketGateType.Obvolio));
            Assert.False(dostawca.UpdateTicketInfo(1, "123", Hol, Basen));
        }

        // An operator's card switches the gate's mode instead of being checked as a ticket: service mode
        // when the operator's group holds the gate-service permission (14), normal mode when it holds
        // only gate opening (15).
        [Theory]
        [InlineData(14, GateControllerOperation.GateModeAsService)]
        [InlineData(15, GateControllerOperation.GateModeAsNormal)]
        public void KartaOperatoraZmieniaTrybBramki(int p_iUprawnienie, GateControllerOperation p_operacja)
        {
            Operator(p_iUprawnienie, 3);
            Assert.Equal(p_operacja, new GateDataProvider().GetOperationByReadData("OP14", 1, Hol, TicketGateType.Obvolio));
        }

        // The Base reader decides itself: an unknown code is refused, a valid ticket opened and moved to the gate's target
        // zone; a pass the reader reports not finished puts the ticket back into the zone it came from.
        [Fact]
        public void BaseDecydujeICofaNiedokonczonePrzejscie()
        {
            string strKod = Bilet();
            SterownikBramki czytnik = Nasluchuj(1, Protokol.Base);
            czytnik.PokazKod("699999");
            czytnik.PokazKod(strKod);
            Assert.True(CzekajNaStrefe(strKod, Basen));
            Assert.Contains("decyzja 699999 odmowa", czytnik.Rozkazy);
            Assert.Contains("decyzja " + strKod + " otworz", czytnik.Rozkazy);

            czytnik.PokazNiedokonczonePrzejscie(strKod);

            Assert.True(czytnik.CzekajNa("kasuj_rejestracje", Czekaj));
            Assert.True(CzekajNaStrefe(strKod, null));
        }

        // The WIZNET controller opens the relay of the reader that read the ticket (entry channel 4,
        // exit channel 5) and moves the ticket the way it went.
        [Fact]
        public void WiznetOtwieraPrzekaznikKierunku()
        {
            string strKod = Bilet();
            SterownikBramki sterownik = Nasluchuj(2, Protokol.Wiznet);

            sterownik.PokazKod(strKod);
            Assert.True(sterownik.CzekajNa("relayT40101", Czekaj));
            Assert.True(CzekajNaStrefe(strKod, Basen));
            sterownik.PokazKod(strKod, true);
            Assert.True(sterownik.CzekajNa("relayT50102", Czekaj));
            Assert.True(CzekajNaStrefe(strKod, Hol));

            sterownik.PokazKod(strKod);
            Assert.True(sterownik.CzekajNa("`011setBilet niewazny", Czekaj));
            Assert.Equal(2, sterownik.Rozkazy.Count(r => r.StartsWith("relayT", StringComparison.Ordinal)));
        }

        // "Usuń nieważne bilety" takes away the used and the expired ones and keeps the rest.
        [Fact]
        public void UsuwanieNiewaznychBiletow()
        {
            string strWazny = Bilet(Basen), strZuzyty = Bilet(Hol, p_dtWyjscie: DateTime.Now), strPrzeterminowany = Bilet(p_dtWaznyDo: DateTime.Now.AddHours(-1));

            new GateDataProvider().DeleteInvalidTickets();

            Assert.Equal(1, m_serwer.Sql("select count(*) from BIL_Bilety where BIL_Kod = @0", strWazny).Rows[0][0]);
            Assert.Equal(0, m_serwer.Sql("select count(*) from BIL_Bilety where BIL_Kod in (@0, @1)", strZuzyty, strPrzeterminowany).Rows[0][0]);
        }

        #endregion
    }
}
