using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The notification parameters of a station (032 Parametry through SqlKomendy.fnPAR_OdczytajParametry,
    /// which wants exactly one row) and the phone-call ones the call trigger of ROT_RozmowyTelefoniczne
    /// reads: the station's own PAR row, else the global one (no site group, site, station group, point
    /// of sale or station).
    /// </summary>
    public class fnPAR_OdczytajParametry
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnPAR_OdczytajParametry";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnPAR_OdczytajParametry]
(
    @STA_ID int
)
RETURNS TABLE
AS
RETURN
(
    SELECT TOP 1 PAR_ID, PAR_MPKID, PAR_PolaczenieModemu, PAR_RodzajSystemuSMS, PAR_SMSAPINazwaKlienta,
        PAR_SMSAPIHaslo, PAR_SMSAPITelefonZwrotny, PAR_RodzajPrzywolywaczaKelnerow, PAR_PolaczeniePrzywolywaczaKelnerow,
        PAR_ARTIDRozmowTelefonicznych, PAR_CzyMoznaPrzeslacRachunekNaGosciaNieplacacego, PAR_CzyRezerwacjeHostelowe
    FROM PAR_Parametry
    WHERE PAR_STAID = @STA_ID
       OR (PAR_LGRID IS NULL AND PAR_LOKID IS NULL AND PAR_SSGID IS NULL AND PAR_SSPID IS NULL AND PAR_STAID IS NULL)
    ORDER BY CASE WHEN PAR_STAID = @STA_ID THEN 0 ELSE 1 END
)
";

            return (dbObj);
        }
    }
}
