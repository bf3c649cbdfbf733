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
    }
}
