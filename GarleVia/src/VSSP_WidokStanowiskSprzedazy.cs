/*
 * Defines a schema-bound view that flattens each SSP_StanowiskaSprzedazy row with its SSG group,
 * that group's LOK row and the LOK row's LGR group. It exposes ids, names, numbers, short names
 * and blocked flags from each level. Every join is INNER, so an SSP row missing any parent is left
 * out. Three single-column non-unique indexes and a unique clustered index on VSSP_SSPID are
 * attached.
 */
using System;

namespace GarleVia
{
	public class VSSP_WidokStanowiskSprzedazy
	{
		public static DBView CreateView()
		{
				DBView Result = new DBView();
								Result._Name = "VSSP_WidokStanowiskSprzedazy";
								// Each level keeps its own blocked flag (VSSP_SSPZablokowany,
								// VSSP_SSGZablokowany, VSSP_LOKZablokowany), and the view does not
								// combine them. A reader that needs the overall state must check
								// all three. SSP_SSSID is unqualified, which works because only
								// the SSP table has columns with that prefix.
								Result._Text = "\r\n" +
"\r\n" +
"CREATE VIEW [dbo].[VSSP_WidokStanowiskSprzedazy]\r\n" +
"WITH SCHEMABINDING \r\n" +
"AS\r\n" +
"SELECT        dbo.SSP_StanowiskaSprzedazy.SSP_ID AS VSSP_SSPID, dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID AS VSSP_SSGID, dbo.LOK_Lokale.LOK_ID AS VSSP_LOKID, dbo.LOK_Lokale.LOK_LGRID AS VSSP_LGRID, \r\n" +
"                         dbo.SSP_StanowiskaSprzedazy.SSP_CzyZablokowane AS VSSP_SSPZablokowany, dbo.SSG_StanowiskaSprzedazyGrupy.SSG_CzyZablokowana AS VSSP_SSGZablokowany, \r\n" +
"                         dbo.LOK_Lokale.LOK_CzyZablokowany AS VSSP_LOKZablokowany, dbo.LOK_Lokale.LOK_CzyCentrala AS VSSP_CzyCentrala, dbo.SSG_StanowiskaSprzedazyGrupy.SSG_Nazwa AS VSSP_SSGNazwa, \r\n" +
"                         dbo.LOK_Lokale.LOK_Nazwa AS VSSP_LOKNazwa, dbo.SSP_StanowiskaSprzedazy.SSP_Nazwa AS VSSP_SSPNazwa, dbo.LGR_LokaleGrupy.LGR_Nazwa AS VSSP_LGRNazwa, \r\n" +
"                         dbo.SSP_StanowiskaSprzedazy.SSP_Nr AS VSSP_SSPNr, dbo.SSG_StanowiskaSprzedazyGrupy.SSG_Nr AS VSSP_SSGNr, dbo.LOK_Lokale.LOK_Nr AS VSSP_LOKNr, \r\n" +
"                         dbo.SSP_StanowiskaSprzedazy.SSP_CzyDomyslneDlaOperacjiZInnychLokali AS VSSP_CzyDomyslneDlaOperacjiZInnychLokali, dbo.SSP_StanowiskaSprzedazy.SSP_Skrot AS VSSP_SSPSkrot, \r\n" +
"                         dbo.SSG_StanowiskaSprzedazyGrupy.SSG_Skrot AS VSSP_SSGSkrot, dbo.LOK_Lokale.LOK_Skrot AS VSSP_LOKSkrot,SSP_SSSID AS VSSP_SSSID\r\n" +
"FROM            dbo.SSP_StanowiskaSprzedazy INNER JOIN\r\n" +
"                         dbo.SSG_StanowiskaSprzedazyGrupy ON dbo.SSP_StanowiskaSprzedazy.SSP_SSGID = dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID INNER JOIN\r\n" +
"                         dbo.LOK_Lokale ON dbo.SSG_StanowiskaSprzedazyGrupy.SSG_LOKID = dbo.LOK_Lokale.LOK_ID INNER JOIN\r\n" +
"                         dbo.LGR_LokaleGrupy ON dbo.LOK_Lokale.LOK_LGRID = dbo.LGR_LokaleGrupy.LGR_ID\r\n" +
"\r\n";


										
											DBIndex Index = new DBIndex();
										
											// Each of these three indexes covers one parent id, so
											// rows can be filtered by LGR, LOK or SSG group
											// without scanning the view. None of them is unique,
											// since many SSP rows share a parent.
											Index = new DBIndex();
											Index._name = "IX_VSSP_LGRID";				
												Index.AddField("VSSP_LGRID",false);
											
											Result.AddIndex(Index);
										
											Index = new DBIndex();
											Index._name = "IX_VSSP_LOKID";				
												Index.AddField("VSSP_LOKID",false);
											
											Result.AddIndex(Index);
										
											Index = new DBIndex();
											Index._name = "IX_VSSP_SSGID";				
												Index.AddField("VSSP_SSGID",false);
											
											Result.AddIndex(Index);
										
											// VSSP_SSPID is the unique clustered key. If the joins
											// produced two rows for one SSP_ID, this index could
											// not be built.
											Index = new DBIndex();
											Index._name = "VSSP_IndexMain";				
													Index._is_unique =true;
													Index._is_clustered = true;
												Index.AddField("VSSP_SSPID",false);
											
											Result.AddIndex(Index);
										
						
				return Result;
		}
	}
}
