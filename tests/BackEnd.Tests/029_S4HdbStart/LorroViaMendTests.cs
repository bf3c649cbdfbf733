using System;
using System.Data;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// LorroVia's triggers on the database S4HdbStart created (the SQL Server stand-in): a
    /// multi-row insert and delete as the back office sends them.
    /// </summary>
    public class LorroViaMendTests : IClassFixture<SerwerSqlTestowy>
    {
        private readonly SerwerSqlTestowy m_serwer;

        public LorroViaMendTests(SerwerSqlTestowy p_serwer)
        {
            m_serwer = p_serwer;
        }

        // One insert of two features without an ID: the insert trigger gives each its own ID.
        [Fact]
        public void WstawienieDwochCechBezIdNadajeKazdejWlasneId()
        {
            m_serwer.Sql("insert into ARC_ArtykulyCechy (ARC_Nr, ARC_Skrot, ARC_Nazwa) values (901, 'C901', 'Cecha 901'), (902, 'C902', 'Cecha 902')");
            DataTable wiersze = m_serwer.Sql("select ARC_ID from ARC_ArtykulyCechy where ARC_Nr in (901, 902)");
            Assert.Equal(2, wiersze.Rows.Count);
            Assert.Equal(2, wiersze.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).Distinct().Count());
        }

        // One delete of two features, one of them already queued: the other one is queued too.
        [Fact]
        public void UsuniecieDwochCechKolejkujeTeJeszczeNiezakolejkowane()
        {
            m_serwer.Sql("insert into ARC_ArtykulyCechy (ARC_ID, ARC_Nr, ARC_Skrot, ARC_Nazwa) values (9101, 911, 'C911', 'Cecha 911'), (9102, 912, 'C912', 'Cecha 912')");
            m_serwer.Sql("insert into URE_UsunieteRekordy (URE_TabelaNazwa, URE_TabelaID, URE_CzyWyslane) values ('ARC_ArtykulyCechy', 9101, 0)");
            m_serwer.Sql("delete from ARC_ArtykulyCechy where ARC_ID in (9101, 9102)");
            Assert.Equal(1, m_serwer.Sql("select count(*) from URE_UsunieteRekordy where URE_TabelaNazwa = 'ARC_ArtykulyCechy' and URE_TabelaID = 9102").Rows[0][0]);
        }
    }
}
