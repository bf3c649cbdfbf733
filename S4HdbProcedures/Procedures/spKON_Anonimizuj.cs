using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Blanks a contractor's personal data (004 DanePobraneKlasa.Pobierz, for each KZK row without a replacing
    /// contractor: exec spKON_Anonimizuj @KON_ID, @OPR_ID; an error is shown with the name): name, address, contact,
    /// identity and account fields are emptied, the contractor is named Anonim and marked anonymous (edited by the
    /// operator, when one is signed in); its documents keep pointing at it. One already anonymous is left as it is.
    /// </summary>
    public class spKON_Anonimizuj
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKON_Anonimizuj";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKON_Anonimizuj]
    @KON_ID int,
    @OPR_ID int = 0
AS
BEGIN
    SET NOCOUNT ON

    UPDATE KON_Kontrahenci
    SET KON_Skrot = N'ANONIM', KON_Nazwa1 = N'Anonim', KON_Nazwa2 = NULL, KON_Imie = NULL, KON_Nazwisko = NULL,
        KON_NIP = NULL, KON_EUNIP = NULL, KON_PESEL = NULL, KON_DowodOsobisty = NULL, KON_Wydany = NULL, KON_DataWydania = NULL,
        KON_DataUrodzenia = NULL, KON_Adres1 = NULL, KON_Adres2 = NULL, KON_Miasto = NULL, KON_KodPocztowy = NULL,
        KON_Telefon = NULL, KON_Email = NULL, KON_KontoBankowe = NULL, KON_KontoBankowe2 = NULL, KON_KontoBankowe3 = NULL,
        KON_ZapisNaKarcie = NULL, KON_Haslo = NULL, KON_Opis = NULL,
        KON_CzyAnonim = 1, KON_DataModyfikacji = GETDATE(),
        KON_OPRIDEdytowal = CASE WHEN @OPR_ID > 0 THEN @OPR_ID ELSE KON_OPRIDEdytowal END
    WHERE KON_ID = @KON_ID AND KON_CzyAnonim = 0

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
