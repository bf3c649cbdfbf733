/*
 * Describes a schema-bound view that pairs each FPL_FormyPlatnosci row with flags from its
 * TZR_TypyZamknieciaRachunku row. The view gets one unique clustered index on FPL_ID.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class VFPL_FormyPlatnosciWymuszajaceDokumenty
    {
        public static DBView CreateView()
        {
            DBView dbView = new DBView();
            
            dbView._Name = "VFPL_FormyPlatnosciWymuszajaceDokumenty";

            // SQL Server requires WITH SCHEMABINDING and dbo-qualified table names before a view
            // can be indexed.
            dbView._Text = "\r\n\r\n\r\n\r\nCREATE VIEW [dbo].[VFPL_FormyPlatnosciWymuszajaceDokumenty]\r\n  WITH SCHEMABINDING\r\nAS\r\nSELECT        dbo.FPL_FormyPlatnosci.FPL_ID, dbo.TZR_TypyZamknieciaRachunku.TZR_CzyParagon, dbo.TZR_TypyZamknieciaRachunku.TZR_CzyRachunek, dbo.TZR_TypyZamknieciaRachunku.TZR_CzyFaktura\r\nFROM            dbo.FPL_FormyPlatnosci INNER JOIN\r\n                         dbo.TZR_TypyZamknieciaRachunku ON dbo.FPL_FormyPlatnosci.FPL_TZRID = dbo.TZR_TypyZamknieciaRachunku.TZR_ID\r\n\r\n\r\n";
            //INDEKSY
            DBIndex dbIndex = new DBIndex();

            
						
			dbIndex = new DBIndex();
			dbIndex._name = "VFPL_IndexMainWymuszajace";
			// Because the index is both unique and clustered, it is emitted by the first pass of
			// GetSQLCreateIndexForView.
			dbIndex._is_unique = true;
			dbIndex._is_clustered = true;					
			dbIndex.AddField("FPL_ID", false);		
			dbView.AddIndex(dbIndex);  
			
            return(dbView);
        }
    }
}
