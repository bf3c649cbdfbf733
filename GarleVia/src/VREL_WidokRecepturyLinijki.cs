/*
 * Defines a schema-bound view that joins each REL_RecepturyLinijki row to its
 * REN_RecepturyNaglowki header and its ART_Artykuly article. The INNER joins drop lines that lack
 * either parent. The view exposes the quantity per portion and per unit, each with and without the
 * ART_ProcentUbytkow loss adjustment, plus article flags. Two indexes are attached: a non-unique
 * one on REN_ARTID and a unique clustered one over four id columns.
 */
using System;

namespace GarleVia
{
	public class VREL_WidokRecepturyLinijki
	{
		public static DBView CreateView()
		{
				DBView Result = new DBView();
								Result._Name = "VREL_WidokRecepturyLinijki";
								// REL_IloscJMZ 10, REN_IloscPorcji 4 and REN_WielkoscPorcjiWJMZ
								// 0.5 give 2.5 per portion and 5 per unit. With ART_ProcentUbytkow
								// 20, both are divided by 0.8, giving 3.125 and 6.25. A loss of
								// 100 or more, or a null loss, takes the ELSE branch and divides
								// by 1, which avoids dividing by zero at exactly 100.
								// VREL_CzyPolProdukt is 1 when ART_IloscProdukowanaJednorazowo or
								// ART_IloscMinimalnaProdukcji is above zero.
								Result._Text = "\r\n" +
"\r\n" +
"CREATE VIEW [dbo].[VREL_WidokRecepturyLinijki]\r\n" +
"WITH SCHEMABINDING \r\n" +
"AS\r\n" +
"SELECT        dbo.REN_RecepturyNaglowki.REN_ID, dbo.REN_RecepturyNaglowki.REN_ARTID, dbo.REL_RecepturyLinijki.REL_ARTID, dbo.REL_RecepturyLinijki.REL_IloscJMZ, dbo.REL_RecepturyLinijki.REL_RELIDPodstawowej, \r\n" +
"                         dbo.REL_RecepturyLinijki.REL_ID, CONVERT(DECIMAL(19, 9), dbo.REL_RecepturyLinijki.REL_IloscJMZ / dbo.REN_RecepturyNaglowki.REN_IloscPorcji) AS VREL_Ilosc1Porcja, CONVERT(DECIMAL(19, 9), \r\n" +
"                         dbo.REL_RecepturyLinijki.REL_IloscJMZ / dbo.REN_RecepturyNaglowki.REN_IloscPorcji / dbo.REN_RecepturyNaglowki.REN_WielkoscPorcjiWJMZ) AS VREL_Ilosc1JMZ, dbo.ART_Artykuly.ART_CzyMaRecepture, \r\n" +
"                         dbo.ART_Artykuly.ART_CzyRozchodTylkoZWlasnegoStanu, CONVERT(DECIMAL(19, 9), \r\n" +
"                         dbo.REL_RecepturyLinijki.REL_IloscJMZ / dbo.REN_RecepturyNaglowki.REN_IloscPorcji / CASE WHEN ART_ProcentUbytkow < 100 THEN 1 - ART_ProcentUbytkow / 100 ELSE 1 END) AS VREL_Ilosc1PorcjaZeStratami, \r\n" +
"                         CONVERT(DECIMAL(19, 9), \r\n" +
"                         dbo.REL_RecepturyLinijki.REL_IloscJMZ / dbo.REN_RecepturyNaglowki.REN_IloscPorcji / dbo.REN_RecepturyNaglowki.REN_WielkoscPorcjiWJMZ / CASE WHEN ART_ProcentUbytkow < 100 THEN 1 - ART_ProcentUbytkow / 100\r\n" +
"                          ELSE 1 END) AS VREL_Ilosc1JMZZeStratami, dbo.ART_Artykuly.ART_CzyMagazynowany, dbo.REL_RecepturyLinijki.REL_Timestamp, dbo.REN_RecepturyNaglowki.REN_WielkoscPorcjiWJMZ, CONVERT(BIT, \r\n" +
"                         CASE WHEN ART_IloscProdukowanaJednorazowo > 0 OR ART_IloscMinimalnaProdukcji>0 THEN 1 ELSE 0 END) AS VREL_CzyPolProdukt\r\n" +
"FROM            dbo.REL_RecepturyLinijki INNER JOIN\r\n" +
"                         dbo.REN_RecepturyNaglowki ON dbo.REL_RecepturyLinijki.REL_RENID = dbo.REN_RecepturyNaglowki.REN_ID INNER JOIN\r\n" +
"                         dbo.ART_Artykuly ON dbo.REL_RecepturyLinijki.REL_ARTID = dbo.ART_Artykuly.ART_ID\r\n";


										
											DBIndex Index = new DBIndex();
										
											// This index is not unique, so many rows may share one
											// REN_ARTID. It lets rows be found by the header's
											// article without scanning the whole view.
											Index = new DBIndex();
											Index._name = "IX_VREL_RENARTID";				
												Index.AddField("REN_ARTID",false);
											
											Result.AddIndex(Index);
										
											Index = new DBIndex();
											// Field order sets the key order: rows are sorted by
											// REL_ARTID, then REL_ID, REN_ARTID and REN_ID. The
											// combination must be unique across the view, or the
											// index cannot be built.
											Index._name = "VREL_IndexMain";				
													Index._is_unique =true;
													Index._is_clustered = true;
												Index.AddField("REL_ARTID",false);		
												Index.AddField("REL_ID",false);		
												Index.AddField("REN_ARTID",false);		
												Index.AddField("REN_ID",false);
											
											Result.AddIndex(Index);
										
						
				return Result;
		}
	}
}
