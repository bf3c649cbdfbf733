/*
 * Supplies a schema-bound view that counts ZUN_ZamiennikiUniwersalne rows per
 * ZUN_ARTIDCoZamieniamy value. A unique clustered index is attached so SQL Server keeps these
 * counts stored.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class VZUN_WidokCoZamieniamy
    {
        public static DBView CreateView()
        {
            DBView oView = new DBView();
           oView._Name="VZUN_WidokCoZamieniamy";
            // SQL Server requires COUNT_BIG(*) in an indexed view with GROUP BY. Three rows that
            // share one id give ILosc 3 for that VZUN_ARTID.
            oView._Text = @"
CREATE VIEW [dbo].[VZUN_WidokCoZamieniamy]
WITH SCHEMABINDING
AS
SELECT        ZUN_ARTIDCoZamieniamy AS VZUN_ARTID,COUNT_BIG(*) AS ILosc
FROM            dbo.ZUN_ZamiennikiUniwersalne
GROUP BY ZUN_ARTIDCoZamieniamy

"; 
           DBIndex oIndex = new  DBIndex();
           oIndex = new  DBIndex();
           // Grouping makes VZUN_ARTID distinct, so this unique clustered index always holds one
           // row per id.
           oIndex._name = "IX_VZUN_MMAIN";
           oIndex._is_unique = true;
           oIndex._is_clustered = true;
           oIndex.AddField("VZUN_ARTID", false);
           oView.AddIndex(oIndex);
           
           
        return oView;
		
		}

    }
}
