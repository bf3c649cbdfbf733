/*
 * Supplies a schema-bound view that groups REN_RecepturyNaglowki by REN_ARTID. It attaches a
 * unique clustered index so SQL Server keeps the grouped rows stored.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class VREN_WidokReceptur
    {
        public static DBView CreateView()
        {
           DBView oView = new DBView();
           oView._Name = "VREN_WidokReceptur";
            // SQL Server requires COUNT_BIG(*) in an indexed view that uses GROUP BY. VREN_RENID
            // is the sum of ids per article id: rows with ids 5 and 7 give VREN_RENID 12 and
            // VREN_Ilosc 2.
            oView._Text = @"CREATE VIEW [dbo].[VREN_WidokReceptur]
WITH SCHEMABINDING 
AS
SELECT     REN_ARTID AS VREN_ARTID, SUM(REN_ID) AS VREN_RENID, COUNT_BIG(*) AS VREN_Ilosc
FROM         dbo.REN_RecepturyNaglowki
GROUP BY REN_ARTID




";
           DBIndex oIndex = new  DBIndex();
           oIndex = new  DBIndex();
           // GROUP BY REN_ARTID makes VREN_ARTID distinct, so this index's uniqueness holds for
           // every grouped row.
           oIndex._name = "VREN_IndexMain";
           oIndex._is_unique = true;
           oIndex._is_clustered = true;
           oIndex.AddField("VREN_ARTID", false);
           oView.AddIndex(oIndex);


        return oView;
		
		}

    }
}
