/*
 * CreateView returns a DBView whose SQL groups DML_DokumentyMagazynoweLinijki rows by non-null
 * DML_DSLID and keeps each group's largest DML_PTMID. For example, PTMIDs 4 and 9 under one DSLID
 * yield 9.
 */
using LorroVia;
using TortaDor;
namespace GarleVia
{
public class VDSL_WidokWskazaniePartiiRozchodowanejSklep
{
public static DBView CreateView()
{
DBView dv=new DBView();
dv._Name="VDSL_WidokWskazaniePartiiRozchodowanejSklep";
dv._Text="CREATE VIEW dbo.VDSL_WidokWskazaniePartiiRozchodowanejSklep\r\nAS\r\nSELECT     DML_DSLID AS VDSL_DSLID, MAX(DML_PTMID) AS VDSL_PTMID\r\nFROM         dbo.DML_DokumentyMagazynoweLinijki\r\nWHERE     (DML_DSLID IS NOT NULL)\r\nGROUP BY DML_DSLID\r\n";
DBIndex dbi=new DBIndex();
return dv;
}
}
}
