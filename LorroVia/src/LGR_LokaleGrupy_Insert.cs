/*
 * Builds the SQL for an AFTER INSERT trigger on LGR_LokaleGrupy. The trigger gives newly inserted
 * groups a group-level PAR_Parametry row whose location, SSG, SSP and station IDs are all null.
 * Connections from three named applications skip this step.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class LGR_LokaleGrupy_Insert
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "LGR_LokaleGrupy_Insert";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The NOT EXISTS test covers the whole INSERTED set, so if any inserted group already
            // has such a row, no group gets one. Each new row takes the negated group ID as its
            // PAR_ID: LGR_ID 5 yields PAR_ID -5 with PAR_LGRID 5.
            _Trigger._Text =
@"

CREATE TRIGGER [dbo].[LGR_LokaleGrupy_Insert]
ON [dbo].[LGR_LokaleGrupy]
AFTER INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN
	IF NOT EXISTS
	(
		SELECT PAR_ID 
		FROM dbo.PAR_Parametry 
		WHERE
			PAR_LGRID IN (SELECT LGR_ID FROM INSERTED)
			AND PAR_LOKID IS NULL
			AND PAR_SSGID IS NULL
			AND PAR_SSPID IS NULL
			AND PAR_STAID IS null
	)
	INSERT INTO dbo.PAR_Parametry
    ( 
		PAR_ID ,
		PAR_LGRID ,
		PAR_LOKID ,
		PAR_SSGID ,
		PAR_SSPID ,
		PAR_STAID 
    )
	select 
		(-1) * LGR_ID , -- PAR_ID - int
	    LGR_ID , -- PAR_LGRID - smallint
	    NULL , -- PAR_LOKID - int
	    NULL, -- PAR_SSGID - smallint
	    NULL, -- PAR_SSPID - int
	    NULL -- PAR_STAID - int
	FROM INSERTED
end
		


END





";
            return _Trigger;
        }
    }
}
