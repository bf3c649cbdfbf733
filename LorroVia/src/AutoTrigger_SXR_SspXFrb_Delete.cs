/*
 * Provides the CREATE TRIGGER text for an INSTEAD OF DELETE trigger on SXR_SspXFrb, which
 * CreateStoredObject packages as a DBStoredObject of type TR. The trigger reads the most recently
 * active STA_Stanowiska row for HOST_NAME() and the TAM_TabeleMetadane row for SXR_SspXFrb. It
 * then either raises an error and rolls back, or deletes the DELETED rows by SXR_ID and records
 * the change through spTZM_ZapiszZmiane.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// INSTEAD OF DELETE trigger for SXR_SspXFrb. It uses the same head-office check as the other
	/// delete triggers and has no protected default row.
	/// </summary>
	public class AutoTrigger_SXR_SspXFrb_Delete
	{
		/// <summary>
		/// The returned object holds only the name, type and SQL text. The trigger name, the TAM
		/// lookup key and the SXR_ID key in the final DELETE are all literals here.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_SXR_SspXFrb_Delete";
			// @runCzyBylaZmianaIstotnychPol is set to 1 and never reassigned, so that clause
			// always holds. The block fires for a branch workstation (VSSP_CzyCentrala = 0) whose
			// metadata has two-way sending 0, undeletable 0 and sending 1.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The delete and the spTZM_ZapiszZmiane call are outside the APP_NAME block, so they
			// also run for the service connections. The rollback path returns before either of
			// them.
			dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_SXR_SspXFrb_Delete\r\nON SXR_SspXFrb\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'SXR_SspXFrb'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'SXR_SspXFrb'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'SXR_SspXFrb' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nDELETE FROM SXR_SspXFrb WHERE SXR_ID IN (SELECT d.SXR_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'SXR_SspXFrb'\r\n\r\nEND\r\n";
			// If no STA row matches HOST_NAME(), the SELECT TOP 1 leaves @runCzyCentrala at its
			// default of 1, and the delete goes ahead.
			return dbObj;
		}
	}
}
