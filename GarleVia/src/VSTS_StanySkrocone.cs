/*
 * Supplies an unindexed grouped view over VSTA_Stany that keeps only rows with VSTA_CzyDoRozchodu
 * = 1. For each group, the view sums the stock and keeps the largest VSTA_JMZ.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class VSTS_StanySkrocone
    {
        public static DBView CreateView()
        {
            DBView oView = new DBView();

				oView._Name="VSTS_StanySkrocone";
            // Rows are grouped by store, article, contents, VAT symbol, VAT rate and both feature
            // columns. For example, two qualifying rows with the same key and stocks of 3 and 4.5
            // give VSTS_STAN 7.5. Rows with VSTA_CzyDoRozchodu other than 1 are excluded before
            // grouping.
            oView._Text = @"
CREATE VIEW [dbo].[VSTS_StanySkrocone]
AS
SELECT     VSTA_MAGID AS VSTS_MAGID, VSTA_ARTID AS VSTS_ARTID, VSTA_Zawartosc AS VSTS_Zawartosc, MAX(VSTA_JMZ) AS VSTS_JMZ, VSTA_VATSymbol AS VSTS_VATSymbol, 
                      VSTA_VATProcent AS VSTS_VATProcent, SUM(VSTA_STAN) AS VSTS_STAN, VSTA_CechaR AS VSTS_CechaR, VSTA_CechaK AS VSTS_CECHAK
FROM         dbo.VSTA_Stany
WHERE     (VSTA_CzyDoRozchodu = 1)
GROUP BY VSTA_MAGID, VSTA_ARTID, VSTA_Zawartosc, VSTA_VATSymbol, VSTA_VATProcent, VSTA_CechaR, VSTA_CechaK

"; 
           DBIndex oIndex = new  DBIndex();
           
        // The view has no SCHEMABINDING and no index, so it is evaluated each time it is read.
        return oView;
		
		}

    }
}
