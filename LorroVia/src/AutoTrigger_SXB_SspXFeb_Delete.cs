/*
 * Supplies the SQL definition of a trigger that takes over deletes on SXB_SspXFeb.
 * CreateStoredObject wraps the CREATE TRIGGER text in a DBStoredObject of type TR and returns it;
 * the method itself only builds the object. Inside the trigger, callers other than the listed
 * service application names get the workstation check first. Every path that passes then deletes
 * the DELETED rows by SXB_ID and calls spTZM_ZapiszZmiane.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// INSTEAD OF DELETE trigger for SXB_SspXFeb, following the same head-office rule as SXU and
	/// SXR.
	/// </summary>
	public class AutoTrigger_SXB_SspXFeb_Delete
	{
		/// <summary>
		/// Builds a new DBStoredObject on each call. The table name, the TAM lookup key and the
		/// SXB_ID key are literals inside the text and must be changed together.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			// This name matches the trigger name in the CREATE TRIGGER statement inside _Text.
			dbObj._Name = "AutoTrigger_SXB_SspXFeb_Delete";
			// The workstation is the STA_Stanowiska row for HOST_NAME() with the latest activity,
			// and a null activity date becomes the current time. For example, an activity date of
			// last month is below GETDATE() plus 11 months, so the date clause passes.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// If the TAM_TabeleMetadane row is missing, the defaults keep two-way sending at 1.
			// The branch block then never fires.
			dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_SXB_SspXFeb_Delete\r\nON SXB_SspXFeb\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'SXB_SspXFeb'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'SXB_SspXFeb'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'SXB_SspXFeb' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\nEND \r\nDELETE FROM SXB_SspXFeb WHERE SXB_ID IN (SELECT d.SXB_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'SXB_SspXFeb'\r\n\r\nEND\r\n";
			// When a delete is blocked, ROLLBACK TRAN undoes the caller's whole transaction, not
			// only this delete.
			return dbObj;
		}
	}
}
