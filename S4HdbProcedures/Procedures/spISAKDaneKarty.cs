using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A customer's data for ISAK with no transaction (031 RalvoLia ISAKnew through SqlKomendy.spISAKDaneKarty,
    /// a card written with no bill): four result sets UZY (the customer), RAN, RAL and RXS, the last
    /// three empty with the columns spISAKDaneTransakcji gives.
    /// </summary>
    public class spISAKDaneKarty
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spISAKDaneKarty";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spISAKDaneKarty]
    @STA_ID int,
    @OPR_ID int,
    @KON_ID int
AS
BEGIN
    SET NOCOUNT ON

    SELECT KON_ID AS UZY_KONID, KON_Skrot AS UZY_Kod, KON_ZapisNaKarcie AS UZY_Karta, KON_Nazwa1 AS UZY_Nazwa,
        KON_Email AS UZY_Email, KON_Telefon AS UZY_Telefon
    FROM KON_Kontrahenci WITH (NOLOCK)
    WHERE KON_ID = @KON_ID

    SELECT CAST(0 AS bigint) AS RAN_DSRID, CAST(0 AS bigint) AS RAN_DKBID, 0 AS RAN_NrRachunku, GETDATE() AS RAN_Data,
        CAST(0 AS decimal(19,2)) AS RAN_Wartosc, CAST(0 AS decimal(19,3)) AS RAN_Punkty
    WHERE 1 = 0

    SELECT CAST(0 AS bigint) AS RAL_DSLID, N'' AS RAL_ARTSymbol, N'' AS RAL_Nazwa, CAST(0 AS decimal(19,3)) AS RAL_Ilosc,
        CAST(0 AS decimal(19,2)) AS RAL_Cena, CAST(0 AS decimal(19,2)) AS RAL_Wartosc, CAST(0 AS decimal(19,3)) AS RAL_Punkty
    WHERE 1 = 0

    SELECT CAST(0 AS bigint) AS RXS_DSRID, CAST(0 AS bigint) AS RXS_DKBID
    WHERE 1 = 0

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
