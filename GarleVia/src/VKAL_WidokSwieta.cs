/*
 * Defines a schema-bound view of the KAL_Data values whose KAL_CzySwieto is 1, with a unique
 * clustered index on VKAL_Data.
 */
using System;

namespace GarleVia
{
	public class VKAL_WidokSwieta
	{
		public static DBView CreateView()
		{
				DBView Result = new DBView();
								Result._Name = "VKAL_WidokSwieta";
								Result._Text = "\r\n" +
"CREATE VIEW [dbo].[VKAL_WidokSwieta]\r\n" +
"WITH SCHEMABINDING\r\n" +
"AS\r\n" +
"SELECT     KAL_Data AS VKAL_Data\r\n" +
"FROM         dbo.KAL_Kalendarz\r\n" +
"WHERE     (KAL_CzySwieto = 1)\r\n" +
"\r\n";


										
											DBIndex Index = new DBIndex();
										
											// The unique index cannot be built if two calendar
											// rows with KAL_CzySwieto = 1 share a date.
											Index = new DBIndex();
											Index._name = "VKAL_IndexMain";				
													Index._is_unique =true;
													Index._is_clustered = true;
												Index.AddField("VKAL_Data",false);
											
											Result.AddIndex(Index);
										
						
				return Result;
		}
	}
}
