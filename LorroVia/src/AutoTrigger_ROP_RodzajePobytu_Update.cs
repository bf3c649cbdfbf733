/*
 * Builds a descriptor whose text is the SQL Server script for an INSTEAD OF UPDATE trigger on
 * ROP_RodzajePobytu. For sessions whose APP_NAME() is not one of the three service names, the
 * trigger first rejects key changes, NULLs, empty or duplicate names and dangling references. It
 * then compares each row with the stored values and may refuse the change at a non-central
 * station. After that it applies every row with its own UPDATE, logs each change for those
 * callers, and always ends by calling spTZM_ZapiszZmiane for the table. A failed check raises
 * severity 16, rolls back the transaction and returns.
 */
using TortaDor;

namespace LorroVia
{
  /// <summary>
  /// Holds no state and has one member, the static factory below. Nothing in the shown C# touches
  /// the database: the returned object only carries the name, the DBStoredObjectTypes.TR kind and
  /// the script text.
  /// </summary>
  public class AutoTrigger_ROP_RodzajePobytu_Update
  {
    /// <summary>
    /// Each call returns a new object built only from constants. Inside the script, the checks run
    /// set-wise over INSERTED before any row is written. UPDATE(ROP_ID) is true whenever ROP_ID is
    /// in the SET list, so even SET ROP_ID = ROP_ID is refused. Name emptiness and uniqueness
    /// against other ROP_ID values are checked only when ROP_Nazwa is set. The five foreign-key
    /// columns are likewise checked only when set: NULL passes, while a value absent from its
    /// referenced table fails. The NULL checks on the other columns run on every update.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
      // The station is matched by HOST_NAME(), taking the newest activity first. If no station row
      // exists, @runCzyCentrala keeps its default of 1 and the central-only refusal cannot fire. A
      // missing TAM_TabeleMetadane row likewise leaves the defaults in place. Old values are read
      // from the table itself, which an INSTEAD OF trigger has not yet changed. Nullable columns
      // need explicit IS NULL pairs because NULL <> x is never true. The change flag is not reset
      // between rows. The UPDATE uses DELETED's key when DELETED holds exactly one row (old 5, new
      // 7 gives WHERE ROP_ID = 5); otherwise it uses the INSERTED key.
      return new DBStoredObject()
      {
      _Name = "AutoTrigger_ROP_RodzajePobytu_Update",
      _Typ = DBStoredObjectTypes.TR,
      _Text = @"
CREATE TRIGGER AutoTrigger_ROP_RodzajePobytu_Update
ON ROP_RodzajePobytu
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROP_RodzajePobytu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROP_RodzajePobytu'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (ROP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ROP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE LEN(i.ROP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ROP_ID FROM INSERTED i, ROP_RodzajePobytu x WHERE i.ROP_Nazwa = x.ROP_Nazwa and i.ROP_ID <> x.ROP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyZywienieOdDrugiegoDnia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy żywienie od drugiego dnia ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaNocleg IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki za pobyt? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaZywienie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki za żywienie? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki za usł.z pakietu? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaTelefony IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki za telefon? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaGastronomie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki za gastronomię? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki za usługi dodatkowe extra? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaOplKlimatyczna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci za opłatę klimatyczną? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaInneZakupy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki inne do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOrganizatorPlaciZaRachunkiSPA IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy kierownik płaci rachunki za SPA do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaNocleg IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za nocleg na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaZywienie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za wyżywienie na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za usługi dodatkowe na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za usługi dodatkowe poza pakietem na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaGastronomie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za gastronomię na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaTelefony IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za rozmowy telefoniczne na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaOplKlimatyczna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za opłatę klimatyczną na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiInneZakupy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki inne na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiSPA IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić rachunki za zasoby na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyOdraczacRachunkiZaliczki IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy automatycznie przenosić zaliczki na rachunki odrocznone do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy domyślny rodzaj pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_Cena IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cena ustalona do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ScalonaStawkaVATNocleg IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WyliczenieCenScaloneNocleg IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ScalonaStawkaVATWyzywienie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WyliczenieCenScaloneWyzywienie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ScalonaStawkaVATRozmowyTelefoniczne IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WyliczenieCenScaloneRozmowyTelefoniczne IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ScalonaStawkaVATUslugiDodatkowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WyliczenieCenScaloneUslugiDodatkowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ScalonaStawkaVATInneZakupy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WyliczenieCenScaloneInneZakupy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ScalonaStawkaVATSPA IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WyliczenieCenScaloneSPA IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ScalonaStawkaVATOplKlim IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Scalona stawka VAT dla opłaty klimatycznej do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WyliczenieCenScaloneOplKlim IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Sposób obliczania cen dla scalonych pozycji opłaty klimatycznej do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieNoclegWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieRozmowWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieWyzywienieWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieUslugDodatkowychWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieZakupowWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieSPAWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieOplKlimWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CoIleDniSprzatanie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyDostepneOnline IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy dostępny w ZALTARENBooking do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyPobytNaMiejsca IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy pobyt na miejsca do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_RestrykcjeLimitow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Restrykcje przekroczenia wartości limitów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyScalanieWgVATWedlugGosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_KwotaZaliczki IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kwota zaliczki do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_ProcentZaliczki IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Procent zaliczki do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_CzyBlokowacNaliczanieOplatyKlimatycznej IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy blokować naliczanie opłaty klimatycznej? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_WysylanieObciazenNaPokoj IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ustawienie wysyłania obciążeń na pokój do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_LimitObciazen IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wysokość limiu obciążeń do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_OdliczajWarotscWyzywieniaOdCenyPobytu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Odliczaj wartość wyżywienia od ceny pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ROP_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.ROP_ZDIID FROM INSERTED i 
            WHERE ROP_ZDIID IS NOT NULL AND ROP_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROP_POSIDPoczatek)
    BEGIN
        IF EXISTS(SELECT i.ROP_POSIDPoczatek FROM INSERTED i 
            WHERE ROP_POSIDPoczatek IS NOT NULL AND ROP_POSIDPoczatek NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROP_POSIDKoniec)
    BEGIN
        IF EXISTS(SELECT i.ROP_POSIDKoniec FROM INSERTED i 
            WHERE ROP_POSIDKoniec IS NOT NULL AND ROP_POSIDKoniec NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROP_CENID)
    BEGIN
        IF EXISTS(SELECT i.ROP_CENID FROM INSERTED i 
            WHERE ROP_CENID IS NOT NULL AND ROP_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROP_SWHID)
    BEGIN
        IF EXISTS(SELECT i.ROP_SWHID FROM INSERTED i 
            WHERE ROP_SWHID IS NOT NULL AND ROP_SWHID NOT IN (SELECT SWH_ID FROM SWH_SposobyWycenyHotel))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SWH_SposobyWycenyHotel.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ROP_ZGZID)
    BEGIN
        IF EXISTS(SELECT i.ROP_ZGZID FROM INSERTED i 
            WHERE ROP_ZGZID IS NOT NULL AND ROP_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END


    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'ROP_RodzajePobytu' 

END 

DECLARE 
    @ROP_ID int, 
    @ROP_Nazwa nvarchar(50), 
    @ROP_ZDIID smallint, 
    @ROP_CzyZywienieOdDrugiegoDnia bit, 
    @ROP_POSIDPoczatek tinyint, 
    @ROP_POSIDKoniec tinyint, 
    @ROP_CzyOrganizatorPlaciZaNocleg bit, 
    @ROP_CzyOrganizatorPlaciZaZywienie bit, 
    @ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie bit, 
    @ROP_CzyOrganizatorPlaciZaTelefony bit, 
    @ROP_CzyOrganizatorPlaciZaGastronomie bit, 
    @ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet bit, 
    @ROP_CzyOrganizatorPlaciZaOplKlimatyczna bit, 
    @ROP_CzyOrganizatorPlaciZaInneZakupy bit, 
    @ROP_CzyOrganizatorPlaciZaRachunkiSPA bit, 
    @ROP_CzyOdraczacRachunkiZaNocleg bit, 
    @ROP_CzyOdraczacRachunkiZaZywienie bit, 
    @ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie bit, 
    @ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet bit, 
    @ROP_CzyOdraczacRachunkiZaGastronomie bit, 
    @ROP_CzyOdraczacRachunkiZaTelefony bit, 
    @ROP_CzyOdraczacRachunkiZaOplKlimatyczna bit, 
    @ROP_CzyOdraczacRachunkiInneZakupy bit, 
    @ROP_CzyOdraczacRachunkiSPA bit, 
    @ROP_CzyOdraczacRachunkiZaliczki bit, 
    @ROP_CzyDomyslny bit, 
    @ROP_CENID int, 
    @ROP_ObowiazujeOdDnia smalldatetime, 
    @ROP_ObowiazujeDoDnia smalldatetime, 
    @ROP_IloscDniPobytu smallint, 
    @ROP_SWHID tinyint, 
    @ROP_Cena decimal(9, 2), 
    @ROP_ZGZID int, 
    @ROP_NazwaScalonaNocleg nvarchar(50), 
    @ROP_ScalonaStawkaVATNocleg tinyint, 
    @ROP_WyliczenieCenScaloneNocleg tinyint, 
    @ROP_NazwaScalonaWyzywienie nvarchar(50), 
    @ROP_ScalonaStawkaVATWyzywienie tinyint, 
    @ROP_WyliczenieCenScaloneWyzywienie tinyint, 
    @ROP_NazwaScalonaRozmowyTelefoniczne nvarchar(50), 
    @ROP_ScalonaStawkaVATRozmowyTelefoniczne tinyint, 
    @ROP_WyliczenieCenScaloneRozmowyTelefoniczne tinyint, 
    @ROP_NazwaScalonaUslugiDodatkowe nvarchar(50), 
    @ROP_ScalonaStawkaVATUslugiDodatkowe tinyint, 
    @ROP_WyliczenieCenScaloneUslugiDodatkowe tinyint, 
    @ROP_NazwaScalonaInneZakupy nvarchar(50), 
    @ROP_ScalonaStawkaVATInneZakupy tinyint, 
    @ROP_WyliczenieCenScaloneInneZakupy tinyint, 
    @ROP_NazwaScalonaSPA nvarchar(50), 
    @ROP_ScalonaStawkaVATSPA tinyint, 
    @ROP_WyliczenieCenScaloneSPA tinyint, 
    @ROP_NazwaScalonaOplKlim nvarchar(50), 
    @ROP_ScalonaStawkaVATOplKlim tinyint, 
    @ROP_WyliczenieCenScaloneOplKlim tinyint, 
    @ROP_CzyScalanieNoclegWedlugGosci bit, 
    @ROP_CzyScalanieRozmowWedlugGosci bit, 
    @ROP_CzyScalanieWyzywienieWedlugGosci bit, 
    @ROP_CzyScalanieUslugDodatkowychWedlugGosci bit, 
    @ROP_CzyScalanieZakupowWedlugGosci bit, 
    @ROP_CzyScalanieSPAWedlugGosci bit, 
    @ROP_CzyScalanieOplKlimWedlugGosci bit, 
    @ROP_CoIleDniSprzatanie tinyint, 
    @ROP_CzyDostepneOnline bit, 
    @ROP_Kolor int, 
    @ROP_CzyPobytNaMiejsca bit, 
    @ROP_CzyZablokowany bit, 
    @ROP_RestrykcjeLimitow tinyint, 
    @ROP_NazwaScalonaWgVAT nvarchar(50), 
    @ROP_CzyScalanieWgVATWedlugGosci bit, 
    @ROP_KwotaZaliczki decimal(9, 2), 
    @ROP_ProcentZaliczki decimal(9, 4), 
    @ROP_CzyBlokowacNaliczanieOplatyKlimatycznej bit, 
    @ROP_WysylanieObciazenNaPokoj tinyint, 
    @ROP_LimitObciazen decimal(9, 2), 
    @ROP_OdliczajWarotscWyzywieniaOdCenyPobytu bit 

DECLARE 
    @ROP_ID_old int, 
    @ROP_Nazwa_old nvarchar(50), 
    @ROP_ZDIID_old smallint, 
    @ROP_CzyZywienieOdDrugiegoDnia_old bit, 
    @ROP_POSIDPoczatek_old tinyint, 
    @ROP_POSIDKoniec_old tinyint, 
    @ROP_CzyOrganizatorPlaciZaNocleg_old bit, 
    @ROP_CzyOrganizatorPlaciZaZywienie_old bit, 
    @ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie_old bit, 
    @ROP_CzyOrganizatorPlaciZaTelefony_old bit, 
    @ROP_CzyOrganizatorPlaciZaGastronomie_old bit, 
    @ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet_old bit, 
    @ROP_CzyOrganizatorPlaciZaOplKlimatyczna_old bit, 
    @ROP_CzyOrganizatorPlaciZaInneZakupy_old bit, 
    @ROP_CzyOrganizatorPlaciZaRachunkiSPA_old bit, 
    @ROP_CzyOdraczacRachunkiZaNocleg_old bit, 
    @ROP_CzyOdraczacRachunkiZaZywienie_old bit, 
    @ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie_old bit, 
    @ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet_old bit, 
    @ROP_CzyOdraczacRachunkiZaGastronomie_old bit, 
    @ROP_CzyOdraczacRachunkiZaTelefony_old bit, 
    @ROP_CzyOdraczacRachunkiZaOplKlimatyczna_old bit, 
    @ROP_CzyOdraczacRachunkiInneZakupy_old bit, 
    @ROP_CzyOdraczacRachunkiSPA_old bit, 
    @ROP_CzyOdraczacRachunkiZaliczki_old bit, 
    @ROP_CzyDomyslny_old bit, 
    @ROP_CENID_old int, 
    @ROP_ObowiazujeOdDnia_old smalldatetime, 
    @ROP_ObowiazujeDoDnia_old smalldatetime, 
    @ROP_IloscDniPobytu_old smallint, 
    @ROP_SWHID_old tinyint, 
    @ROP_Cena_old decimal(9, 2), 
    @ROP_ZGZID_old int, 
    @ROP_NazwaScalonaNocleg_old nvarchar(50), 
    @ROP_ScalonaStawkaVATNocleg_old tinyint, 
    @ROP_WyliczenieCenScaloneNocleg_old tinyint, 
    @ROP_NazwaScalonaWyzywienie_old nvarchar(50), 
    @ROP_ScalonaStawkaVATWyzywienie_old tinyint, 
    @ROP_WyliczenieCenScaloneWyzywienie_old tinyint, 
    @ROP_NazwaScalonaRozmowyTelefoniczne_old nvarchar(50), 
    @ROP_ScalonaStawkaVATRozmowyTelefoniczne_old tinyint, 
    @ROP_WyliczenieCenScaloneRozmowyTelefoniczne_old tinyint, 
    @ROP_NazwaScalonaUslugiDodatkowe_old nvarchar(50), 
    @ROP_ScalonaStawkaVATUslugiDodatkowe_old tinyint, 
    @ROP_WyliczenieCenScaloneUslugiDodatkowe_old tinyint, 
    @ROP_NazwaScalonaInneZakupy_old nvarchar(50), 
    @ROP_ScalonaStawkaVATInneZakupy_old tinyint, 
    @ROP_WyliczenieCenScaloneInneZakupy_old tinyint, 
    @ROP_NazwaScalonaSPA_old nvarchar(50), 
    @ROP_ScalonaStawkaVATSPA_old tinyint, 
    @ROP_WyliczenieCenScaloneSPA_old tinyint, 
    @ROP_NazwaScalonaOplKlim_old nvarchar(50), 
    @ROP_ScalonaStawkaVATOplKlim_old tinyint, 
    @ROP_WyliczenieCenScaloneOplKlim_old tinyint, 
    @ROP_CzyScalanieNoclegWedlugGosci_old bit, 
    @ROP_CzyScalanieRozmowWedlugGosci_old bit, 
    @ROP_CzyScalanieWyzywienieWedlugGosci_old bit, 
    @ROP_CzyScalanieUslugDodatkowychWedlugGosci_old bit, 
    @ROP_CzyScalanieZakupowWedlugGosci_old bit, 
    @ROP_CzyScalanieSPAWedlugGosci_old bit, 
    @ROP_CzyScalanieOplKlimWedlugGosci_old bit, 
    @ROP_CoIleDniSprzatanie_old tinyint, 
    @ROP_CzyDostepneOnline_old bit, 
    @ROP_Kolor_old int, 
    @ROP_CzyPobytNaMiejsca_old bit, 
    @ROP_CzyZablokowany_old bit, 
    @ROP_RestrykcjeLimitow_old tinyint, 
    @ROP_NazwaScalonaWgVAT_old nvarchar(50), 
    @ROP_CzyScalanieWgVATWedlugGosci_old bit, 
    @ROP_KwotaZaliczki_old decimal(9, 2), 
    @ROP_ProcentZaliczki_old decimal(9, 4), 
    @ROP_CzyBlokowacNaliczanieOplatyKlimatycznej_old bit, 
    @ROP_WysylanieObciazenNaPokoj_old tinyint, 
    @ROP_LimitObciazen_old decimal(9, 2), 
    @ROP_OdliczajWarotscWyzywieniaOdCenyPobytu_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ROP_ID, 
    ROP_Nazwa, 
    ROP_ZDIID, 
    ROP_CzyZywienieOdDrugiegoDnia, 
    ROP_POSIDPoczatek, 
    ROP_POSIDKoniec, 
    ROP_CzyOrganizatorPlaciZaNocleg, 
    ROP_CzyOrganizatorPlaciZaZywienie, 
    ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie, 
    ROP_CzyOrganizatorPlaciZaTelefony, 
    ROP_CzyOrganizatorPlaciZaGastronomie, 
    ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet, 
    ROP_CzyOrganizatorPlaciZaOplKlimatyczna, 
    ROP_CzyOrganizatorPlaciZaInneZakupy, 
    ROP_CzyOrganizatorPlaciZaRachunkiSPA, 
    ROP_CzyOdraczacRachunkiZaNocleg, 
    ROP_CzyOdraczacRachunkiZaZywienie, 
    ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie, 
    ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet, 
    ROP_CzyOdraczacRachunkiZaGastronomie, 
    ROP_CzyOdraczacRachunkiZaTelefony, 
    ROP_CzyOdraczacRachunkiZaOplKlimatyczna, 
    ROP_CzyOdraczacRachunkiInneZakupy, 
    ROP_CzyOdraczacRachunkiSPA, 
    ROP_CzyOdraczacRachunkiZaliczki, 
    ROP_CzyDomyslny, 
    ROP_CENID, 
    ROP_ObowiazujeOdDnia, 
    ROP_ObowiazujeDoDnia, 
    ROP_IloscDniPobytu, 
    ROP_SWHID, 
    ROP_Cena, 
    ROP_ZGZID, 
    ROP_NazwaScalonaNocleg, 
    ROP_ScalonaStawkaVATNocleg, 
    ROP_WyliczenieCenScaloneNocleg, 
    ROP_NazwaScalonaWyzywienie, 
    ROP_ScalonaStawkaVATWyzywienie, 
    ROP_WyliczenieCenScaloneWyzywienie, 
    ROP_NazwaScalonaRozmowyTelefoniczne, 
    ROP_ScalonaStawkaVATRozmowyTelefoniczne, 
    ROP_WyliczenieCenScaloneRozmowyTelefoniczne, 
    ROP_NazwaScalonaUslugiDodatkowe, 
    ROP_ScalonaStawkaVATUslugiDodatkowe, 
    ROP_WyliczenieCenScaloneUslugiDodatkowe, 
    ROP_NazwaScalonaInneZakupy, 
    ROP_ScalonaStawkaVATInneZakupy, 
    ROP_WyliczenieCenScaloneInneZakupy, 
    ROP_NazwaScalonaSPA, 
    ROP_ScalonaStawkaVATSPA, 
    ROP_WyliczenieCenScaloneSPA, 
    ROP_NazwaScalonaOplKlim, 
    ROP_ScalonaStawkaVATOplKlim, 
    ROP_WyliczenieCenScaloneOplKlim, 
    ROP_CzyScalanieNoclegWedlugGosci, 
    ROP_CzyScalanieRozmowWedlugGosci, 
    ROP_CzyScalanieWyzywienieWedlugGosci, 
    ROP_CzyScalanieUslugDodatkowychWedlugGosci, 
    ROP_CzyScalanieZakupowWedlugGosci, 
    ROP_CzyScalanieSPAWedlugGosci, 
    ROP_CzyScalanieOplKlimWedlugGosci, 
    ROP_CoIleDniSprzatanie, 
    ROP_CzyDostepneOnline, 
    ROP_Kolor, 
    ROP_CzyPobytNaMiejsca, 
    ROP_CzyZablokowany, 
    ROP_RestrykcjeLimitow, 
    ROP_NazwaScalonaWgVAT, 
    ROP_CzyScalanieWgVATWedlugGosci, 
    ROP_KwotaZaliczki, 
    ROP_ProcentZaliczki, 
    ROP_CzyBlokowacNaliczanieOplatyKlimatycznej, 
    ROP_WysylanieObciazenNaPokoj, 
    ROP_LimitObciazen, 
    ROP_OdliczajWarotscWyzywieniaOdCenyPobytu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ROP_ID, 
       @ROP_Nazwa, 
       @ROP_ZDIID, 
       @ROP_CzyZywienieOdDrugiegoDnia, 
       @ROP_POSIDPoczatek, 
       @ROP_POSIDKoniec, 
       @ROP_CzyOrganizatorPlaciZaNocleg, 
       @ROP_CzyOrganizatorPlaciZaZywienie, 
       @ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie, 
       @ROP_CzyOrganizatorPlaciZaTelefony, 
       @ROP_CzyOrganizatorPlaciZaGastronomie, 
       @ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet, 
       @ROP_CzyOrganizatorPlaciZaOplKlimatyczna, 
       @ROP_CzyOrganizatorPlaciZaInneZakupy, 
       @ROP_CzyOrganizatorPlaciZaRachunkiSPA, 
       @ROP_CzyOdraczacRachunkiZaNocleg, 
       @ROP_CzyOdraczacRachunkiZaZywienie, 
       @ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie, 
       @ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet, 
       @ROP_CzyOdraczacRachunkiZaGastronomie, 
       @ROP_CzyOdraczacRachunkiZaTelefony, 
       @ROP_CzyOdraczacRachunkiZaOplKlimatyczna, 
       @ROP_CzyOdraczacRachunkiInneZakupy, 
       @ROP_CzyOdraczacRachunkiSPA, 
       @ROP_CzyOdraczacRachunkiZaliczki, 
       @ROP_CzyDomyslny, 
       @ROP_CENID, 
       @ROP_ObowiazujeOdDnia, 
       @ROP_ObowiazujeDoDnia, 
       @ROP_IloscDniPobytu, 
       @ROP_SWHID, 
       @ROP_Cena, 
       @ROP_ZGZID, 
       @ROP_NazwaScalonaNocleg, 
       @ROP_ScalonaStawkaVATNocleg, 
       @ROP_WyliczenieCenScaloneNocleg, 
       @ROP_NazwaScalonaWyzywienie, 
       @ROP_ScalonaStawkaVATWyzywienie, 
       @ROP_WyliczenieCenScaloneWyzywienie, 
       @ROP_NazwaScalonaRozmowyTelefoniczne, 
       @ROP_ScalonaStawkaVATRozmowyTelefoniczne, 
       @ROP_WyliczenieCenScaloneRozmowyTelefoniczne, 
       @ROP_NazwaScalonaUslugiDodatkowe, 
       @ROP_ScalonaStawkaVATUslugiDodatkowe, 
       @ROP_WyliczenieCenScaloneUslugiDodatkowe, 
       @ROP_NazwaScalonaInneZakupy, 
       @ROP_ScalonaStawkaVATInneZakupy, 
       @ROP_WyliczenieCenScaloneInneZakupy, 
       @ROP_NazwaScalonaSPA, 
       @ROP_ScalonaStawkaVATSPA, 
       @ROP_WyliczenieCenScaloneSPA, 
       @ROP_NazwaScalonaOplKlim, 
       @ROP_ScalonaStawkaVATOplKlim, 
       @ROP_WyliczenieCenScaloneOplKlim, 
       @ROP_CzyScalanieNoclegWedlugGosci, 
       @ROP_CzyScalanieRozmowWedlugGosci, 
       @ROP_CzyScalanieWyzywienieWedlugGosci, 
       @ROP_CzyScalanieUslugDodatkowychWedlugGosci, 
       @ROP_CzyScalanieZakupowWedlugGosci, 
       @ROP_CzyScalanieSPAWedlugGosci, 
       @ROP_CzyScalanieOplKlimWedlugGosci, 
       @ROP_CoIleDniSprzatanie, 
       @ROP_CzyDostepneOnline, 
       @ROP_Kolor, 
       @ROP_CzyPobytNaMiejsca, 
       @ROP_CzyZablokowany, 
       @ROP_RestrykcjeLimitow, 
       @ROP_NazwaScalonaWgVAT, 
       @ROP_CzyScalanieWgVATWedlugGosci, 
       @ROP_KwotaZaliczki, 
       @ROP_ProcentZaliczki, 
       @ROP_CzyBlokowacNaliczanieOplatyKlimatycznej, 
       @ROP_WysylanieObciazenNaPokoj, 
       @ROP_LimitObciazen, 
       @ROP_OdliczajWarotscWyzywieniaOdCenyPobytu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ROP_ID_old = ROP_ID , 
            @ROP_Nazwa_old = ROP_Nazwa , 
            @ROP_ZDIID_old = ROP_ZDIID , 
            @ROP_CzyZywienieOdDrugiegoDnia_old = ROP_CzyZywienieOdDrugiegoDnia , 
            @ROP_POSIDPoczatek_old = ROP_POSIDPoczatek , 
            @ROP_POSIDKoniec_old = ROP_POSIDKoniec , 
            @ROP_CzyOrganizatorPlaciZaNocleg_old = ROP_CzyOrganizatorPlaciZaNocleg , 
            @ROP_CzyOrganizatorPlaciZaZywienie_old = ROP_CzyOrganizatorPlaciZaZywienie , 
            @ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie_old = ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie , 
            @ROP_CzyOrganizatorPlaciZaTelefony_old = ROP_CzyOrganizatorPlaciZaTelefony , 
            @ROP_CzyOrganizatorPlaciZaGastronomie_old = ROP_CzyOrganizatorPlaciZaGastronomie , 
            @ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet_old = ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet , 
            @ROP_CzyOrganizatorPlaciZaOplKlimatyczna_old = ROP_CzyOrganizatorPlaciZaOplKlimatyczna , 
            @ROP_CzyOrganizatorPlaciZaInneZakupy_old = ROP_CzyOrganizatorPlaciZaInneZakupy , 
            @ROP_CzyOrganizatorPlaciZaRachunkiSPA_old = ROP_CzyOrganizatorPlaciZaRachunkiSPA , 
            @ROP_CzyOdraczacRachunkiZaNocleg_old = ROP_CzyOdraczacRachunkiZaNocleg , 
            @ROP_CzyOdraczacRachunkiZaZywienie_old = ROP_CzyOdraczacRachunkiZaZywienie , 
            @ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie_old = ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie , 
            @ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet_old = ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet , 
            @ROP_CzyOdraczacRachunkiZaGastronomie_old = ROP_CzyOdraczacRachunkiZaGastronomie , 
            @ROP_CzyOdraczacRachunkiZaTelefony_old = ROP_CzyOdraczacRachunkiZaTelefony , 
            @ROP_CzyOdraczacRachunkiZaOplKlimatyczna_old = ROP_CzyOdraczacRachunkiZaOplKlimatyczna , 
            @ROP_CzyOdraczacRachunkiInneZakupy_old = ROP_CzyOdraczacRachunkiInneZakupy , 
            @ROP_CzyOdraczacRachunkiSPA_old = ROP_CzyOdraczacRachunkiSPA , 
            @ROP_CzyOdraczacRachunkiZaliczki_old = ROP_CzyOdraczacRachunkiZaliczki , 
            @ROP_CzyDomyslny_old = ROP_CzyDomyslny , 
            @ROP_CENID_old = ROP_CENID , 
            @ROP_ObowiazujeOdDnia_old = ROP_ObowiazujeOdDnia , 
            @ROP_ObowiazujeDoDnia_old = ROP_ObowiazujeDoDnia , 
            @ROP_IloscDniPobytu_old = ROP_IloscDniPobytu , 
            @ROP_SWHID_old = ROP_SWHID , 
            @ROP_Cena_old = ROP_Cena , 
            @ROP_ZGZID_old = ROP_ZGZID , 
            @ROP_NazwaScalonaNocleg_old = ROP_NazwaScalonaNocleg , 
            @ROP_ScalonaStawkaVATNocleg_old = ROP_ScalonaStawkaVATNocleg , 
            @ROP_WyliczenieCenScaloneNocleg_old = ROP_WyliczenieCenScaloneNocleg , 
            @ROP_NazwaScalonaWyzywienie_old = ROP_NazwaScalonaWyzywienie , 
            @ROP_ScalonaStawkaVATWyzywienie_old = ROP_ScalonaStawkaVATWyzywienie , 
            @ROP_WyliczenieCenScaloneWyzywienie_old = ROP_WyliczenieCenScaloneWyzywienie , 
            @ROP_NazwaScalonaRozmowyTelefoniczne_old = ROP_NazwaScalonaRozmowyTelefoniczne , 
            @ROP_ScalonaStawkaVATRozmowyTelefoniczne_old = ROP_ScalonaStawkaVATRozmowyTelefoniczne , 
            @ROP_WyliczenieCenScaloneRozmowyTelefoniczne_old = ROP_WyliczenieCenScaloneRozmowyTelefoniczne , 
            @ROP_NazwaScalonaUslugiDodatkowe_old = ROP_NazwaScalonaUslugiDodatkowe , 
            @ROP_ScalonaStawkaVATUslugiDodatkowe_old = ROP_ScalonaStawkaVATUslugiDodatkowe , 
            @ROP_WyliczenieCenScaloneUslugiDodatkowe_old = ROP_WyliczenieCenScaloneUslugiDodatkowe , 
            @ROP_NazwaScalonaInneZakupy_old = ROP_NazwaScalonaInneZakupy , 
            @ROP_ScalonaStawkaVATInneZakupy_old = ROP_ScalonaStawkaVATInneZakupy , 
            @ROP_WyliczenieCenScaloneInneZakupy_old = ROP_WyliczenieCenScaloneInneZakupy , 
            @ROP_NazwaScalonaSPA_old = ROP_NazwaScalonaSPA , 
            @ROP_ScalonaStawkaVATSPA_old = ROP_ScalonaStawkaVATSPA , 
            @ROP_WyliczenieCenScaloneSPA_old = ROP_WyliczenieCenScaloneSPA , 
            @ROP_NazwaScalonaOplKlim_old = ROP_NazwaScalonaOplKlim , 
            @ROP_ScalonaStawkaVATOplKlim_old = ROP_ScalonaStawkaVATOplKlim , 
            @ROP_WyliczenieCenScaloneOplKlim_old = ROP_WyliczenieCenScaloneOplKlim , 
            @ROP_CzyScalanieNoclegWedlugGosci_old = ROP_CzyScalanieNoclegWedlugGosci , 
            @ROP_CzyScalanieRozmowWedlugGosci_old = ROP_CzyScalanieRozmowWedlugGosci , 
            @ROP_CzyScalanieWyzywienieWedlugGosci_old = ROP_CzyScalanieWyzywienieWedlugGosci , 
            @ROP_CzyScalanieUslugDodatkowychWedlugGosci_old = ROP_CzyScalanieUslugDodatkowychWedlugGosci , 
            @ROP_CzyScalanieZakupowWedlugGosci_old = ROP_CzyScalanieZakupowWedlugGosci , 
            @ROP_CzyScalanieSPAWedlugGosci_old = ROP_CzyScalanieSPAWedlugGosci , 
            @ROP_CzyScalanieOplKlimWedlugGosci_old = ROP_CzyScalanieOplKlimWedlugGosci , 
            @ROP_CoIleDniSprzatanie_old = ROP_CoIleDniSprzatanie , 
            @ROP_CzyDostepneOnline_old = ROP_CzyDostepneOnline , 
            @ROP_Kolor_old = ROP_Kolor , 
            @ROP_CzyPobytNaMiejsca_old = ROP_CzyPobytNaMiejsca , 
            @ROP_CzyZablokowany_old = ROP_CzyZablokowany , 
            @ROP_RestrykcjeLimitow_old = ROP_RestrykcjeLimitow , 
            @ROP_NazwaScalonaWgVAT_old = ROP_NazwaScalonaWgVAT , 
            @ROP_CzyScalanieWgVATWedlugGosci_old = ROP_CzyScalanieWgVATWedlugGosci , 
            @ROP_KwotaZaliczki_old = ROP_KwotaZaliczki , 
            @ROP_ProcentZaliczki_old = ROP_ProcentZaliczki , 
            @ROP_CzyBlokowacNaliczanieOplatyKlimatycznej_old = ROP_CzyBlokowacNaliczanieOplatyKlimatycznej , 
            @ROP_WysylanieObciazenNaPokoj_old = ROP_WysylanieObciazenNaPokoj , 
            @ROP_LimitObciazen_old = ROP_LimitObciazen , 
            @ROP_OdliczajWarotscWyzywieniaOdCenyPobytu_old = ROP_OdliczajWarotscWyzywieniaOdCenyPobytu  
        FROM ROP_RodzajePobytu
        WHERE ROP_ID = @ROP_ID

        if (
            @ROP_ID <> @ROP_ID_old or 
            @ROP_Nazwa <> @ROP_Nazwa_old or 
            (@ROP_ZDIID <> @ROP_ZDIID_old or (@ROP_ZDIID is null and @ROP_ZDIID_old is not null) or (@ROP_ZDIID is not null and @ROP_ZDIID_old is null)) or 
            @ROP_CzyZywienieOdDrugiegoDnia <> @ROP_CzyZywienieOdDrugiegoDnia_old or 
            (@ROP_POSIDPoczatek <> @ROP_POSIDPoczatek_old or (@ROP_POSIDPoczatek is null and @ROP_POSIDPoczatek_old is not null) or (@ROP_POSIDPoczatek is not null and @ROP_POSIDPoczatek_old is null)) or 
            (@ROP_POSIDKoniec <> @ROP_POSIDKoniec_old or (@ROP_POSIDKoniec is null and @ROP_POSIDKoniec_old is not null) or (@ROP_POSIDKoniec is not null and @ROP_POSIDKoniec_old is null)) or 
            @ROP_CzyOrganizatorPlaciZaNocleg <> @ROP_CzyOrganizatorPlaciZaNocleg_old or 
            @ROP_CzyOrganizatorPlaciZaZywienie <> @ROP_CzyOrganizatorPlaciZaZywienie_old or 
            @ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie <> @ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie_old or 
            @ROP_CzyOrganizatorPlaciZaTelefony <> @ROP_CzyOrganizatorPlaciZaTelefony_old or 
            @ROP_CzyOrganizatorPlaciZaGastronomie <> @ROP_CzyOrganizatorPlaciZaGastronomie_old or 
            @ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet <> @ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet_old or 
            @ROP_CzyOrganizatorPlaciZaOplKlimatyczna <> @ROP_CzyOrganizatorPlaciZaOplKlimatyczna_old or 
            @ROP_CzyOrganizatorPlaciZaInneZakupy <> @ROP_CzyOrganizatorPlaciZaInneZakupy_old or 
            @ROP_CzyOrganizatorPlaciZaRachunkiSPA <> @ROP_CzyOrganizatorPlaciZaRachunkiSPA_old or 
            @ROP_CzyOdraczacRachunkiZaNocleg <> @ROP_CzyOdraczacRachunkiZaNocleg_old or 
            @ROP_CzyOdraczacRachunkiZaZywienie <> @ROP_CzyOdraczacRachunkiZaZywienie_old or 
            @ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie <> @ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie_old or 
            @ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet <> @ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet_old or 
            @ROP_CzyOdraczacRachunkiZaGastronomie <> @ROP_CzyOdraczacRachunkiZaGastronomie_old or 
            @ROP_CzyOdraczacRachunkiZaTelefony <> @ROP_CzyOdraczacRachunkiZaTelefony_old or 
            @ROP_CzyOdraczacRachunkiZaOplKlimatyczna <> @ROP_CzyOdraczacRachunkiZaOplKlimatyczna_old or 
            @ROP_CzyOdraczacRachunkiInneZakupy <> @ROP_CzyOdraczacRachunkiInneZakupy_old or 
            @ROP_CzyOdraczacRachunkiSPA <> @ROP_CzyOdraczacRachunkiSPA_old or 
            @ROP_CzyOdraczacRachunkiZaliczki <> @ROP_CzyOdraczacRachunkiZaliczki_old or 
            @ROP_CzyDomyslny <> @ROP_CzyDomyslny_old or 
            (@ROP_CENID <> @ROP_CENID_old or (@ROP_CENID is null and @ROP_CENID_old is not null) or (@ROP_CENID is not null and @ROP_CENID_old is null)) or 
            (@ROP_ObowiazujeOdDnia <> @ROP_ObowiazujeOdDnia_old or (@ROP_ObowiazujeOdDnia is null and @ROP_ObowiazujeOdDnia_old is not null) or (@ROP_ObowiazujeOdDnia is not null and @ROP_ObowiazujeOdDnia_old is null)) or 
            (@ROP_ObowiazujeDoDnia <> @ROP_ObowiazujeDoDnia_old or (@ROP_ObowiazujeDoDnia is null and @ROP_ObowiazujeDoDnia_old is not null) or (@ROP_ObowiazujeDoDnia is not null and @ROP_ObowiazujeDoDnia_old is null)) or 
            (@ROP_IloscDniPobytu <> @ROP_IloscDniPobytu_old or (@ROP_IloscDniPobytu is null and @ROP_IloscDniPobytu_old is not null) or (@ROP_IloscDniPobytu is not null and @ROP_IloscDniPobytu_old is null)) or 
            (@ROP_SWHID <> @ROP_SWHID_old or (@ROP_SWHID is null and @ROP_SWHID_old is not null) or (@ROP_SWHID is not null and @ROP_SWHID_old is null)) or 
            @ROP_Cena <> @ROP_Cena_old or 
            (@ROP_ZGZID <> @ROP_ZGZID_old or (@ROP_ZGZID is null and @ROP_ZGZID_old is not null) or (@ROP_ZGZID is not null and @ROP_ZGZID_old is null)) or 
            (@ROP_NazwaScalonaNocleg <> @ROP_NazwaScalonaNocleg_old or (@ROP_NazwaScalonaNocleg is null and @ROP_NazwaScalonaNocleg_old is not null) or (@ROP_NazwaScalonaNocleg is not null and @ROP_NazwaScalonaNocleg_old is null)) or 
            @ROP_ScalonaStawkaVATNocleg <> @ROP_ScalonaStawkaVATNocleg_old or 
            @ROP_WyliczenieCenScaloneNocleg <> @ROP_WyliczenieCenScaloneNocleg_old or 
            (@ROP_NazwaScalonaWyzywienie <> @ROP_NazwaScalonaWyzywienie_old or (@ROP_NazwaScalonaWyzywienie is null and @ROP_NazwaScalonaWyzywienie_old is not null) or (@ROP_NazwaScalonaWyzywienie is not null and @ROP_NazwaScalonaWyzywienie_old is null)) or 
            @ROP_ScalonaStawkaVATWyzywienie <> @ROP_ScalonaStawkaVATWyzywienie_old or 
            @ROP_WyliczenieCenScaloneWyzywienie <> @ROP_WyliczenieCenScaloneWyzywienie_old or 
            (@ROP_NazwaScalonaRozmowyTelefoniczne <> @ROP_NazwaScalonaRozmowyTelefoniczne_old or (@ROP_NazwaScalonaRozmowyTelefoniczne is null and @ROP_NazwaScalonaRozmowyTelefoniczne_old is not null) or (@ROP_NazwaScalonaRozmowyTelefoniczne is not null and @ROP_NazwaScalonaRozmowyTelefoniczne_old is null)) or 
            @ROP_ScalonaStawkaVATRozmowyTelefoniczne <> @ROP_ScalonaStawkaVATRozmowyTelefoniczne_old or 
            @ROP_WyliczenieCenScaloneRozmowyTelefoniczne <> @ROP_WyliczenieCenScaloneRozmowyTelefoniczne_old or 
            (@ROP_NazwaScalonaUslugiDodatkowe <> @ROP_NazwaScalonaUslugiDodatkowe_old or (@ROP_NazwaScalonaUslugiDodatkowe is null and @ROP_NazwaScalonaUslugiDodatkowe_old is not null) or (@ROP_NazwaScalonaUslugiDodatkowe is not null and @ROP_NazwaScalonaUslugiDodatkowe_old is null)) or 
            @ROP_ScalonaStawkaVATUslugiDodatkowe <> @ROP_ScalonaStawkaVATUslugiDodatkowe_old or 
            @ROP_WyliczenieCenScaloneUslugiDodatkowe <> @ROP_WyliczenieCenScaloneUslugiDodatkowe_old or 
            (@ROP_NazwaScalonaInneZakupy <> @ROP_NazwaScalonaInneZakupy_old or (@ROP_NazwaScalonaInneZakupy is null and @ROP_NazwaScalonaInneZakupy_old is not null) or (@ROP_NazwaScalonaInneZakupy is not null and @ROP_NazwaScalonaInneZakupy_old is null)) or 
            @ROP_ScalonaStawkaVATInneZakupy <> @ROP_ScalonaStawkaVATInneZakupy_old or 
            @ROP_WyliczenieCenScaloneInneZakupy <> @ROP_WyliczenieCenScaloneInneZakupy_old or 
            (@ROP_NazwaScalonaSPA <> @ROP_NazwaScalonaSPA_old or (@ROP_NazwaScalonaSPA is null and @ROP_NazwaScalonaSPA_old is not null) or (@ROP_NazwaScalonaSPA is not null and @ROP_NazwaScalonaSPA_old is null)) or 
            @ROP_ScalonaStawkaVATSPA <> @ROP_ScalonaStawkaVATSPA_old or 
            @ROP_WyliczenieCenScaloneSPA <> @ROP_WyliczenieCenScaloneSPA_old or 
            (@ROP_NazwaScalonaOplKlim <> @ROP_NazwaScalonaOplKlim_old or (@ROP_NazwaScalonaOplKlim is null and @ROP_NazwaScalonaOplKlim_old is not null) or (@ROP_NazwaScalonaOplKlim is not null and @ROP_NazwaScalonaOplKlim_old is null)) or 
            @ROP_ScalonaStawkaVATOplKlim <> @ROP_ScalonaStawkaVATOplKlim_old or 
            @ROP_WyliczenieCenScaloneOplKlim <> @ROP_WyliczenieCenScaloneOplKlim_old or 
            @ROP_CzyScalanieNoclegWedlugGosci <> @ROP_CzyScalanieNoclegWedlugGosci_old or 
            @ROP_CzyScalanieRozmowWedlugGosci <> @ROP_CzyScalanieRozmowWedlugGosci_old or 
            @ROP_CzyScalanieWyzywienieWedlugGosci <> @ROP_CzyScalanieWyzywienieWedlugGosci_old or 
            @ROP_CzyScalanieUslugDodatkowychWedlugGosci <> @ROP_CzyScalanieUslugDodatkowychWedlugGosci_old or 
            @ROP_CzyScalanieZakupowWedlugGosci <> @ROP_CzyScalanieZakupowWedlugGosci_old or 
            @ROP_CzyScalanieSPAWedlugGosci <> @ROP_CzyScalanieSPAWedlugGosci_old or 
            @ROP_CzyScalanieOplKlimWedlugGosci <> @ROP_CzyScalanieOplKlimWedlugGosci_old or 
            @ROP_CoIleDniSprzatanie <> @ROP_CoIleDniSprzatanie_old or 
            @ROP_CzyDostepneOnline <> @ROP_CzyDostepneOnline_old or 
            @ROP_Kolor <> @ROP_Kolor_old or 
            @ROP_CzyPobytNaMiejsca <> @ROP_CzyPobytNaMiejsca_old or 
            @ROP_CzyZablokowany <> @ROP_CzyZablokowany_old or 
            @ROP_RestrykcjeLimitow <> @ROP_RestrykcjeLimitow_old or 
            (@ROP_NazwaScalonaWgVAT <> @ROP_NazwaScalonaWgVAT_old or (@ROP_NazwaScalonaWgVAT is null and @ROP_NazwaScalonaWgVAT_old is not null) or (@ROP_NazwaScalonaWgVAT is not null and @ROP_NazwaScalonaWgVAT_old is null)) or 
            @ROP_CzyScalanieWgVATWedlugGosci <> @ROP_CzyScalanieWgVATWedlugGosci_old or 
            @ROP_KwotaZaliczki <> @ROP_KwotaZaliczki_old or 
            @ROP_ProcentZaliczki <> @ROP_ProcentZaliczki_old or 
            @ROP_CzyBlokowacNaliczanieOplatyKlimatycznej <> @ROP_CzyBlokowacNaliczanieOplatyKlimatycznej_old or 
            @ROP_WysylanieObciazenNaPokoj <> @ROP_WysylanieObciazenNaPokoj_old or 
            @ROP_LimitObciazen <> @ROP_LimitObciazen_old or 
            @ROP_OdliczajWarotscWyzywieniaOdCenyPobytu <> @ROP_OdliczajWarotscWyzywieniaOdCenyPobytu_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE ROP_RodzajePobytu with (ROWLOCK) SET 
       ROP_ID = @ROP_ID, 
       ROP_Nazwa = @ROP_Nazwa, 
       ROP_ZDIID = @ROP_ZDIID, 
       ROP_CzyZywienieOdDrugiegoDnia = @ROP_CzyZywienieOdDrugiegoDnia, 
       ROP_POSIDPoczatek = @ROP_POSIDPoczatek, 
       ROP_POSIDKoniec = @ROP_POSIDKoniec, 
       ROP_CzyOrganizatorPlaciZaNocleg = @ROP_CzyOrganizatorPlaciZaNocleg, 
       ROP_CzyOrganizatorPlaciZaZywienie = @ROP_CzyOrganizatorPlaciZaZywienie, 
       ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie = @ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie, 
       ROP_CzyOrganizatorPlaciZaTelefony = @ROP_CzyOrganizatorPlaciZaTelefony, 
       ROP_CzyOrganizatorPlaciZaGastronomie = @ROP_CzyOrganizatorPlaciZaGastronomie, 
       ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet = @ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet, 
       ROP_CzyOrganizatorPlaciZaOplKlimatyczna = @ROP_CzyOrganizatorPlaciZaOplKlimatyczna, 
       ROP_CzyOrganizatorPlaciZaInneZakupy = @ROP_CzyOrganizatorPlaciZaInneZakupy, 
       ROP_CzyOrganizatorPlaciZaRachunkiSPA = @ROP_CzyOrganizatorPlaciZaRachunkiSPA, 
       ROP_CzyOdraczacRachunkiZaNocleg = @ROP_CzyOdraczacRachunkiZaNocleg, 
       ROP_CzyOdraczacRachunkiZaZywienie = @ROP_CzyOdraczacRachunkiZaZywienie, 
       ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie = @ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie, 
       ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet = @ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet, 
       ROP_CzyOdraczacRachunkiZaGastronomie = @ROP_CzyOdraczacRachunkiZaGastronomie, 
       ROP_CzyOdraczacRachunkiZaTelefony = @ROP_CzyOdraczacRachunkiZaTelefony, 
       ROP_CzyOdraczacRachunkiZaOplKlimatyczna = @ROP_CzyOdraczacRachunkiZaOplKlimatyczna, 
       ROP_CzyOdraczacRachunkiInneZakupy = @ROP_CzyOdraczacRachunkiInneZakupy, 
       ROP_CzyOdraczacRachunkiSPA = @ROP_CzyOdraczacRachunkiSPA, 
       ROP_CzyOdraczacRachunkiZaliczki = @ROP_CzyOdraczacRachunkiZaliczki, 
       ROP_CzyDomyslny = @ROP_CzyDomyslny, 
       ROP_CENID = @ROP_CENID, 
       ROP_ObowiazujeOdDnia = @ROP_ObowiazujeOdDnia, 
       ROP_ObowiazujeDoDnia = @ROP_ObowiazujeDoDnia, 
       ROP_IloscDniPobytu = @ROP_IloscDniPobytu, 
       ROP_SWHID = @ROP_SWHID, 
       ROP_Cena = @ROP_Cena, 
       ROP_ZGZID = @ROP_ZGZID, 
       ROP_NazwaScalonaNocleg = @ROP_NazwaScalonaNocleg, 
       ROP_ScalonaStawkaVATNocleg = @ROP_ScalonaStawkaVATNocleg, 
       ROP_WyliczenieCenScaloneNocleg = @ROP_WyliczenieCenScaloneNocleg, 
       ROP_NazwaScalonaWyzywienie = @ROP_NazwaScalonaWyzywienie, 
       ROP_ScalonaStawkaVATWyzywienie = @ROP_ScalonaStawkaVATWyzywienie, 
       ROP_WyliczenieCenScaloneWyzywienie = @ROP_WyliczenieCenScaloneWyzywienie, 
       ROP_NazwaScalonaRozmowyTelefoniczne = @ROP_NazwaScalonaRozmowyTelefoniczne, 
       ROP_ScalonaStawkaVATRozmowyTelefoniczne = @ROP_ScalonaStawkaVATRozmowyTelefoniczne, 
       ROP_WyliczenieCenScaloneRozmowyTelefoniczne = @ROP_WyliczenieCenScaloneRozmowyTelefoniczne, 
       ROP_NazwaScalonaUslugiDodatkowe = @ROP_NazwaScalonaUslugiDodatkowe, 
       ROP_ScalonaStawkaVATUslugiDodatkowe = @ROP_ScalonaStawkaVATUslugiDodatkowe, 
       ROP_WyliczenieCenScaloneUslugiDodatkowe = @ROP_WyliczenieCenScaloneUslugiDodatkowe, 
       ROP_NazwaScalonaInneZakupy = @ROP_NazwaScalonaInneZakupy, 
       ROP_ScalonaStawkaVATInneZakupy = @ROP_ScalonaStawkaVATInneZakupy, 
       ROP_WyliczenieCenScaloneInneZakupy = @ROP_WyliczenieCenScaloneInneZakupy, 
       ROP_NazwaScalonaSPA = @ROP_NazwaScalonaSPA, 
       ROP_ScalonaStawkaVATSPA = @ROP_ScalonaStawkaVATSPA, 
       ROP_WyliczenieCenScaloneSPA = @ROP_WyliczenieCenScaloneSPA, 
       ROP_NazwaScalonaOplKlim = @ROP_NazwaScalonaOplKlim, 
       ROP_ScalonaStawkaVATOplKlim = @ROP_ScalonaStawkaVATOplKlim, 
       ROP_WyliczenieCenScaloneOplKlim = @ROP_WyliczenieCenScaloneOplKlim, 
       ROP_CzyScalanieNoclegWedlugGosci = @ROP_CzyScalanieNoclegWedlugGosci, 
       ROP_CzyScalanieRozmowWedlugGosci = @ROP_CzyScalanieRozmowWedlugGosci, 
       ROP_CzyScalanieWyzywienieWedlugGosci = @ROP_CzyScalanieWyzywienieWedlugGosci, 
       ROP_CzyScalanieUslugDodatkowychWedlugGosci = @ROP_CzyScalanieUslugDodatkowychWedlugGosci, 
       ROP_CzyScalanieZakupowWedlugGosci = @ROP_CzyScalanieZakupowWedlugGosci, 
       ROP_CzyScalanieSPAWedlugGosci = @ROP_CzyScalanieSPAWedlugGosci, 
       ROP_CzyScalanieOplKlimWedlugGosci = @ROP_CzyScalanieOplKlimWedlugGosci, 
       ROP_CoIleDniSprzatanie = @ROP_CoIleDniSprzatanie, 
       ROP_CzyDostepneOnline = @ROP_CzyDostepneOnline, 
       ROP_Kolor = @ROP_Kolor, 
       ROP_CzyPobytNaMiejsca = @ROP_CzyPobytNaMiejsca, 
       ROP_CzyZablokowany = @ROP_CzyZablokowany, 
       ROP_RestrykcjeLimitow = @ROP_RestrykcjeLimitow, 
       ROP_NazwaScalonaWgVAT = @ROP_NazwaScalonaWgVAT, 
       ROP_CzyScalanieWgVATWedlugGosci = @ROP_CzyScalanieWgVATWedlugGosci, 
       ROP_KwotaZaliczki = @ROP_KwotaZaliczki, 
       ROP_ProcentZaliczki = @ROP_ProcentZaliczki, 
       ROP_CzyBlokowacNaliczanieOplatyKlimatycznej = @ROP_CzyBlokowacNaliczanieOplatyKlimatycznej, 
       ROP_WysylanieObciazenNaPokoj = @ROP_WysylanieObciazenNaPokoj, 
       ROP_LimitObciazen = @ROP_LimitObciazen, 
       ROP_OdliczajWarotscWyzywieniaOdCenyPobytu = @ROP_OdliczajWarotscWyzywieniaOdCenyPobytu 
    WHERE ROP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ROP_ID FROM DELETED) ELSE @ROP_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ROP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ROP_ID,
            @LOG_Tabela = 'ROP_RodzajePobytu',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ROP_RodzajePobytu'

END
"
      };
    }
  }
}
