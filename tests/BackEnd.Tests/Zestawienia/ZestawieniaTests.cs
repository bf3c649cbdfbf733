/*
 * Checks that the report DataSets build their tables and typed rows, that rows can be filled and
 * read back through typed properties, and that an expression column computes the amount to pay.
 * NowyWiersz fills every writable column with a plain value, so typed getters never meet DBNull;
 * the other tests set the columns they read on top of that.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using Zestawienia.DataSety;
using Zestawienia.DoZestawien;

namespace BackEnd.Tests
{
    public class ZestawieniaTests
    {
        // A row with every writable column set to a plain value of its type.
        private static DataRow NowyWiersz(DataTable p_Tabela)
        {
            DataRow wiersz = p_Tabela.NewRow();
            foreach (DataColumn kolumna in p_Tabela.Columns)
            {
                // Auto-increment columns get their values from the table, and expression columns
                // can't be assigned, so both are skipped.
                if (!kolumna.AutoIncrement && kolumna.Expression.Length == 0)
                {
                    // Strings get "x", which the first test reads back. Other types get
                    // Activator.CreateInstance's value: 0, false or DateTime.MinValue for value
                    // types.
                    wiersz[kolumna] = kolumna.DataType == typeof(string) ? (object)"x" : Activator.CreateInstance(kolumna.DataType);
                }
            }
            return wiersz;
        }

        // Each DataSet is created with its tables and typed rows, filled and read back.
        [Theory]
        [InlineData(typeof(DSRachunek), 3)]
        [InlineData(typeof(DSRezerwacja), 3)]
        [InlineData(typeof(DSDokumentMagazynowy), 1)]
        [InlineData(typeof(DSZestawienieSprzedazy), 1)]
        [InlineData(typeof(DSZestawienieJadlospisow), 1)]
        [InlineData(typeof(DSZestawieniaBiezaceKasy), 1)]
        public void DataSetTworzonyWypelnianyICzytany(Type p_Typ, int p_IleTabel)
        {
            DataSet ds = (DataSet)Activator.CreateInstance(p_Typ);
            Assert.Equal(p_IleTabel, ds.Tables.Count);
            foreach (DataTable tabela in ds.Tables)
            {
                Assert.True(tabela.Columns.Count > 0, tabela.TableName);
                DataRow wiersz = NowyWiersz(tabela);
                tabela.Rows.Add(wiersz);
                // A typed DataSet builds each row as its table's own row class, named after the
                // table with "Row".
                Assert.Equal(tabela.TableName + "Row", tabela.Rows[0].GetType().Name);
                DataColumn tekst = tabela.Columns.Cast<DataColumn>().FirstOrDefault(k => k.DataType == typeof(string));
                if (tekst != null)
                {
                    // Read through the DataSet by table name, so the row is found where other code
                    // would look for it.
                    Assert.Equal("x", ds.Tables[tabela.TableName].Rows[0][tekst.ColumnName]);
                }
            }
        }

        // DSRachunek as 035 reads it: the bill lines with their points and bill ID.
        [Fact]
        public void RachunekZLinijkamiCzytanyPrzezTypowaneWlasciwosci()
        {
            DSRachunek X = new DSRachunek();
            var linijki = X.fnDSL_LinijkiOtwartegoRachunkuBezStorn;
            foreach (short plus in new short[] { 5, 2 })
            {
                // Starting from NowyWiersz fills every column, since a typed property getter
                // throws StrongTypingException on a DBNull value.
                var linijka = (DSRachunek.fnDSL_LinijkiOtwartegoRachunkuBezStornRow)NowyWiersz(linijki);
                linijka.DSL_DSRID = 77;
                linijka.ART_PunktyPlus = plus;
                linijka.ART_PunktyMinus = 1;
                linijki.Rows.Add(linijka);
            }

            int suma = 0;
            long dsrId = 0;
            foreach (DSRachunek.fnDSL_LinijkiOtwartegoRachunkuBezStornRow DSL in X.fnDSL_LinijkiOtwartegoRachunkuBezStorn)
            {
                // Two lines with plus 5 and 2 and minus 1 each: (5 − 1) + (2 − 1) = 5. The bill ID
                // is taken from the last line, 77.
                suma += DSL.ART_PunktyPlus - DSL.ART_PunktyMinus;
                dsrId = DSL.DSL_DSRID;
            }
            Assert.Equal(5, suma);
            Assert.Equal(77, dsrId);
        }

        // DSRezerwacja.RZL_RezerwacjeLinijki as 004's room pick-list reads it.
        [Fact]
        public void LinijkiRezerwacjiCzytanePrzezTypowaneWlasciwosci()
        {
            DSRezerwacja.RZL_RezerwacjeLinijkiDataTable dsRZL = new DSRezerwacja().RZL_RezerwacjeLinijki;
            DSRezerwacja.RZL_RezerwacjeLinijkiRow nowy = dsRZL.NewRZL_RezerwacjeLinijkiRow();
            // The ID is set through the indexer as a long, to match the column type; the other
            // columns read back are set through typed properties.
            nowy["RZL_ID"] = 1L;
            nowy.RZL_ZASID = 12;
            nowy.RZL_CzyRezerwacjaPokoju = true;
            nowy.RZL_CzyUsunac = false;
            nowy.RZL_CzyZakonczona = false;
            dsRZL.Rows.Add(nowy);

            DSRezerwacja.RZL_RezerwacjeLinijkiRow Wiersz = dsRZL.Rows.Cast<DSRezerwacja.RZL_RezerwacjeLinijkiRow>().Single();
            Assert.True(Wiersz.RZL_CzyRezerwacjaPokoju && !Wiersz.RZL_CzyUsunac && !Wiersz.RZL_CzyZakonczona);
            Assert.Equal(12, Wiersz.RZL_ZASID);
        }

        // RZR_RezerwacjeRachunki.DoZaplaty: an unused advance that is settled counts negative,
        // an unsettled ordinary line counts in full, anything else counts zero.
        [Theory]
        [InlineData(false, true, true, -10)]
        [InlineData(false, false, false, 10)]
        [InlineData(true, true, true, 0)]
        [InlineData(false, false, true, 0)]
        public void DoZaplatyLiczoneWyrazeniem(bool p_CzyWykorzystana, bool p_CzyZaliczka, bool p_CzyRozliczona, int p_Oczekiwane)
        {
            DSRezerwacja.RZR_RezerwacjeRachunkiDataTable tabela = new DSRezerwacja().RZR_RezerwacjeRachunki;
            DataRow wiersz = NowyWiersz(tabela);
            wiersz["CzyWykorzystana"] = p_CzyWykorzystana;
            wiersz["CzyZaliczka"] = p_CzyZaliczka;
            wiersz["DSL_CzyRozliczona"] = p_CzyRozliczona;
            // With a value of 10: an unused, settled advance gives −10; an ordinary unsettled line
            // gives 10; a used advance or a settled ordinary line gives 0.
            wiersz["DSL_Wartosc"] = 10m;
            tabela.Rows.Add(wiersz);
            // The expression is evaluated when read, and the cast requires the column to hold a
            // decimal.
            Assert.Equal((decimal)p_Oczekiwane, (decimal)tabela.Rows[0][tabela.DoZaplatyColumn]);
        }
    }
}
