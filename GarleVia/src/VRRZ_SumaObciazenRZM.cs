/*
 * Returns a plain view, with no schema binding and no index, that totals sales line values per
 * RXR_RZMID. It reaches DSL_DokumentySprzedazyLinijki rows through the RXR_RzlXRzm link and joins
 * each line's DSR_DokumentySprzedazyRachunki row.
 */
using System;
using TortaDor;

namespace GarleVia
{
 /// <summary>
 /// widok grupuje dane o skumulowanej wartości dla kontekstu RZM
 /// </summary>
 public class VRRZ_SumaObciazenRZM
 {
  public static DBView CreateView()
   {
    DBView view;
    view = new DBView();
    view._Name = "VRRZ_SumaObciazenRZM";
    view._Text = Environment.NewLine;
    view._Text = view._Text + "CREATE VIEW [dbo].[VRRZ_SumaObciazenRZM]" + Environment.NewLine;
    view._Text = view._Text + "AS" + Environment.NewLine;
    // Each line's value is DSL_Ilosc times DSL_CenaSprzedazyBrutto. VRRZ_WartoscGastro adds only
    // lines whose DSR row has DSR_DopisanyDoRachunkuHotelowego = 1. For example, lines of 2 × 10
    // and 1 × 5, where only the second is flagged, give VRRZ_Wartosc 25 and VRRZ_WartoscGastro 5.
    view._Text = view._Text + "SELECT        dbo.RXR_RzlXRzm.RXR_RZMID AS VRRZ_RZMID, SUM(dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc * dbo.DSL_DokumentySprzedazyLinijki.DSL_CenaSprzedazyBrutto) AS VRRZ_Wartosc, " + Environment.NewLine;
    view._Text = view._Text + "                         SUM(CASE WHEN DSR_DopisanyDoRachunkuHotelowego = 1 THEN dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc * dbo.DSL_DokumentySprzedazyLinijki.DSL_CenaSprzedazyBrutto ELSE 0 END) " + Environment.NewLine;
    view._Text = view._Text + "                         AS VRRZ_WartoscGastro" + Environment.NewLine;
    view._Text = view._Text + "FROM            dbo.DSL_DokumentySprzedazyLinijki INNER JOIN" + Environment.NewLine;
    view._Text = view._Text + "                         dbo.RXR_RzlXRzm ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ID = dbo.RXR_RzlXRzm.RXR_DSLID INNER JOIN" + Environment.NewLine;
    view._Text = view._Text + "                         dbo.DSR_DokumentySprzedazyRachunki ON dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID = dbo.DSR_DokumentySprzedazyRachunki.DSR_ID" + Environment.NewLine;
    // Lines that have a DSL_DataStorna are left out of both sums. An RZMID whose lines all have
    // one produces no row.
    view._Text = view._Text + "WHERE        (dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL)" + Environment.NewLine;
    view._Text = view._Text + "GROUP BY dbo.RXR_RzlXRzm.RXR_RZMID" + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + "";
    return view;
   }

 }
}
