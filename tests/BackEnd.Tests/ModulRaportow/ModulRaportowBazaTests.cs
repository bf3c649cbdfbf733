using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using ModulRaportow;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The report screens of 020 on the SQL Server stand-in (database made by S4HdbStart): two bill reports (Rachunek
    /// standard, Rachunek mały) in the sites Restauracja and Hotel; Restauracja has Rachunek standard as its default.
    /// </summary>
    public class ModulRaportowBazaTests : IClassFixture<SerwerSqlTestowy>, IDisposable
    {
        private readonly SerwerSqlTestowy m_serwer;
        private readonly IDisposable m_polaczenieProgramu;

        public ModulRaportowBazaTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
            m_polaczenieProgramu = m_serwer.UstawPolaczenieProgramu();
            if (m_serwer.Sql("select count(*) from RAD_RaportyDevEx").Rows[0][0].Equals(0))
                m_serwer.SqlCentrali(@"set xact_abort on
                    begin tran
                    insert into LGR_LokaleGrupy (LGR_ID, LGR_Nazwa) values (1, 'Grupa')
                    insert into LOK_Lokale (LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID) values (1, 1, 'LOK1', 'Restauracja', 1), (2, 2, 'LOK2', 'Hotel', 1)
                    insert into RAD_RaportyDevEx (RAD_ID, RAD_NazwaRaportu, RAD_Nazwa, RAD_Plik) values (1, 'Rachunek', 'Rachunek standard', 0x00), (2, 'Rachunek', 'Rachunek mały', 0x00)
                    insert into LXR_LokXRad (LXR_ID, LXR_LOKID, LXR_RADID, LXR_CzyDomyslny, LXR_CzyUkryty) values (1, 1, 1, 1, 0)
                    commit tran");
        }

        public void Dispose()
        {
            m_polaczenieProgramu.Dispose();
        }

        private static void Wywolaj(object p_Obiekt, string p_strMetoda)
        {
            p_Obiekt.GetType().GetMethod(p_strMetoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_Obiekt, new object[] { null, EventArgs.Empty });
        }

        // A new report named as one in the database is refused with the code's message and the dialog keeps no
        // name; a new name (slashes turned into underscores) is taken.
        [Fact]
        public void NowyRaportOdrzucaIstniejacaNazwe()
        {
            using (FrmNowyRaportCombit frm = new FrmNowyRaportCombit("Nowy raport"))
            {
                frm.Show();
                Kontrolki.TbTextBox tbNazwa = (Kontrolki.TbTextBox)typeof(FrmNowyRaportCombit).GetField("tbNazwa", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                tbNazwa.Text = " Rachunek mały ";
                List<string> okna = DanePobraneBazaTests.ZOknami(() => Wywolaj(frm, "btnOK_Click"));
                Assert.Contains(okna, o => o.Contains("Raport o podanej nazwie istnieje już w bazie danych."));
                Assert.Equal(string.Empty, frm.NazwaRaportu);

                tbNazwa.Text = "Rachunek/duży";
                okna = DanePobraneBazaTests.ZOknami(() => Wywolaj(frm, "btnOK_Click"));
                Assert.Empty(okna);
                Assert.Equal("Rachunek_duży", frm.NazwaRaportu);
            }
        }

        // The per-site flags of the report type are loaded (every site against every report of the type); in edit
        // mode "Ustaw widoczne jako ukryte" hides the reports cell by cell (Hotel, then Restauracja) until the default of
        // Restauracja, whose warning is cancelled, which ends the pass; "Zapisz" saves the rows changed.
        [Fact]
        public void RaportyDlaLokaliWczytujaIZapisujaOznaczenia()
        {
            using (FrmRaportyDlaLokali frm = new FrmRaportyDlaLokali("Rachunek"))
            {
                frm.Show();
                DataTable lista = ((DataSet)typeof(FrmRaportyDlaLokali).GetField("dsListaRaportow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm)).Tables[0];
                Assert.Equal(4, lista.Rows.Count);
                DataRow domyslny = lista.Select("LOK_ID = 1 and RAD_ID = 1").Single();
                Assert.Equal(1m, domyslny["RAD_CzyDomyslny"]);

                Wywolaj(frm, "btnModyfikuj_Click");
                Assert.Single(DanePobraneBazaTests.ZOknami(() => Wywolaj(frm, "btnUstawUkryte_Click")), o => o.Contains("Raport domyślny nie może być ukryty"));
                Assert.Empty(DanePobraneBazaTests.ZOknami(() => Wywolaj(frm, "btnZapisz_Click")));
            }
            DataTable lxr = m_serwer.Sql("select LXR_LOKID, LXR_RADID, LXR_CzyDomyslny, LXR_CzyUkryty from LXR_LokXRad order by LXR_LOKID, LXR_RADID");
            Assert.Equal(new[] { "1 1 True False", "1 2 False True", "2 1 False True", "2 2 False True" }, lxr.Rows.Cast<DataRow>().Select(w => string.Join(" ", w.ItemArray)));
        }

        // "Anuluj" drops the flags changed in edit mode, so a later "Modyfikuj" and "Zapisz" sends none of them.
        [Fact]
        public void RaportyDlaLokaliAnulujOdrzucaZmiany()
        {
            using (FrmRaportyDlaLokali frm = new FrmRaportyDlaLokali("Rachunek"))
            {
                frm.Show();
                DataSet ds = (DataSet)typeof(FrmRaportyDlaLokali).GetField("dsListaRaportow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                DataRow maly = ds.Tables[0].Select("LOK_ID = 2 and RAD_ID = 2").Single();
                object ukryty = maly["RAD_CzyUkryty"];

                Wywolaj(frm, "btnModyfikuj_Click");
                maly["RAD_CzyUkryty"] = WalkaZNullami.Int2Int(ukryty) == 1 ? 0 : 1;
                Wywolaj(frm, "btnAnuluj_Click");

                Assert.Null(ds.GetChanges());
                Assert.Equal(ukryty, maly["RAD_CzyUkryty"]);
            }
        }
    }
}
