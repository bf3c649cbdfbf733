/*
 * Builds descriptors for SQL Server triggers. Each class has a static CreateStoredObject factory
 * that fills a new DBStoredObject with a trigger name, the TR type and a full CREATE TRIGGER
 * script, then returns it. The classes share no state, and their factories can be called in any
 * order. The C# only assembles objects, so every rule is inside the T-SQL text. The scripts guard
 * or cascade deletes on VAT_VAT and DSL_DokumentySprzedazyLinijki, validate or record rows after
 * inserts and updates, or stamp change times into SEM_Semafor.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Script for an INSTEAD OF DELETE trigger on VAT_VAT. Because the trigger replaces the delete
	/// statement, rows leave VAT_VAT only through the DELETE inside the script, and only after
	/// every reference check has passed.
	/// </summary>
	public class Trigger_VAT_VAT_Delete_Nietypowy
	{
		/// <summary>
		/// Builds a fresh DBStoredObject on each call. The SQL is only held as text in _Text and is
		/// not executed here.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			// _Name repeats the trigger name used in the CREATE TRIGGER statement of _Text.
			storedObject._Name = "Trigger_VAT_VAT_Delete_Nietypowy";
			// DBStoredObjectTypes.TR marks a trigger; every factory in this file uses it.
			storedObject._Typ = DBStoredObjectTypes.TR;
			// The checks run in order: SCK_SchematyDekretacjiKontaKsiegowe is matched on VAT_ID,
			// then DSL, FVL and PTM lines are matched on VAT_Symbol. The first match raises a
			// severity-16 error, rolls back the transaction and returns, so a multi-row delete
			// fails as a whole if any one row is referenced. Only when all four checks find
			// nothing are the rows deleted and spTZM_ZapiszZmiane called with 'VAT_VAT'.
			storedObject._Text = "CREATE TRIGGER [dbo].[Trigger_VAT_VAT_Delete_Nietypowy]\r\nON dbo.VAT_VAT\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\n    SET NOCOUNT ON\r\n\r\n    DECLARE @Komunikat varchar(250)\r\n    SET @Komunikat = ''\r\n    DECLARE @NazwaTabeliMianownik varchar(50)\r\n    SET @NazwaTabeliMianownik = 'VAT_VAT'\r\n    DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n    SET @NazwaTabeliDopelniacz = 'VAT_VAT'\r\n\r\n    -- FK_SCK_SchematyDekretacjiKontaKsiegowe_VAT_VAT SCK_SchematyDekretacjiKontaKsiegowe.SCK_VATID -> VAT_ID\r\n    IF EXISTS (SELECT x.SCK_VATID FROM SCK_SchematyDekretacjiKontaKsiegowe x \r\n        JOIN DELETED d ON x.SCK_VATID = d.VAT_ID)\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SCK_SchematyDekretacjiKontaKsiegowe' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        \r\n        RETURN\r\n    END\r\n\tif exists (select * from DSL_DokumentySprzedazyLinijki\twhere DSL_VATSymbol in (select VAT_Symbol from deleted))\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - wykorzystanie w tabeli DSL_DokumentySprzedazyLinijki' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        \r\n        RETURN\r\n    END\r\n\tif exists (select * from FVL_FakturyVATLinijki\twhere FVL_VATSymbol in (select VAT_Symbol from deleted))\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - wykorzystanie w tabeli FVL_FakturyVATLinijki' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        \r\n        RETURN\r\n    END\r\n\tif exists (select * from PTM_PartieTowarowMagazynowych\twhere PTM_VATSymbol in (select VAT_Symbol from deleted))\r\n    BEGIN\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - wykorzystanie w tabeli PTM_PartieTowarowMagazynowych' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        \r\n        RETURN\r\n    END\r\n\r\n\r\n    DELETE FROM VAT_VAT WHERE VAT_ID IN (SELECT d.VAT_ID FROM DELETED d)\r\n\r\n\r\n    exec dbo.spTZM_ZapiszZmiane 'VAT_VAT'\r\n\r\n    \r\n\r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Trigger script that keeps one default row in RST_RezerwacjeStatusy. It acts only when
	/// RST_CzyDomyslny is among the columns the statement set, and when APP_NAME() is none of
	/// S4HSerwis, S4HSerwisApp or SQLRemoting.
	/// </summary>
	public class Trigger_RST_RezerwacjeStatusy_AfterUI
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "Trigger_RST_RezerwacjeStatusy_AfterUI";
			storedObject._Typ = DBStoredObjectTypes.TR;
			// The flag comes from one row of INSERTED, taken with TOP 1 and no ORDER BY. For
			// example, saving row 7 with RST_CzyDomyslny = 1 sets 0 on every other row. Saving row
			// 7 with 0 while no row in the table still holds 1 sets it back to 1 on the row picked
			// from INSERTED, so clearing the only default is reversed.
			storedObject._Text = "-- =============================================\r\n-- Author:\t\t<Author,,Name>\r\n-- Create date: <Create Date,,>\r\n-- Description:\t<Description,,>\r\n-- =============================================\r\nCREATE TRIGGER Trigger_RST_RezerwacjeStatusy_AfterUI \r\n   ON  [dbo].[RST_RezerwacjeStatusy] \r\n   AFTER UPDATE, INSERT\r\nAS \r\nBEGIN\r\n\t-- SET NOCOUNT ON added to prevent extra result sets from\r\n\t-- interfering with SELECT statements.\r\n\tSET NOCOUNT ON;\r\n\r\n    DECLARE @AppName NVARCHAR(50) \r\n\tSET @AppName = APP_NAME() \r\n\tIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n\tBEGIN \r\n\t\r\n\t\tIF UPDATE(RST_CzyDomyslny) \r\n\t\tBEGIN\r\n\t\t\tDECLARE @RST_CzyDomyslny BIT\r\n    \r\n\t\t\tSELECT TOP 1 @RST_CzyDomyslny = RST_CzyDomyslny FROM INSERTED\r\n    \r\n\t\t\tIF (@RST_CzyDomyslny = 1)\r\n\t\t\tBEGIN\r\n\t\t\t\tUPDATE dbo.RST_RezerwacjeStatusy SET RST_CzyDomyslny = 0 \r\n\t\t\t\tWHERE RST_ID NOT IN (SELECT TOP 1 RST_ID FROM INSERTED)\r\n\t\t\tEND\r\n\r\n\t\t\tIF (@RST_CzyDomyslny = 0)\r\n\t\t\tBEGIN\r\n\t\t\t\tIF NOT EXISTS (SELECT * FROM dbo.RST_RezerwacjeStatusy WHERE RST_CzyDomyslny = 1)\r\n\t\t\t\tBEGIN\r\n\t\t\t\t\tUPDATE dbo.RST_RezerwacjeStatusy SET RST_CzyDomyslny = 1 \r\n\t\t\t\t\tWHERE RST_ID IN (SELECT TOP 1 RST_ID FROM INSERTED)\r\n\t\t\t\tEND\r\n\t\t\tEND\r\n\t\tEND\t\r\n\tEND\r\n\r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Trigger script for KXO_KnfXOpr, skipped for the three listed application names. It finds the
	/// caller's station by matching STA_NazwaKomputera to HOST_NAME() and takes the most recently
	/// active match, reading LOK_CzyCentrala through the SSP, SSG and LOK joins. It then reads the
	/// table's flags from TAM_TabeleMetadane. If either lookup finds no row, the variables keep
	/// their preset values (central 1, two-way 1, non-deletable 0, send 1), and the change passes.
	/// A change is rolled back when the station is not central and the metadata marks the table as
	/// one-way, deletable and sent.
	/// </summary>
	public class Trigger_KXO_KnfXOpr_After
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "Trigger_KXO_KnfXOpr_After";
			storedObject._Typ = DBStoredObjectTypes.TR;
			// After that check, every row in INSERTED must have exactly one of KXO_OPRID,
			// KXO_LOKID, KXO_SSGID, KXO_SSPID or KXO_STAID non-null. Each CASE adds 1 for a filled
			// column. KXO_OPRID = 5 with KXO_LOKID = 3 sums to 2, and a row with all five null
			// sums to 0. Either row raises the error and rolls back the whole statement.
			storedObject._Text = "\r\nCREATE TRIGGER [dbo].[Trigger_KXO_KnfXOpr_After]\r\nON [dbo].[KXO_KnfXOpr]\r\nAFTER INSERT, UPDATE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'KXO_KnfXOpr'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'KXO_KnfXOpr'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = LOK_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID \r\n    FROM dbo.STA_Stanowiska  \r\n        JOIN SSP_StanowiskaSprzedazy on SSP_ID = STA_SSPID \r\n        JOIN SSG_StanowiskaSprzedazyGrupy on SSG_ID = SSP_SSGID \r\n        JOIN LOK_Lokale on LOK_ID = SSG_LOKID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'KXO_KnfXOpr' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 \r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\n\tif exists(select * from inserted where \r\n\t\t( case when KXO_OPRID is null then 0 else 1 end\r\n\t\t+ case when KXO_LOKID is null then 0 else 1 end\r\n\t\t+ case when KXO_SSGID is null then 0 else 1 end\r\n\t\t+ case when KXO_SSPID is null then 0 else 1 end\r\n\t\t+ case when KXO_STAID is null then 0 else 1 end) <> 1)\r\n\tbegin\r\n        RAISERROR('Nalezy wybrać dokładnie jeden obiekt do którego przypisana jest wartość.', 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n\tend\t\r\n\r\nEND \r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Trigger script: any insert, update or delete on KXL_KatXLok writes GETDATE() into
	/// SEM_ZmianaKategorii. The UPDATE has no WHERE clause, so every SEM_Semafor row gets the time.
	/// No APP_NAME() filter applies here.
	/// </summary>
	public class Trigger_KXL_AFTER_UID
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "Trigger_KXL_AFTER_UID";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = "-- =============================================\r\n-- Author:\t\t<Author,,Name>\r\n-- Create date: <Create Date,,>\r\n-- Description:\t<Description,,>\r\n-- =============================================\r\nCREATE TRIGGER Trigger_KXL_AFTER_UID\r\n   ON  dbo.KXL_KatXLok\r\n   AFTER INSERT,DELETE,UPDATE\r\nAS \r\nBEGIN\r\n\t-- SET NOCOUNT ON added to prevent extra result sets from\r\n\t-- interfering with SELECT statements.\r\n\tSET NOCOUNT ON;\r\n\r\n    UPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaKategorii=GETDATE()\r\n\r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Trigger script on KPW_KontrahenciPrzedzialyWiekowe, skipped for the three listed application
	/// names. It runs two independent blocks, each gated by UPDATE() on its own column.
	/// </summary>
	public class Trigger_KPW_AfterUpdateInsert
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "Trigger_KPW_AfterUpdateInsert";
			storedObject._Typ = DBStoredObjectTypes.TR;
			// The KPW_CzyDomyslny block follows the same one-default rule as the RST trigger,
			// using a single row of INSERTED. The KPW_KONSkrot block runs only for a non-null,
			// non-empty value. It looks up KON_Kontrahenci by KON_SKROT and takes the lowest
			// KON_ID. No match raises an error and rolls back. A match whose KON_KOTID differs
			// from 2 also rolls back. A NULL KON_KOTID makes the <> test unknown, so that row is
			// accepted.
			storedObject._Text = "CREATE TRIGGER [dbo].[Trigger_KPW_AfterUpdateInsert]\r\nON [dbo].[KPW_KontrahenciPrzedzialyWiekowe]\r\nAFTER UPDATE, INSERT\r\nAS\r\nBEGIN\r\n    SET NOCOUNT ON\r\n\tDECLARE @AppName NVARCHAR(50) \r\n\tSET @AppName = APP_NAME() \r\n\tIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n\tBEGIN \r\n\t    IF UPDATE(KPW_CzyDomyslny) \r\n\t    BEGIN\r\n\t\t    DECLARE @KPW_CzyDomyslny BIT\r\n    \r\n\t        SELECT TOP 1 @KPW_CzyDomyslny = KPW_CzyDomyslny FROM INSERTED\r\n    \r\n\t\t    IF (@KPW_CzyDomyslny = 1)\r\n\t\t    BEGIN\r\n\t\t\t    UPDATE dbo.KPW_KontrahenciPrzedzialyWiekowe SET KPW_CzyDomyslny = 0 \r\n\t\t\t    WHERE KPW_ID NOT IN (SELECT TOP 1 KPW_ID FROM INSERTED)\r\n\t\t    END\r\n\r\n\t\t    IF (@KPW_CzyDomyslny = 0)\r\n\t\t    BEGIN\r\n\t\t\t    IF NOT EXISTS (SELECT KPW_ID FROM dbo.KPW_KontrahenciPrzedzialyWiekowe WHERE KPW_CzyDomyslny = 1)\r\n\t\t\t    BEGIN\r\n\t\t\t\t    UPDATE dbo.KPW_KontrahenciPrzedzialyWiekowe SET KPW_CzyDomyslny = 1 \r\n\t\t\t\t    WHERE KPW_ID IN (SELECT TOP 1 KPW_ID FROM INSERTED)\r\n\t\t\t    END\r\n\t\t    END\r\n\t    END\r\n\t\r\n        IF UPDATE (KPW_KONSkrot)\r\n\t    BEGIN \r\n\t\t    Declare @KONID INT,@KONSKrot nvarchar(20), @KONKOT TINYINT, @Komunikat varchar(250)\r\n\t\t    SET @Komunikat = ''\r\n\t\t\r\n\t\t    SELECT TOP 1 @KONSKrot = KPW_KONSkrot FROM INSERTED\r\n\r\n\t\t    if @KONSKrot is not null and len(@KONSKrot)>0\r\n\t\t    BEGIN\r\n\t\t\t    select top 1 \r\n\t\t\t\t\t    @KONID=KON_ID,\r\n\t\t\t\t\t    @KONKOT=KON_KOTID\r\n\t\t\t\t    from KON_Kontrahenci WITH(NOLOCK) \r\n\t\t\t\t    WHERE KON_SKROT = @KONSKrot\r\n\t\t\t\t    order by KON_ID\r\n\r\n\t\t\t    if @KONID is null\r\n\t\t\t    BEGIN\r\n\t\t            set @Komunikat='Brak kontrahenta o podanym skrócie [' +@KONSKrot +']'\r\n\t\t\t\t    RAISERROR(@Komunikat, 16, 1)\r\n\t\t            ROLLBACK TRAN\r\n\t\t            RETURN\r\n\t\t        END\r\n\r\n\t\t\t    if @KONKOT <>2\r\n\t\t\t    BEGIN\r\n\t\t            set @Komunikat='Kontrahent nie jest typu Osoba fizyczna [' +@KONSKrot +']'\r\n\t\t\t\t    RAISERROR(@Komunikat, 16, 1)\r\n\t\t            ROLLBACK TRAN\r\n\t\t            RETURN\r\n\t\t        END\r\n\r\n\t\t    END\r\n\t    END\r\n    end\r\nEND\r\n";
			return storedObject;
		}
	}

	public class Trigger_KOP_KontrahenciPunkty_After
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "Trigger_KOP_KontrahenciPunkty_After";
			storedObject._Typ = DBStoredObjectTypes.TR;
			// The log type is chosen by comparing INSERTED and DELETED on KOP_ID. 'I' is a new
			// row, found only in INSERTED. 'B' and 'A' are the before and after images of an
			// updated row. 'D' is a removed row, found only in DELETED. KPL_ID is the negated
			// KOP_ID, so updating KOP_ID 42 logs two rows, both with KPL_ID -42, and
			// KPL_CzyWyslane starts at 0. Afterwards KON_CzyWysylac from one inserted row's
			// contractor is copied onto that row's KOP_CzyWysylac. After a pure delete, INSERTED
			// is empty and no row is updated.
			storedObject._Text = "CREATE TRIGGER [dbo].[Trigger_KOP_KontrahenciPunkty_After]\r\nON [dbo].[KOP_KontrahenciPunkty]\r\nAFTER UPDATE, INSERT, DELETE\r\nAS\r\nBEGIN\r\n    SET NOCOUNT ON\r\n\r\n\tdeclare @AppName NVARCHAR(50)\r\n\tSET @AppName = APP_NAME() \r\n\r\n\tIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n\tBEGIN\r\n\t\tDECLARE @OPR_ID INT, @STA_ID int, @dtNow datetime\r\n\r\n\t\tset @dtNow = getdate()\r\n\r\n\t\tSELECT TOP 1\r\n\t\t\t@STA_ID = STA_ID,\t\t\r\n\t\t\t@OPR_ID = STA_OPRIDOstatnioZalogowany\r\n\t\tFROM dbo.STA_Stanowiska with (NOLOCK)\r\n\t\tWHERE STA_NazwaKomputera = HOST_NAME()\r\n\t\tORDER BY STA_DataOstatniejAktywnosci desc\r\n\r\n\t\tINSERT INTO [dbo].[KPL_KontrahenciPunktyLog]\r\n           ([KPL_ID]\r\n           ,[KPL_KOPID]\r\n           ,[KPL_KONID]\r\n           ,[KPL_SSGID]\r\n           ,[KPL_Saldo]\r\n           ,[KPL_OstatniaZmiana]\r\n           ,[KPL_LogTime]\r\n           ,[KPL_LogOPRID]\r\n           ,[KPL_LogSTAID]\r\n           ,[KPL_LogType]\r\n           ,[KPL_CzyWyslane])\r\n\t\tSELECT \r\n\t\t   (-1)*[KOP_ID]\r\n          ,[KOP_ID]\r\n\t\t  ,[KOP_KONID]\r\n\t\t  ,[KOP_SSGID]\r\n\t\t  ,[KOP_Saldo]\r\n\t\t  ,[KOP_OstatniaZmiana]\r\n\t\t  ,@dtNow\r\n\t\t  ,@OPR_ID\r\n\t\t  ,@STA_ID\r\n\t\t  ,'I'\r\n\t\t  ,0\r\n\t\tFROM INSERTED\r\n\t\twhere KOP_ID not in (select KOP_ID from DELETED)\r\n\r\n\t\tINSERT INTO [dbo].[KPL_KontrahenciPunktyLog]\r\n           ([KPL_ID]\r\n           ,[KPL_KOPID]\r\n           ,[KPL_KONID]\r\n           ,[KPL_SSGID]\r\n           ,[KPL_Saldo]\r\n           ,[KPL_OstatniaZmiana]\r\n           ,[KPL_LogTime]\r\n           ,[KPL_LogOPRID]\r\n           ,[KPL_LogSTAID]\r\n           ,[KPL_LogType]\r\n           ,[KPL_CzyWyslane])\r\n\t\tSELECT \r\n\t\t   (-1)*[KOP_ID]\r\n          ,[KOP_ID]\r\n\t\t  ,[KOP_KONID]\r\n\t\t  ,[KOP_SSGID]\r\n\t\t  ,[KOP_Saldo]\r\n\t\t  ,[KOP_OstatniaZmiana]\r\n\t\t  ,@dtNow\r\n\t\t  ,@OPR_ID\r\n\t\t  ,@STA_ID\r\n\t\t  ,'B'\r\n\t\t  ,0\r\n\t\tFROM DELETED I\r\n\t\twhere KOP_ID in (select KOP_ID from INSERTED)\r\n\r\n\t\tINSERT INTO [dbo].[KPL_KontrahenciPunktyLog]\r\n           ([KPL_ID]\r\n           ,[KPL_KOPID]\r\n           ,[KPL_KONID]\r\n           ,[KPL_SSGID]\r\n           ,[KPL_Saldo]\r\n           ,[KPL_OstatniaZmiana]\r\n           ,[KPL_LogTime]\r\n           ,[KPL_LogOPRID]\r\n           ,[KPL_LogSTAID]\r\n           ,[KPL_LogType]\r\n           ,[KPL_CzyWyslane])\r\n\t\tSELECT \r\n\t\t   (-1)*[KOP_ID]\r\n          ,[KOP_ID]\r\n\t\t  ,[KOP_KONID]\r\n\t\t  ,[KOP_SSGID]\r\n\t\t  ,[KOP_Saldo]\r\n\t\t  ,[KOP_OstatniaZmiana]\r\n\t\t  ,@dtNow\r\n\t\t  ,@OPR_ID\r\n\t\t  ,@STA_ID\r\n\t\t  ,'A'\r\n\t\t  ,0\r\n\t\tFROM INSERTED I\r\n\t\twhere KOP_ID in (select KOP_ID from DELETED)\r\n\r\n\t\tINSERT INTO [dbo].[KPL_KontrahenciPunktyLog]\r\n           ([KPL_ID]\r\n           ,[KPL_KOPID]\r\n           ,[KPL_KONID]\r\n           ,[KPL_SSGID]\r\n           ,[KPL_Saldo]\r\n           ,[KPL_OstatniaZmiana]\r\n           ,[KPL_LogTime]\r\n           ,[KPL_LogOPRID]\r\n           ,[KPL_LogSTAID]\r\n           ,[KPL_LogType]\r\n           ,[KPL_CzyWyslane])\r\n\t\tSELECT \r\n\t\t   (-1)*[KOP_ID]\r\n          ,[KOP_ID]\r\n\t\t  ,[KOP_KONID]\r\n\t\t  ,[KOP_SSGID]\r\n\t\t  ,[KOP_Saldo]\r\n\t\t  ,[KOP_OstatniaZmiana]\r\n\t\t  ,@dtNow\r\n\t\t  ,@OPR_ID\r\n\t\t  ,@STA_ID\r\n\t\t  ,'D'\r\n\t\t  ,0\r\n\t\tFROM DELETED I\r\n\t\twhere KOP_ID not in (select KOP_ID from INSERTED)\r\n\r\n\r\n\t\tDECLARE @KON_CzyWysylac BIT\r\n\t    SELECT TOP 1 @KON_CzyWysylac = KON_CzyWysylac FROM INSERTED I \r\n\t\tleft outer join KON_Kontrahenci K with (nolock) on K.KON_ID = I.KOP_KONID \r\n\r\n\t\tUPDATE KOP_KontrahenciPunkty WITH (ROWLOCK) SET KOP_CzyWysylac = @KON_CzyWysylac\r\n\t\tWHERE KOP_ID IN (SELECT TOP 1 KOP_ID FROM INSERTED) \r\n\r\n\tEND\r\n\t\r\n    \r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Trigger script: after an insert or update on KNT_KontrahenciNotatki, it copies
	/// KON_CzyWysylac from the linked KON_Kontrahenci row into KNT_CzyWysylac. It does this for one
	/// row taken from INSERTED, and not for the three listed application names. Because of the LEFT
	/// JOIN, a note whose KNT_KONID matches no contractor gets NULL.
	/// </summary>
	public class Trigger_KNT_KontrahenciNotatki_AfterUI
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "Trigger_KNT_KontrahenciNotatki_AfterUI";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = "-- =============================================\r\n-- Author:\t\t<Author,,Name>\r\n-- Create date: <Create Date,,>\r\n-- Description:\t<Description,,>\r\n-- =============================================\r\ncreate TRIGGER [dbo].[Trigger_KNT_KontrahenciNotatki_AfterUI] \r\n   ON  dbo.KNT_KontrahenciNotatki\r\n   AFTER UPDATE, INSERT\r\nAS \r\nBEGIN\r\n\tSET NOCOUNT ON\r\n\tDECLARE @AppName NVARCHAR(50) \r\n\tSET @AppName = APP_NAME() \r\n\tIF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n\tBEGIN \r\n\t\tDECLARE @KON_CzyWysylac BIT\r\n\t    SELECT TOP 1 @KON_CzyWysylac = KON_CzyWysylac FROM INSERTED I \r\n\t\tleft outer join KON_Kontrahenci K with (nolock) on K.KON_ID = I.KNT_KONID \r\n\r\n\t\tUPDATE KNT_KontrahenciNotatki WITH (ROWLOCK) SET KNT_CzyWysylac = @KON_CzyWysylac\r\n\t\tWHERE KNT_ID IN (SELECT TOP 1 KNT_ID FROM INSERTED) \r\n\tEND\r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Script for an INSTEAD OF DELETE trigger on DSL_DokumentySprzedazyLinijki. Cleanup of
	/// dependent rows is skipped for the three listed application names, but the final delete of
	/// the lines themselves always runs.
	/// </summary>
	public class trigger_DSL_Delete
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "trigger_DSL_Delete";
			storedObject._Typ = DBStoredObjectTypes.TR;
			// The order matters. First, lines that point at a deleted line through
			// DSL_DSLIDPowiazana have that link set to NULL. Next, rows in the dependent tables
			// keyed by DSL_ID are deleted. Then the ROT, RZM, RGZ and RUD references are set to
			// NULL, so those rows survive without the link. Only then are the DSL rows removed. A
			// DELETE on the same table inside its own INSTEAD OF trigger does not fire that
			// trigger again.
			storedObject._Text = "CREATE TRIGGER [dbo].[trigger_DSL_Delete]\r\n   ON  dbo.DSL_DokumentySprzedazyLinijki\r\n   INSTEAD OF DELETE\r\nAS \r\nBEGIN\r\n\tSET NOCOUNT ON\r\n\tIF APP_NAME()NOT IN('S4HSerwis','S4HSerwisApp','SQLRemoting') \r\n\tBEGIN\r\n\t\tUPDATE dbo.DSL_DokumentySprzedazyLinijki SET DSL_DSLIDPowiazana=NULL WHERE DSL_DSLIDPowiazana IN (SELECT DSL_ID FROM Deleted)\r\n\t\tDELETE FROM DXS_DslXDss WITH (ROWLOCK) WHERE DXS_DSLID IN (SELECT DSL_ID FROM DELETED )\r\n\t\tDELETE FROM dbo.DSC_DokumentySprzedazyCechy WITH (ROWLOCK)  WHERE DSC_DSLID IN (SELECT DSL_ID FROM DELETED )\r\n\t\tDELETE FROM dbo.DSW_DokumentySprzedazyWysylkiTransakcji with (ROWLOCK) WHERE DSW_DSLID IN (SELECT DSL_ID FROM DELETED )\r\n\t\tDELETE FROM dbo.AUT_Autoryzacje with (ROWLOCK) WHERE AUT_DSLID IN (SELECT DSL_ID FROM DELETED )\r\n\t\tDELETE FROM dbo.DSZ_DokumentySprzedazyZamowienia with (ROWLOCK) WHERE DSZ_ID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM dbo.ROI_RozchodIdealny with (ROWLOCK) WHERE ROI_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM dbo.RXR_RzlXRzm with (ROWLOCK) WHERE RXR_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM dbo.BIL_Bilety with (ROWLOCK) WHERE BIL_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM dbo.KSP_KontrahenciSaldaPobrane WITH (ROWLOCK) WHERE KSP_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM RPS_RozliczenieProdukcjiSprzedaz WITH (ROWLOCK) WHERE RPS_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM OBT_ObrazkiTransakcyjne  WITH (ROWLOCK) WHERE obt_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM SNS_SpisyZNaturySuperaty  WITH (ROWLOCK) WHERE sns_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM ZPD_ZamowieniaProdukcjiDostawy  WITH (ROWLOCK) WHERE zpd_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM DSM_DokumentySprzedazyMagazynowka  WITH (ROWLOCK) WHERE DSM_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM DSW_DokumentySprzedazyWysylkiTransakcji  WITH (ROWLOCK) WHERE DSW_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tDELETE FROM DSI_DokumentySprzedazyIloscLudzi  WITH (ROWLOCK) WHERE DSI_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\t\r\n\t\tUPDATE dbo.ROT_RozmowyTelefoniczne  with (ROWLOCK) SET ROT_DSLID=NULL WHERE ROT_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tUPDATE dbo.RZM_RezerwacjeMeldunki  with (ROWLOCK) SET RZM_DSLID=NULL WHERE RZM_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tUPDATE dbo.RGZ_RezerwacjeGoscieZywienie  with (ROWLOCK) SET RGZ_DSLID=NULL WHERE RGZ_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\t\tUPDATE dbo.RUD_RezerwacjeUslugiDodatkowe  with (ROWLOCK)SET RUD_DSLID=NULL  WHERE RUD_DSLID IN (SELECT DSL_ID FROM DELETED)\r\n\tend\t\r\n\t-- usunięcie właściwe \r\n    delete from dbo.DSL_DokumentySprzedazyLinijki  with (ROWLOCK)\r\n    where DSL_ID in (select d.DSL_ID from deleted d)\r\n\t\r\n    \r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Trigger script: any insert, update or delete on KAL_Kalendarz writes GETDATE() into
	/// SEM_ZmianaSterowan on every SEM_Semafor row, whatever APP_NAME() is.
	/// </summary>
	public class TriggerKAL_ZapisDoSemafora
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "TriggerKAL_ZapisDoSemafora";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = "-- =============================================\r\n-- Author:\t\t<Author,,Name>\r\n-- Create date: <Create Date,,>\r\n-- Description:\t<Description,,>\r\n-- =============================================\r\nCREATE TRIGGER TriggerKAL_ZapisDoSemafora \r\n   ON   dbo.KAL_Kalendarz\r\n   AFTER INSERT,DELETE,UPDATE\r\nAS \r\nBEGIN\r\n\tSET NOCOUNT ON\r\n\tUPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaSterowan=GETDATE()\r\n\r\nEND\r\n";
			return storedObject;
		}
	}

	/// <summary>
	/// Trigger script: any insert, update or delete on CEN_Cenniki writes GETDATE() into
	/// SEM_ZmianaCen on every SEM_Semafor row. The UPDATE has no WHERE clause and no
	/// application-name filter.
	/// </summary>
	public class TriggerCEN_UIDNIetypowy
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject storedObject = new DBStoredObject();
			storedObject._Name = "TriggerCEN_UIDNIetypowy";
			storedObject._Typ = DBStoredObjectTypes.TR;
			storedObject._Text = "CREATE TRIGGER [dbo].[TriggerCEN_UIDNIetypowy] \r\n   ON  [dbo].[CEN_Cenniki]\r\n   AFTER INSERT,DELETE,UPDATE\r\nAS \r\nBEGIN\r\n\tSET NOCOUNT ON;\r\n\tUPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaCen=GETDATE()\r\nEND\r\n";
			return storedObject;
		}
	}
}
