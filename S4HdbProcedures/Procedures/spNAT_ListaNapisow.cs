using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A language's translations in the form of the language file (004 DanePobraneKlasa.ObslugaNapisow: exec
    /// spNAT_ListaNapisow @STA_ID, @OPR_ID, @Jezyk, @TylkoPrzetlumaczone, @ZKandydatami, then writes the result as
    /// &lt;Jezyk&gt;txt.xml; Narzedzia.Napisy reads x, y, id, v, keyed by x): the stored translations (NAT, v = 1: they
    /// don't go back as candidates), with @ZKandydatami also the candidates (NAK, v = 0) of texts NAT lacks; with
    /// @TylkoPrzetlumaczone only rows that have a translation.
    /// </summary>
    public class spNAT_ListaNapisow
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spNAT_ListaNapisow";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spNAT_ListaNapisow]
    @STA_ID int,
    @OPR_ID int,
    @Jezyk nchar(2),
    @TylkoPrzetlumaczone bit = 1,
    @ZKandydatami bit = 0
AS
BEGIN
    SET NOCOUNT ON

    SELECT NAT_Oryginalny AS x, ISNULL(NAT_Tlumaczony, N'') AS y, NAT_ID AS id, CAST(1 AS bit) AS v
    FROM NAT_NapisyTlumaczenia WITH (NOLOCK)
    WHERE NAT_Jezyk = @Jezyk
      AND (@TylkoPrzetlumaczone = 0 OR ISNULL(NAT_Tlumaczony, N'') <> N'')
    UNION ALL
    SELECT NAK_Oryginalny, ISNULL(NAK_Tlumaczony, N''), 0, CAST(0 AS bit)
    FROM NAK_NapisyKandydaci WITH (NOLOCK)
    WHERE @ZKandydatami = 1 AND NAK_Jezyk = @Jezyk
      AND (@TylkoPrzetlumaczone = 0 OR ISNULL(NAK_Tlumaczony, N'') <> N'')
      AND NOT EXISTS (SELECT 1 FROM NAT_NapisyTlumaczenia WITH (NOLOCK) WHERE NAT_Jezyk = @Jezyk AND NAT_Oryginalny = NAK_Oryginalny)
    ORDER BY x

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
