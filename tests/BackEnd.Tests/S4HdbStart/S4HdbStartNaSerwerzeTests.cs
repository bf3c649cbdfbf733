using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarleVia;
using TortaDor;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// S4HdbStart's database jobs on the SQL Server stand-in: the fixture creates the database with
    /// S4HdbStart -a CREATE, each job then runs from the program's start (or its window, as the
    /// button does) on that database.
    /// </summary>
    public class S4HdbStartNaSerwerzeTests : IClassFixture<SerwerSqlTestowy>
    {
        private readonly SerwerSqlTestowy m_serwer;

        public S4HdbStartNaSerwerzeTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
        }

        private List<string> Obiekty(string p_strTyp)
        {
            return m_serwer.Sql("select name from sysobjects where xtype = @0", p_strTyp).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToList();
        }

        // CREATE made every table and view of the model and every stored object of
        // LoadStoredObjects, and spStartBazyDanych put in the rows a new database starts with.
        [Fact]
        public void UtworzenieZakladaObiektyModelu()
        {
            List<string> tabele = Obiekty("U");
            Assert.Empty(DBCreator.LoadTables().Values.Select(t => t._Name).Except(tabele, StringComparer.OrdinalIgnoreCase));
            Assert.Empty(DBCreator.LoadViews().Values.Select(v => v._Name).Except(Obiekty("V"), StringComparer.OrdinalIgnoreCase));
            SortedList<string, DBStoredObject> obiekty = DBCreator.LoadStoredObjects();
            Assert.Empty(obiekty.Values.Where(o => o._Typ == DBStoredObjectTypes.TR).Select(o => o._Name).Except(Obiekty("TR"), StringComparer.OrdinalIgnoreCase));
            Assert.Empty(obiekty.Values.Where(o => o._Typ == DBStoredObjectTypes.P).Select(o => o._Name).Except(Obiekty("P"), StringComparer.OrdinalIgnoreCase));
            Assert.Equal(1, m_serwer.Sql("select count(*) from SEM_Semafor").Rows[0][0]);
        }

        // A table read back from the database (as FrmGetTable's Read does) has the
        // model's structure, which is what UPDATE compares.
        [Fact]
        public void OdczytTabeliDajeStruktureModelu()
        {
            DBTable model = DBCreator.LoadTables()["ADR"];
            using (var polaczenie = new SqlConnection(m_serwer.Polaczenie()))
            {
                polaczenie.Open();
                DBTable odczytana = new DBReader().ReadTable(model._Name, polaczenie, true);
                Assert.Equal(model.GetColumnsList().Keys, odczytana.GetColumnsList().Keys);
                Assert.True(model.IsStructEqual(odczytana));
            }
        }

        // UPDATE brings back a table, a column and an index the database lost, and the
        // rows already there stay.
        [Fact]
        public void AktualizacjaUzupelniaBrakiIZachowujeWiersze()
        {
            m_serwer.Sql("update ZMI_Zmienne set ZMI_DataZas = null where ZMI_ID = 1");
            m_serwer.Sql("drop table ERR_ErrorsSQL");
            m_serwer.Sql("alter table ADR_Adresy drop column ADR_Opis");
            m_serwer.Sql("drop index IX_ADR_ULIID on ADR_Adresy");
            Assert.Equal(0, S4HdbStartZ("-a UPDATENOMSG"));
            Assert.Contains("ERR_ErrorsSQL", Obiekty("U"));
            Assert.Equal(1, m_serwer.Sql("select count(*) from syscolumns where id = object_id('ADR_Adresy') and name = 'ADR_Opis'").Rows[0][0]);
            Assert.Equal(1, m_serwer.Sql("select count(*) from sys.indexes where object_id = object_id('ADR_Adresy') and name = 'IX_ADR_ULIID'").Rows[0][0]);
            Assert.Equal(1, m_serwer.Sql("select count(*) from ZMI_Zmienne").Rows[0][0]);
        }

        // Backs up the database into a folder of its own while ZMI_ID 1 has ZMI_DataZas 1900-01-01 01:00,
        // then clears that date; gives the backup's file.
        private string KopiaPrzedZmianaWiersza(string p_strKatalog)
        {
            string katalog = Path.Combine(m_serwer.KatalogDanych, p_strKatalog);
            Directory.CreateDirectory(katalog);
            m_serwer.Sql("update ZMI_Zmienne set ZMI_DataZas = '1900-01-01 01:00' where ZMI_ID = 1");
            Assert.Equal(0, S4HdbStartZ("-a BACKUPNOMSG -b " + katalog));
            m_serwer.Sql("update ZMI_Zmienne set ZMI_DataZas = null where ZMI_ID = 1");
            return Directory.GetFiles(katalog, "*.bak").Single();
        }

        // A backup, then a restore after the rows changed, gives back the backed-up rows.
        [Fact]
        public void KopiaIOdtworzenieZKopiiPrzywracajaWiersze()
        {
            string plik = KopiaPrzedZmianaWiersza("kopie");

            Assert.Equal(0, S4HdbStartZ("-a RESTORENOMSG -b " + plik));
            Assert.Equal(new DateTime(1900, 1, 1, 1, 0, 0), m_serwer.Sql("select ZMI_DataZas from ZMI_Zmienne where ZMI_ID = 1").Rows[0][0]);
        }

        // BACKUP and RESTORE in one action with -b naming the file to restore: the current
        // database is backed up beside that file, then the file is restored.
        [Fact]
        public void KopiaIOdtworzenieWJednejAkcji()
        {
            string katalog = Path.Combine(m_serwer.KatalogDanych, "kopie2");
            string plik = Path.Combine(katalog, "zrodlo.bak");
            File.Move(KopiaPrzedZmianaWiersza("kopie2"), plik);

            Assert.Equal(0, S4HdbStartZ("-a BACKUPRESTORENOMSG -b " + plik));
            Assert.Equal(2, Directory.GetFiles(katalog, "*.bak").Length);
            Assert.Equal(new DateTime(1900, 1, 1, 1, 0, 0), m_serwer.Sql("select ZMI_DataZas from ZMI_Zmienne where ZMI_ID = 1").Rows[0][0]);
        }

        // The query window runs a SELECT and shows its rows; the profiler lists the
        // statements run meanwhile on the database (both opened as their buttons open them).
        [Fact]
        public void ZapytanieIProfilerPokazujaWiersze()
        {
            using (var frm = new S4HdbStart.FrmQuery(new SqlConnection(m_serwer.Polaczenie())))
            {
                frm.Show();
                frm.Controls.Find("tbQuery", true)[0].Text = "select SEM_ID from SEM_Semafor";
                ((Button)frm.Controls.Find("btnExecute", true)[0]).PerformClick();
                Assert.Equal(1, ((DataTable)((DataGridView)frm.Controls.Find("dgvResult", true)[0]).DataSource).Rows.Count);
            }

            string polaczenieProfilera = m_serwer.Polaczenie() + ";Application Name=S4HProfiler";
            // FrmMain's Profiluj hands the profiler two open connections.
            var sledzenie = new SqlConnection(polaczenieProfilera);
            var odczyt = new SqlConnection(polaczenieProfilera);
            sledzenie.Open();
            odczyt.Open();
            using (var frm = new S4HdbStart.FrmProfiler(sledzenie, odczyt))
            {
                frm.Show();
                m_serwer.Sql("select count(*) from ZMI_Zmienne where ZMI_ID = 4711");
                var siatka = (DataGridView)frm.Controls.Find("dgvRecords", true)[0];
                DateTime koniec = DateTime.Now.AddSeconds(20);
                bool widac = false;
                while (!widac && DateTime.Now < koniec)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                    widac = siatka.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value).Contains("ZMI_ID = 4711")));
                }
                Assert.True(widac);
            }
        }

        // A wrong password ends in the code's login failure (logged by the update thread; the
        // exit code stays the thread's start); a restore from a file that isn't there ends in the code's restore error.
        [Fact]
        public void ZleHasloIBrakPlikuKopii()
        {
            string log = Path.Combine(Wspolne.LogFolder, "dbLOG" + DateTime.Now.ToString("yyyyMM") + ".TXT");
            long dlugosc = File.Exists(log) ? new FileInfo(log).Length : 0;
            using (var program = new ProgramNaEkranie("-s " + m_serwer.Serwer + " -u sa -p zle -d " + SerwerSqlTestowy.Baza + " -a UPDATENOMSG"))
                Assert.Equal(0, program.CzekajNaKoniec(120));
            using (var fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Seek(dlugosc, SeekOrigin.Begin);
                Assert.Contains("Login failed for user 'sa'", new StreamReader(fs).ReadToEnd());
            }
            Assert.Equal(256 - 22, S4HdbStartZ("-a RESTORENOMSG -b " + Path.Combine(m_serwer.KatalogDanych, "brak.bak")));
        }

        // The ZAS licence trigger refuses one more unblocked resource
        // than the limit ZMI_DataZas holds (hour * 60 + minute), and the insert is undone.
        [Fact]
        public void LicencjaZasobowOdmawiaZasobuPonadLimit()
        {
            m_serwer.Sql("update ZMI_Zmienne set ZMI_DataZas = '1900-01-01 00:02' where ZMI_ID = 1");
            m_serwer.Sql("insert into DIR_DlugoscInterwaluRezerwacji (DIR_ID, DIR_Skrot, DIR_Nazwa, DIR_IloscMinut) values (3, 'D', 'Doba', 1440)");
            m_serwer.Sql("insert into ROZ_RodzajeZasobow (ROZ_Nr, ROZ_Nazwa, ROZ_StandardowaIloscMiejsc, ROZ_MaksymalnaIloscMiejsc, ROZ_KolejnoscNaGrafiku, ROZ_CzasPrzygotowaniaMinut, ROZ_CzasSprzataniaMinut) values (1, 'Pokoje', 2, 3, 1, 0, 0)");
            object rozId = m_serwer.Sql("select ROZ_ID from ROZ_RodzajeZasobow").Rows[0][0];
            string wstaw = "insert into ZAS_Zasoby (ZAS_Nr, ZAS_Skrot, ZAS_Nazwa, ZAS_ROZID) values (@0, @1, @2, @3)";
            m_serwer.Sql(wstaw, 101, "101", "Pokoj 101", rozId);
            m_serwer.Sql(wstaw, 102, "102", "Pokoj 102", rozId);
            SqlException blad = Assert.Throws<SqlException>(() => m_serwer.Sql(wstaw, 103, "103", "Pokoj 103", rozId));
            Assert.StartsWith("Licencja ogranicza liczbę zasobów do [2]", blad.Errors[0].Message);
            Assert.Equal(2, m_serwer.Sql("select count(*) from ZAS_Zasoby").Rows[0][0]);
            m_serwer.Sql("update ZMI_Zmienne set ZMI_DataZas = null where ZMI_ID = 1");
        }

        // T_RAH: a hotel discount inserted without its dates takes the defaults the
        // database was created with, valid from 2015-01-01 to 2049-12-31.
        [Fact]
        public void DomyslneDatyRabatuHotelowego()
        {
            DataTable domyslne = m_serwer.Sql("select c.name, d.definition from sys.default_constraints d join sys.columns c on c.object_id = d.parent_object_id and c.column_id = d.parent_column_id where d.parent_object_id = object_id('RAH_RabatyHotelowe') and c.name like 'RAH_Data%' order by c.name");
            Assert.Equal(2, domyslne.Rows.Count);
            Assert.Equal(new DateTime(2049, 12, 31), m_serwer.Sql("select cast(" + domyslne.Rows[0][1] + " as smalldatetime)").Rows[0][0]);
            Assert.Equal(new DateTime(2015, 1, 1), m_serwer.Sql("select cast(" + domyslne.Rows[1][1] + " as smalldatetime)").Rows[0][0]);
        }

        private int S4HdbStartZ(string p_strArgumenty)
        {
            return m_serwer.S4HdbStart(p_strArgumenty);
        }
    }
}
