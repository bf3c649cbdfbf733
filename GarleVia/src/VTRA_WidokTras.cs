/*
 * CreateView returns a DBView for VTRA_WidokTras. The view is a schema-bound inner join of
 * TRA_Trasy and TRX_TrasyPowiazania on TRA_ID, and three indexes are attached to it.
 */
using LorroVia;
using TortaDor;
namespace GarleVia
{
public class VTRA_WidokTras
{
public static DBView CreateView()
{
DBView dv=new DBView();
dv._Name="VTRA_WidokTras";
dv._Text="CREATE VIEW dbo.VTRA_WidokTras\r\nWITH SCHEMABINDING \r\nAS\r\nSELECT     dbo.TRX_TrasyPowiazania.TRX_LOKID, dbo.TRX_TrasyPowiazania.TRX_KONID, dbo.TRA_Trasy.TRA_ID, dbo.TRA_Trasy.TRA_Nazwa, dbo.TRA_Trasy.TRA_Nr, \r\n                      dbo.TRX_TrasyPowiazania.TRX_Kolejnosc\r\nFROM         dbo.TRA_Trasy INNER JOIN\r\n                      dbo.TRX_TrasyPowiazania ON dbo.TRA_Trasy.TRA_ID = dbo.TRX_TrasyPowiazania.TRX_TRAID\r\n";
DBIndex dbi=new DBIndex();
dbi=new DBIndex();
dbi._name="IX_VTRA_INDEXMAIN";
// SQL Server only accepts the other two indexes on a view once a unique clustered index exists,
// and that index needs the WITH SCHEMABINDING in the view text. The joined rows must never repeat
// a (TRX_LOKID, TRX_KONID, TRA_ID) triple.
dbi._is_unique=true;
dbi._is_clustered=true;
dbi.AddField("TRX_LOKID",false);
dbi.AddField("TRX_KONID",false);
dbi.AddField("TRA_ID",false);
dv.AddIndex(dbi);
dbi=new DBIndex();
dbi._name="IX_VTRA_KONIDLOKID";
dbi.AddField("TRX_LOKID",false);
dbi.AddField("TRX_KONID",false);
dv.AddIndex(dbi);
dbi=new DBIndex();
dbi._name="IX_VTRA_TRAID";
dbi.AddField("TRA_ID",false);
dv.AddIndex(dbi);
return dv;
}
}
}
