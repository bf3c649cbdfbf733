-- Stand-in for the database of the ISAK loyalty and prepaid card server (outside system), as 031 RalvoLia
-- reaches it in SQL mode (ISAKNewKomunikacjaSQL): the procedures spLogin, spCzytajKarte, spZapiszTransakcje,
-- spZatwierdzTransakcje and spAnulujTransakcje with the parameters the code sends, answering with the result
-- sets it reads (INI, ORG, UZY, SPU, SKW; RAN and RAL after a transaction), plus spRaportPodsumowanie behind
-- the web API's summary report (WebApiISAK). Run by BazaISAK.Utworz, batch by batch (GO).
--
-- A system (SYS) has premises (LOK) with terminals (TER, password kept as its MD5 hex) and card users (UZY).
-- Points are a ledger (SPU): a confirmed transaction adds its points, cancelling a confirmed one takes them
-- off; the card's points are the sum. Amount balances (SKW) are kept as given. A transaction (RAN) is saved
-- (0), confirmed (1) or cancelled (2).

CREATE TABLE SYS_Systemy (
    SYS_ID int NOT NULL PRIMARY KEY,
    SYS_Nazwa nvarchar(50) NOT NULL,
    SYS_CzyUdostepniacUZY bit NOT NULL DEFAULT 0,
    SYS_CzySaldaPunktowe bit NOT NULL DEFAULT 1,
    SYS_CzySaldaKwotowe bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE LOK_Lokale (
    LOK_ID int NOT NULL PRIMARY KEY,
    LOK_SYSID int NOT NULL,
    LOK_Nazwa nvarchar(50) NOT NULL,
    LOK_Aktywny bit NOT NULL DEFAULT 1,
    LOK_UmowaWaznaDoDnia datetime NOT NULL
)
GO
CREATE TABLE TER_Terminale (
    TER_ID int NOT NULL PRIMARY KEY,
    TER_LOKID int NOT NULL,
    TER_Haslo varchar(64) NOT NULL,
    TER_Aktywny bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE TOK_Tokeny (
    TOK_ID varchar(64) NOT NULL PRIMARY KEY,
    TOK_TERID int NOT NULL,
    TOK_WaznyDo datetime NOT NULL
)
GO
CREATE TABLE UZY_Uzytkownicy (
    UZY_ID int NOT NULL PRIMARY KEY,
    UZY_SYSID int NOT NULL,
    UZY_Kod nvarchar(50) NOT NULL,
    UZY_Karta nvarchar(50) NOT NULL,
    UZY_CzyUsuniety bit NOT NULL DEFAULT 0,
    UZY_CzyZablokowany bit NOT NULL DEFAULT 0,
    UZY_DataWaznosciOd datetime NOT NULL,
    UZY_DataWaznosciDo datetime NOT NULL
)
GO
CREATE TABLE SPU_SaldaPunktowe (
    SPU_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SPU_UZYID int NOT NULL,
    SPU_RANID int NULL,
    SPU_Saldo decimal(19,3) NOT NULL,
    SPU_Data datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE SKW_SaldaKwotowe (
    SKW_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SKW_UZYID int NOT NULL,
    SKW_ARTSymbol nvarchar(50) NOT NULL DEFAULT '',
    SKW_KATSymbol nvarchar(50) NOT NULL DEFAULT '',
    SKW_Cena decimal(9,2) NOT NULL DEFAULT 0,
    SKW_Saldo decimal(9,2) NOT NULL
)
GO
CREATE TABLE RAN_Rachunki (
    RAN_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RAN_UZYID int NOT NULL,
    RAN_TERID int NOT NULL,
    RAN_Data datetime NOT NULL,
    RAN_NrRachunku nvarchar(50) NOT NULL DEFAULT '',
    RAN_Wartosc decimal(19,2) NOT NULL DEFAULT 0,
    RAN_Punkty decimal(19,3) NOT NULL DEFAULT 0,
    RAN_Status tinyint NOT NULL DEFAULT 0
)
GO

-- The answer of every card procedure: INI (version, message, error code, token and its life in seconds),
-- ORG (the terminal's system, premises and terminal), UZY (the card's user, active within its validity
-- dates; blocked and deleted are flags of their own), SPU (his point entries),
-- SKW (his amount balances), and with a transaction RAN and RAL.
CREATE PROCEDURE spWynik
    @TER_ID int,
    @UZY_ID int,
    @ErrorCode int,
    @Info nvarchar(200),
    @Token varchar(64),
    @RAN_ID int
AS
BEGIN
    SET NOCOUNT ON

    SELECT '2.0' AS Ver, @Info AS Info, @ErrorCode AS ErrorCode, ISNULL(@Token, '') AS TOK_ID, 600 AS TOK_Exp

    SELECT SYS_ID, SYS_CzyUdostepniacUZY, SYS_CzySaldaPunktowe, SYS_CzySaldaKwotowe, LOK_UmowaWaznaDoDnia, LOK_Aktywny, TER_Aktywny
    FROM TER_Terminale
        JOIN LOK_Lokale ON LOK_ID = TER_LOKID
        JOIN SYS_Systemy ON SYS_ID = LOK_SYSID
    WHERE TER_ID = @TER_ID

    SELECT UZY_ID, UZY_Kod, UZY_Karta, UZY_CzyUsuniety, UZY_CzyZablokowany,
        CAST(CASE WHEN GETDATE() >= UZY_DataWaznosciOd AND GETDATE() <= UZY_DataWaznosciDo THEN 1 ELSE 0 END AS bit) AS UZY_CzyAktywny,
        UZY_DataWaznosciOd, UZY_DataWaznosciDo
    FROM UZY_Uzytkownicy
    WHERE UZY_ID = @UZY_ID

    SELECT SPU_Saldo FROM SPU_SaldaPunktowe WHERE SPU_UZYID = @UZY_ID ORDER BY SPU_ID

    SELECT SKW_ID, SKW_ARTSymbol, SKW_KATSymbol, SKW_Cena, SKW_Saldo FROM SKW_SaldaKwotowe WHERE SKW_UZYID = @UZY_ID ORDER BY SKW_ID

    IF @RAN_ID IS NOT NULL
    BEGIN
        SELECT RAN_ID, RAN_Data, RAN_NrRachunku, RAN_Wartosc, RAN_Punkty, RAN_Status FROM RAN_Rachunki WHERE RAN_ID = @RAN_ID
        SELECT SPU_RANID AS RAL_RANID, SPU_Saldo AS RAL_Punkty, SPU_Data AS RAL_Data FROM SPU_SaldaPunktowe WHERE SPU_RANID = @RAN_ID ORDER BY SPU_ID
    END
END
GO

-- The terminal of a valid token (its life is renewed); NULL for none.
CREATE PROCEDURE spTerminalTokenu
    @Token varchar(64),
    @TER_ID int OUTPUT
AS
BEGIN
    SET NOCOUNT ON

    SET @TER_ID = NULL
    SELECT @TER_ID = TOK_TERID FROM TOK_Tokeny WHERE TOK_ID = @Token AND TOK_WaznyDo > GETDATE()
    IF @TER_ID IS NOT NULL
        UPDATE TOK_Tokeny SET TOK_WaznyDo = DATEADD(second, 600, GETDATE()) WHERE TOK_ID = @Token
END
GO

-- exec spLogin '<terminal>','<password MD5>', 2, 0: one row Token, UZYID, TERID, WaznyDo; an empty token and
-- TERID 0 for a wrong terminal or password.
CREATE PROCEDURE spLogin
    @Login varchar(50),
    @Haslo varchar(64),
    @TypLogowania int,
    @Parametr int
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @TER_ID int, @Token varchar(64), @WaznyDo datetime

    IF @TypLogowania = 2
        SELECT @TER_ID = TER_ID FROM TER_Terminale
        WHERE CONVERT(varchar(50), TER_ID) = @Login AND TER_Haslo = LOWER(@Haslo) AND TER_Aktywny = 1

    IF @TER_ID IS NULL
    BEGIN
        SELECT '' AS Token, 0 AS UZYID, 0 AS TERID, GETDATE() AS WaznyDo
        RETURN 0
    END

    SET @Token = LOWER(REPLACE(CONVERT(varchar(36), NEWID()), '-', ''))
    SET @WaznyDo = DATEADD(second, 600, GETDATE())
    INSERT INTO TOK_Tokeny (TOK_ID, TOK_TERID, TOK_WaznyDo) VALUES (@Token, @TER_ID, @WaznyDo)

    SELECT @Token AS Token, 0 AS UZYID, @TER_ID AS TERID, @WaznyDo AS WaznyDo
    RETURN 0
END
GO

-- exec spCzytajKarte '<token>',0,'','<card>'
CREATE PROCEDURE spCzytajKarte
    @Token varchar(64),
    @TypNr int,
    @Parametr varchar(100),
    @Karta nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @TER_ID int, @UZY_ID int

    EXEC spTerminalTokenu @Token, @TER_ID OUTPUT
    IF @TER_ID IS NULL
    BEGIN
        EXEC spWynik NULL, NULL, -8, N'Nieprawidłowy token', '', NULL
        RETURN 0
    END

    SELECT @UZY_ID = UZY_ID
    FROM UZY_Uzytkownicy
        JOIN LOK_Lokale ON LOK_SYSID = UZY_SYSID
        JOIN TER_Terminale ON TER_LOKID = LOK_ID
    WHERE TER_ID = @TER_ID AND UZY_Karta = @Karta

    IF @UZY_ID IS NULL
        EXEC spWynik @TER_ID, NULL, 1, N'Karta nie jest zarejestrowana w ISAK', @Token, NULL
    ELSE
        EXEC spWynik @TER_ID, @UZY_ID, 0, N'OK', @Token, NULL
    RETURN 0
END
GO

-- exec spZapiszTransakcje '<token>',0,'','<card>','<UZY>','<RAN>','<RAL>', '<RXS>': the tables as values
-- separated by '|', one row after another. A bill's RAN row is DSRID|DKBID|number|date|value|points|; it is
-- saved, its points wait for the confirmation. With no RAN row nothing is saved.
CREATE PROCEDURE spZapiszTransakcje
    @Token varchar(64),
    @TypNr int,
    @Parametr varchar(100),
    @Karta nvarchar(50),
    @UZY nvarchar(4000),
    @RAN nvarchar(4000),
    @RAL nvarchar(4000),
    @RXS nvarchar(4000)
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @TER_ID int, @UZY_ID int, @RAN_ID int, @Reszta nvarchar(4000), @Pole nvarchar(4000), @p int, @Nr int,
        @NrRachunku nvarchar(50), @Wartosc decimal(19,2), @Punkty decimal(19,3)

    EXEC spTerminalTokenu @Token, @TER_ID OUTPUT
    IF @TER_ID IS NULL
    BEGIN
        EXEC spWynik NULL, NULL, -8, N'Nieprawidłowy token', '', NULL
        RETURN 0
    END

    SELECT @UZY_ID = UZY_ID
    FROM UZY_Uzytkownicy
        JOIN LOK_Lokale ON LOK_SYSID = UZY_SYSID
        JOIN TER_Terminale ON TER_LOKID = LOK_ID
    WHERE TER_ID = @TER_ID AND UZY_Karta = @Karta

    IF @UZY_ID IS NULL
    BEGIN
        EXEC spWynik @TER_ID, NULL, 1, N'Karta nie jest zarejestrowana w ISAK', @Token, NULL
        RETURN 0
    END

    IF LEN(ISNULL(@RAN, '')) = 0
    BEGIN
        EXEC spWynik @TER_ID, @UZY_ID, 0, N'OK', @Token, NULL
        RETURN 0
    END

    SET @Reszta = @RAN
    SET @Nr = 0
    WHILE LEN(@Reszta) > 0
    BEGIN
        SET @p = CHARINDEX('|', @Reszta)
        IF @p = 0
            SET @p = LEN(@Reszta) + 1
        SET @Pole = LEFT(@Reszta, @p - 1)
        SET @Nr = @Nr + 1
        IF @Nr = 3
            SET @NrRachunku = @Pole
        IF @Nr = 5
            SET @Wartosc = CAST(@Pole AS decimal(19,2))
        IF @Nr = 6
            SET @Punkty = CAST(@Pole AS decimal(19,3))
        SET @Reszta = SUBSTRING(@Reszta, @p + 1, 4000)
    END

    INSERT INTO RAN_Rachunki (RAN_UZYID, RAN_TERID, RAN_Data, RAN_NrRachunku, RAN_Wartosc, RAN_Punkty, RAN_Status)
    VALUES (@UZY_ID, @TER_ID, GETDATE(), ISNULL(@NrRachunku, ''), ISNULL(@Wartosc, 0), ISNULL(@Punkty, 0), 0)
    SET @RAN_ID = SCOPE_IDENTITY()

    EXEC spWynik @TER_ID, @UZY_ID, 0, N'OK', @Token, @RAN_ID
    RETURN 0
END
GO

-- exec spZatwierdzTransakcje '<token>',0,'',<RAN_ID>: a saved transaction becomes a sale, its points go to the card.
CREATE PROCEDURE spZatwierdzTransakcje
    @Token varchar(64),
    @TypNr int,
    @Parametr varchar(100),
    @RAN_ID int
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @TER_ID int, @UZY_ID int, @Status tinyint, @Punkty decimal(19,3)

    EXEC spTerminalTokenu @Token, @TER_ID OUTPUT
    IF @TER_ID IS NULL
    BEGIN
        EXEC spWynik NULL, NULL, -8, N'Nieprawidłowy token', '', NULL
        RETURN 0
    END

    SELECT @UZY_ID = RAN_UZYID, @Status = RAN_Status, @Punkty = RAN_Punkty FROM RAN_Rachunki WHERE RAN_ID = @RAN_ID

    IF @UZY_ID IS NULL
        EXEC spWynik @TER_ID, NULL, 2, N'Nie ma takiej transakcji', @Token, NULL
    ELSE IF @Status = 2
        EXEC spWynik @TER_ID, @UZY_ID, 3, N'Transakcja jest anulowana', @Token, @RAN_ID
    ELSE
    BEGIN
        IF @Status = 0
        BEGIN
            UPDATE RAN_Rachunki SET RAN_Status = 1 WHERE RAN_ID = @RAN_ID
            IF @Punkty <> 0
                INSERT INTO SPU_SaldaPunktowe (SPU_UZYID, SPU_RANID, SPU_Saldo, SPU_Data) VALUES (@UZY_ID, @RAN_ID, @Punkty, GETDATE())
        END
        EXEC spWynik @TER_ID, @UZY_ID, 0, N'OK', @Token, @RAN_ID
    END
    RETURN 0
END
GO

-- exec spAnulujTransakcje '<token>',0,'',<RAN_ID>: a confirmed transaction gives its points back.
CREATE PROCEDURE spAnulujTransakcje
    @Token varchar(64),
    @TypNr int,
    @Parametr varchar(100),
    @RAN_ID int
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @TER_ID int, @UZY_ID int, @Status tinyint, @Punkty decimal(19,3)

    EXEC spTerminalTokenu @Token, @TER_ID OUTPUT
    IF @TER_ID IS NULL
    BEGIN
        EXEC spWynik NULL, NULL, -8, N'Nieprawidłowy token', '', NULL
        RETURN 0
    END

    SELECT @UZY_ID = RAN_UZYID, @Status = RAN_Status, @Punkty = RAN_Punkty FROM RAN_Rachunki WHERE RAN_ID = @RAN_ID

    IF @UZY_ID IS NULL
        EXEC spWynik @TER_ID, NULL, 2, N'Nie ma takiej transakcji', @Token, NULL
    ELSE IF @Status = 2
        EXEC spWynik @TER_ID, @UZY_ID, 3, N'Transakcja jest anulowana', @Token, @RAN_ID
    ELSE
    BEGIN
        UPDATE RAN_Rachunki SET RAN_Status = 2 WHERE RAN_ID = @RAN_ID
        IF @Status = 1 AND @Punkty <> 0
            INSERT INTO SPU_SaldaPunktowe (SPU_UZYID, SPU_RANID, SPU_Saldo, SPU_Data) VALUES (@UZY_ID, @RAN_ID, -@Punkty, GETDATE())
        EXEC spWynik @TER_ID, @UZY_ID, 0, N'OK', @Token, @RAN_ID
    END
    RETURN 0
END
GO

-- The web API's summary report (simple?type=SUMMARY): confirmed transactions of the terminal's system from
-- @Od to @Do (whole days), of one card or all; each card with its count, value and points, or with @Pelny
-- each transaction.
CREATE PROCEDURE spRaportPodsumowanie
    @TER_ID int,
    @Od datetime,
    @Do datetime,
    @Karta nvarchar(50),
    @Pelny bit
AS
BEGIN
    SET NOCOUNT ON

    IF @Pelny = 1
        SELECT UZY_Karta AS Karta, UZY_Kod AS Kod, RAN_ID AS Transakcja, RAN_Data AS Data, RAN_NrRachunku AS Rachunek,
            RAN_Wartosc AS Wartosc, RAN_Punkty AS Punkty
        FROM RAN_Rachunki
            JOIN UZY_Uzytkownicy ON UZY_ID = RAN_UZYID
            JOIN LOK_Lokale ON LOK_SYSID = UZY_SYSID
            JOIN TER_Terminale ON TER_LOKID = LOK_ID
        WHERE TER_ID = @TER_ID AND RAN_Status = 1 AND RAN_Data >= @Od AND RAN_Data < DATEADD(day, 1, @Do)
          AND (LEN(ISNULL(@Karta, '')) = 0 OR UZY_Karta = @Karta)
        ORDER BY RAN_ID
    ELSE
        SELECT UZY_Karta AS Karta, UZY_Kod AS Kod, COUNT(*) AS Transakcje, SUM(RAN_Wartosc) AS Wartosc, SUM(RAN_Punkty) AS Punkty
        FROM RAN_Rachunki
            JOIN UZY_Uzytkownicy ON UZY_ID = RAN_UZYID
            JOIN LOK_Lokale ON LOK_SYSID = UZY_SYSID
            JOIN TER_Terminale ON TER_LOKID = LOK_ID
        WHERE TER_ID = @TER_ID AND RAN_Status = 1 AND RAN_Data >= @Od AND RAN_Data < DATEADD(day, 1, @Do)
          AND (LEN(ISNULL(@Karta, '')) = 0 OR UZY_Karta = @Karta)
        GROUP BY UZY_Karta, UZY_Kod
        ORDER BY UZY_Karta
END
GO
