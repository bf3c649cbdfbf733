/*
 * Supplies the definition of view VDSL_PowiazanieDSLIZASID, which links sales document lines
 * (DSL_ID) to resources in ZAS_Zasoby through reservation lines. Rodzaj tells which route found
 * the link: 1 the reservation line itself, 2 a check-in, 3 guest catering, 4 an additional
 * service, 5 a phone call. All reads use NOLOCK. UNION removes duplicate rows, but since Rodzaj
 * differs between routes, duplicates can only merge within one route.
 */
namespace GarleVia
{
  public class VDSL_PowiazanieDSLIZASID
  {
    public static DBView CreateView()
    {
      DBView l_View = new DBView();
      l_View._Name = "VDSL_PowiazanieDSLIZASID";
      // In route 5 the check-in join is optional, and the reservation line is matched either
      // through the check-in or through ROT_RZLID, so a call with no check-in still reaches its
      // resource.
      l_View._Text = "\r\n" 
+ "CREATE VIEW [dbo].[VDSL_PowiazanieDSLIZASID]\r\n"
+ "AS\r\n"
+ "SELECT DSL_ID,ZAS_Nazwa,ZAS_ID,1 AS Rodzaj\r\n" 
+ "FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK) \r\n" 
+ "JOIN RZL_RezerwacjeLinijki WITH (NOLOCK) ON DSL_ID=RZL_DSLID\r\n" 
+ "JOIN ZAS_Zasoby WITH (NOLOCK) ON RZL_ZASID=ZAS_ID\r\n"
+ "UNION\r\n" 
+ "SELECT RZM_DSLID AS DSL_ID,ZAS_Nazwa,ZAS_ID,2 AS Rodzaj\r\n" 
+ "FROM RZM_RezerwacjeMeldunki WITH (NOLOCK)\r\n" 
+ "JOIN RZL_RezerwacjeLinijki WITH (NOLOCK) ON RZM_RZLID=RZL_ID AND RZM_DSLID IS NOT NULL\r\n" 
+ "JOIN ZAS_Zasoby WITH (NOLOCK) ON RZL_ZASID=ZAS_ID\r\n"
+ "UNION\r\n" 
+ "SELECT RGZ_DSLID AS DSL_ID,ZAS_Nazwa,ZAS_ID,3 AS Rodzaj\r\n" 
+ "FROM RGZ_RezerwacjeGoscieZywienie WITH (NOLOCK)\r\n" 
+ "JOIN RZM_RezerwacjeMeldunki WITH (NOLOCK) ON RGZ_RZMID=RZM_ID AND RGZ_DSLID IS NOT NULL\r\n" 
+ "JOIN RZL_RezerwacjeLinijki WITH (NOLOCK) ON RZM_RZLID=RZL_ID \r\n" 
+ "JOIN ZAS_Zasoby WITH (NOLOCK) ON RZL_ZASID=ZAS_ID\r\n"
+ "UNION\r\n" 
+ "SELECT RUD_DSLID AS DSL_ID,ZAS_Nazwa,ZAS_ID,4 AS Rodzaj\r\n" 
+ "FROM RUD_RezerwacjeUslugiDodatkowe rrud WITH (NOLOCK)\r\n" 
+ "JOIN RZM_RezerwacjeMeldunki WITH (NOLOCK) ON RUD_RZMID=RZM_ID AND RUD_DSLID IS NOT NULL\r\n" 
+ "JOIN RZL_RezerwacjeLinijki WITH (NOLOCK) ON RZM_RZLID=RZL_ID \r\n" 
+ "JOIN ZAS_Zasoby WITH (NOLOCK) ON RZL_ZASID=ZAS_ID\r\n"
+ "UNION\r\n" 
+ "SELECT ROT_DSLID AS DSL_ID,ZAS_Nazwa,ZAS_ID,5 AS Rodzaj\r\n" 
+ "FROM ROT_RozmowyTelefoniczne  WITH (NOLOCK)\r\n" 
+ "LEFT OUTER JOIN RZM_RezerwacjeMeldunki WITH (NOLOCK) ON ROT_RZMID=RZM_ID  AND ROT_DSLID IS NOT NULL\r\n" 
+ "JOIN RZL_RezerwacjeLinijki WITH (NOLOCK) ON RZM_RZLID=RZL_ID OR ROT_RZLID=RZL_ID \r\n"
+ "JOIN ZAS_Zasoby WITH (NOLOCK) ON RZL_ZASID=ZAS_ID\r\n"
+ "\r\n" 
+ "\r\n" 
+ "    \r\n" 
+ "\r\n";

      // No index is added; the view is returned with its text only.
      DBIndex l_Index = new DBIndex();
      return l_View;
    }
  }
}
