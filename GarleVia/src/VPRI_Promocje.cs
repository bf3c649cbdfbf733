/*
 * Builds the DBView for VPRI_Promocje, which turns each PRI_PromocjeIlosciowe row into readable
 * text in the column Obiekt. The text is the quantity (default 1), " x ", then the article name
 * or, if that is null, the category name, plus an optional bracketed suffix. The suffix is
 * CTL_Skrot when PRI_CTLID is set; otherwise it is PRI_Zawartosc, left out when that is null, 1 or
 * 0. STR rounds to a whole number, so a quantity of 2.5 shows as "3". The view has no index.
 */
namespace GarleVia
{
    public class VPRI_Promocje
    {
        public static DBView CreateView()
        {
            DBView view = new DBView();
            view._Name = "VPRI_Promocje";
            view._Text = @"

CREATE VIEW [dbo].[VPRI_Promocje]
AS
SELECT        
dbo.PRI_PromocjeIlosciowe.PRI_ID, 
dbo.PRI_PromocjeIlosciowe.PRI_PRNID,
ltrim(rtrim(str(isnull(PRI_Ilosc, 1)))) + ' x ' + isnull(ART_Nazwa, KAT_Nazwa) 
+ case when PRI_CTLID is null then case when isnull(PRI_Zawartosc,1) = 1 or  PRI_Zawartosc = 0 then '' else '[' + ltrim(rtrim(PRI_Zawartosc)) + ']' end else '[' + ltrim(rtrim(CTL_Skrot)) + ']' end
as Obiekt
FROM            dbo.PRI_PromocjeIlosciowe LEFT OUTER JOIN
                         dbo.ART_Artykuly ON dbo.PRI_PromocjeIlosciowe.PRI_ARTID = dbo.ART_Artykuly.ART_ID LEFT OUTER JOIN
                         dbo.KAT_Kategorie ON dbo.PRI_PromocjeIlosciowe.PRI_KATID = dbo.KAT_Kategorie.KAT_ID LEFT OUTER  JOIN
                         dbo.PRT_PromocjeTypy ON dbo.PRI_PromocjeIlosciowe.PRI_PRTID = dbo.PRT_PromocjeTypy.PRT_ID 
						 left outer join CTL_CennikiTypyLinijek on PRI_CTLID = CTL_ID


";
            return view;
        }
    }
}
