/*
 * Defines view VDWN_RozliczoneDokumenty. For each DWN header it counts the documents of Rodzaj 3
 * that either point to it through DWN_DWNIDPozyczki or share its own DWN_DWNIDPozyczki. AND binds
 * tighter than OR, so both alternatives require Rodzaj 3. ISNULL maps missing links to -1 and -2,
 * so two null links never match. Because of the inner join, headers with no such document do not
 * appear.
 */
namespace GarleVia
{
  public class VDWN_RozliczoneDokumenty
  {
    public static DBView CreateView()
    {
      DBView l_View = new DBView();
      l_View._Name = "VDWN_RozliczoneDokumenty";
      l_View._Text = "\r\n" 
+ "CREATE VIEW [dbo].[VDWN_RozliczoneDokumenty]\r\n" 
+ "AS\r\n" 
+ "SELECT        Glowne.DWN_ID AS ID, COUNT_BIG(*) AS Ilosc\r\n" 
+ "FROM            dbo.DWN_DokumentyWypozyczeniaNaglowki AS Glowne INNER JOIN\r\n" 
+ "                         dbo.DWN_DokumentyWypozyczeniaNaglowki AS Podrzedne ON Glowne.DWN_ID = Podrzedne.DWN_DWNIDPozyczki AND Podrzedne.DWN_Rodzaj = 3 OR ISNULL(Glowne.DWN_DWNIDPozyczki, - 1) \r\n"
+ "                         = ISNULL(Podrzedne.DWN_DWNIDPozyczki, - 2) AND Podrzedne.DWN_Rodzaj = 3\r\n" 
+ "GROUP BY Glowne.DWN_ID\r\n"
+ "\r\n";
      DBIndex l_Index = new DBIndex();
      return l_View;
    }
  }
}
