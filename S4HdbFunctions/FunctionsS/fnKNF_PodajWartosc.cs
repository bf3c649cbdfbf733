using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The value of a configuration switch (KNF_Konfiguracja) not blocked, NULL when there is none:
    /// dbo.fnKNF_PodajWartosc('AFOXM', @OPR_ID, @STA_ID), as Trigger_OPR_Operatorzy_After_Insert asks whether
    /// a new operator gets every warehouse. KNF_Konfiguracja holds no operator or station column (as in
    /// spKNF_Konfiguracja), so the switch is the same for every operator and station.
    /// </summary>
    public class fnKNF_PodajWartosc
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnKNF_PodajWartosc";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnKNF_PodajWartosc]
(
    @Nazwa nvarchar(50),
    @OPR_ID int,
    @STA_ID int
)
RETURNS nvarchar(1000)
AS
BEGIN
    DECLARE @Wartosc nvarchar(1000)

    SELECT TOP 1 @Wartosc = KNF_Wartosc
    FROM KNF_Konfiguracja WITH (NOLOCK)
    WHERE KNF_Nazwa = @Nazwa AND KNF_CzyZablokowany = 0

    RETURN @Wartosc
END
";

            return (dbObj);
        }
    }
}
