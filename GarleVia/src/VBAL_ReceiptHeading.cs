/*
 * Defines the VBAL_ReceiptHeading view as a DBView whose text is a complete CREATE VIEW statement.
 * The view returns one row per receipt, identified by DSR_ID and DSR_NrRachunku, with codes from
 * LOK_Lokale, SSP_StanowiskaSprzedazy and OPR_Operatorzy, a receipt type and two dates.
 */
using System.Windows.Forms;
using System.Data.SqlClient;


namespace GarleVia
{
    public class VBAL_ReceiptHeading
    {
    	public static DBView CreateView()
	    {
        	DBView _view = new DBView();        	
			
				_view._Name = "VBAL_ReceiptHeading";
		// Joining receipt lines multiplies rows per receipt, so non-grouped columns use MAX. For
		// receiptType, 'SALE' sorts after 'RETURN', so lines with quantities 2 and -1 give SALE,
		// and only receipts whose quantities are all zero or negative give RETURN. Inner joins
		// drop receipts without lines.
		_view._Text = "\r\nCREATE VIEW [dbo].[VBAL_ReceiptHeading]\r\nAS\r\nSELECT        MAX(dbo.LOK_Lokale.LOK_Skrot) AS objectCode, dbo.DSR_DokumentySprzedazyRachunki.DSR_ID AS receiptId, dbo.DSR_DokumentySprzedazyRachunki.DSR_NrRachunku AS receiptNumber, \r\n                         MAX(dbo.SSP_StanowiskaSprzedazy.SSP_Skrot) AS cashRegisterCode, MAX(dbo.OPR_Operatorzy.OPR_Skrot) AS cashierCode, MAX(CASE WHEN DSL_Ilosc > 0 THEN 'SALE' ELSE 'RETURN' END) AS receiptType,\r\n\t\t\t\t\t\t MAX(DSR_DataZamkniecia) AS dateTime,MAX(DSN_DataDokumentu) AS shiftDateTime\r\nFROM            dbo.DSR_DokumentySprzedazyRachunki INNER JOIN\r\n                         dbo.SSP_StanowiskaSprzedazy ON dbo.DSR_DokumentySprzedazyRachunki.DSR_SSPID = dbo.SSP_StanowiskaSprzedazy.SSP_ID INNER JOIN\r\n                         dbo.DSL_DokumentySprzedazyLinijki ON dbo.DSR_DokumentySprzedazyRachunki.DSR_ID = dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID INNER JOIN\r\n                         dbo.SSG_StanowiskaSprzedazyGrupy ON dbo.SSP_StanowiskaSprzedazy.SSP_SSGID = dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID INNER JOIN\r\n                         dbo.LOK_Lokale ON dbo.SSG_StanowiskaSprzedazyGrupy.SSG_LOKID = dbo.LOK_Lokale.LOK_ID JOIN\r\n                         dbo.OPR_Operatorzy ON dbo.DSR_DokumentySprzedazyRachunki.DSR_OPRID = dbo.OPR_Operatorzy.OPR_ID JOIN\r\n                         dbo.DSN_DokumentySprzedazyNaglowki ON DSN_ID=DSR_DSNID\r\nGROUP BY dbo.DSR_DokumentySprzedazyRachunki.DSR_ID, dbo.DSR_DokumentySprzedazyRachunki.DSR_NrRachunku\r\n\r\n";
			
return _view;
	    }
    }
}
