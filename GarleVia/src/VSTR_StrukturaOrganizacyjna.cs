/*
 * Builds the DBView for VSTR_StrukturaOrganizacyjna, which flattens STA, SSP, SSG, LOK and LGR
 * into one row per combination using a chain of FULL OUTER JOINs. Because every join is a full
 * outer join, a row from any of those tables appears even without matches. ISNULL then turns each
 * missing id or number into 0 and each missing name into N''. For example, a LOK_Lokale row with
 * no SSG group yields VSTR_SSGID 0 and VSTR_SSGNazwa ''. The view has no index.
 */
namespace GarleVia
{
    public class VSTR_StrukturaOrganizacyjna
    {
        public static DBView CreateView()
        {
            DBView view = new DBView();
            view._Name = "VSTR_StrukturaOrganizacyjna";
            // The LOK join uses SSG_LOKID rather than an SSP or STA column, so the premises hang
            // off the sales-station groups.
            view._Text = @"CREATE VIEW dbo.VSTR_StrukturaOrganizacyjna
AS
SELECT        ISNULL(dbo.STA_Stanowiska.STA_ID, 0) AS VSTR_STAID, ISNULL(dbo.STA_Stanowiska.STA_Nazwa, N'') AS VSTR_STANazwa, ISNULL(dbo.SSP_StanowiskaSprzedazy.SSP_ID, 0) AS VSTR_SSPID, 
                         ISNULL(dbo.SSP_StanowiskaSprzedazy.SSP_Nr, 0) AS VSTR_SSPNr, ISNULL(dbo.SSP_StanowiskaSprzedazy.SSP_Nazwa, N'') AS VSTR_SSPNazwa, ISNULL(dbo.SSP_StanowiskaSprzedazy.SSP_Skrot, N'') AS VSTR_SSPSkrot, 
                         ISNULL(dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID, 0) AS VSTR_SSGID, ISNULL(dbo.SSG_StanowiskaSprzedazyGrupy.SSG_Nr, 0) AS VSTR_SSGNr, ISNULL(dbo.SSG_StanowiskaSprzedazyGrupy.SSG_Nazwa, N'') 
                         AS VSTR_SSGNazwa, ISNULL(dbo.SSG_StanowiskaSprzedazyGrupy.SSG_Skrot, N'') AS VSTR_SSGSkrot, ISNULL(dbo.LOK_Lokale.LOK_ID, 0) AS VSTR_LOKID, ISNULL(dbo.LOK_Lokale.LOK_Nr, 0) AS VSTR_LOKNr, 
                         ISNULL(dbo.LOK_Lokale.LOK_Nazwa, N'') AS VSTR_LOKNazwa, ISNULL(dbo.LOK_Lokale.LOK_Skrot, N'') AS VSTR_LOKSkrot, ISNULL(dbo.LGR_LokaleGrupy.LGR_ID, 0) AS VSTR_LGRID, 
                         ISNULL(dbo.LGR_LokaleGrupy.LGR_Nazwa, N'') AS VSTR_LGRNazwa
FROM            dbo.SSG_StanowiskaSprzedazyGrupy FULL OUTER JOIN
                         dbo.SSP_StanowiskaSprzedazy ON dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID = dbo.SSP_StanowiskaSprzedazy.SSP_SSGID FULL OUTER JOIN
                         dbo.STA_Stanowiska ON dbo.SSP_StanowiskaSprzedazy.SSP_ID = dbo.STA_Stanowiska.STA_SSPID FULL OUTER JOIN
                         dbo.LOK_Lokale ON dbo.SSG_StanowiskaSprzedazyGrupy.SSG_LOKID = dbo.LOK_Lokale.LOK_ID FULL OUTER JOIN
                         dbo.LGR_LokaleGrupy ON dbo.LOK_Lokale.LOK_LGRID = dbo.LGR_LokaleGrupy.LGR_ID
";
            return view;
        }
    }
}
