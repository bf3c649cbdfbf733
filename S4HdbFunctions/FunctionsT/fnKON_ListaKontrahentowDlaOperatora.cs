using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The contractors an operator may use (004 ZalogowanyUzytkownik.ListaKontrahentowDlaOperatora and
    /// DopiszKontrahentaDoListyKontrahentowDlaOperatora: select * from dbo.fnKON_ListaKontrahentowDlaOperatora(@Filtr,
    /// @KON_ID, 0, 0, @OPR_ID); rows matched by KON_ID): contractors not deleted, in the contractor groups given to the
    /// operator's group (KGO; every group when it has none), matching the filter (short name, name, NIP, card) when
    /// one is given; @KON_ID, @KOG_ID and @KOT_ID above zero narrow the list to that contractor, group and type.
    /// </summary>
    public class fnKON_ListaKontrahentowDlaOperatora
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnKON_ListaKontrahentowDlaOperatora";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnKON_ListaKontrahentowDlaOperatora]
(
    @Filtr nvarchar(100),
    @KON_ID int,
    @KOG_ID int,
    @KOT_ID int,
    @OPR_ID int
)
RETURNS TABLE
AS
RETURN
(
    SELECT KON_ID, KON_Skrot, KON_Nazwa1, KON_Nazwa2, KON_NIP, KON_Adres1, KON_Adres2, KON_KodPocztowy, KON_Miasto,
           KON_Telefon, KON_Email, KON_KOTID, KON_KOGID, KOG_Nazwa, KON_CENID, KON_FPLID, KON_FRBID, KON_ZapisNaKarcie,
           KON_CzyZablokowany, KON_CzyCzarnaLista
    FROM KON_Kontrahenci WITH (NOLOCK)
    LEFT JOIN KOG_KontrahenciGrupy WITH (NOLOCK) ON KOG_ID = KON_KOGID
    WHERE KON_CzyUsuniety = 0
      AND (@KON_ID <= 0 OR KON_ID = @KON_ID)
      AND (@KOG_ID <= 0 OR KON_KOGID = @KOG_ID)
      AND (@KOT_ID <= 0 OR KON_KOTID = @KOT_ID)
      AND (ISNULL(@Filtr, N'') = N''
           OR KON_Skrot LIKE N'%' + @Filtr + N'%' OR KON_Nazwa1 LIKE N'%' + @Filtr + N'%'
           OR KON_NIP LIKE N'%' + @Filtr + N'%' OR KON_ZapisNaKarcie = @Filtr)
      AND (NOT EXISTS (SELECT 1 FROM KGO_KontrahenciGrupyXOperatorzyGrupy WITH (NOLOCK)
                       INNER JOIN OPR_Operatorzy WITH (NOLOCK) ON OPR_OPGID = KGO_OPGID
                       WHERE OPR_ID = @OPR_ID)
           OR EXISTS (SELECT 1 FROM KGO_KontrahenciGrupyXOperatorzyGrupy WITH (NOLOCK)
                      INNER JOIN OPR_Operatorzy WITH (NOLOCK) ON OPR_OPGID = KGO_OPGID
                      WHERE OPR_ID = @OPR_ID AND KGO_KOGID = KON_KOGID))
)
";

            return (dbObj);
        }
    }
}
