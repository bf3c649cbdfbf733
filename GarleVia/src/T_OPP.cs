
/*
 * Builds the DBTable description for OPP_OperatorzyPunkty. It has eight NOT NULL columns, a
 * clustered primary key on the BIGINT OPP_ID, and two foreign keys: OPP_OPRID to
 * OPR_Operatorzy.OPR_ID and OPP_SSGID to SSG_StanowiskaSprzedazyGrupy.SSG_ID. No column here sets
 * a friendly name, description or DBColumnPrefixes value, and the primary key is the only index.
 */
namespace GarleVia
{
	public class T_OPP
{
public static DBTable CreateTable()
{
DBTable t = new DBTable();
t._Name = "OPP_OperatorzyPunkty";
#region Columns
DBColumn oPP_ID = new DBColumn();
oPP_ID = new DBColumn();
oPP_ID._name = "OPP_ID";
oPP_ID._type = DBTypes.BIGINT;
oPP_ID._is_nullable = false;

t.AddColumn(oPP_ID);

DBColumn oPP_OPRID = new DBColumn();
oPP_OPRID = new DBColumn();
oPP_OPRID._name = "OPP_OPRID";
oPP_OPRID._type = DBTypes.INT;
oPP_OPRID._is_nullable = false;

t.AddColumn(oPP_OPRID);

DBColumn oPP_SSGID = new DBColumn();
oPP_SSGID = new DBColumn();
oPP_SSGID._name = "OPP_SSGID";
oPP_SSGID._type = DBTypes.SMALLINT;
oPP_SSGID._is_nullable = false;

t.AddColumn(oPP_SSGID);

// Month and year are kept in two integer columns instead of one date. A TINYINT holds 0 to 255,
// and the SMALLINT used for OPP_Rok holds up to 32767.
DBColumn oPP_Miesiac = new DBColumn();
oPP_Miesiac = new DBColumn();
oPP_Miesiac._name = "OPP_Miesiac";
oPP_Miesiac._type = DBTypes.TINYINT;
oPP_Miesiac._is_nullable = false;

t.AddColumn(oPP_Miesiac);

DBColumn oPP_Rok = new DBColumn();
oPP_Rok = new DBColumn();
oPP_Rok._name = "OPP_Rok";
oPP_Rok._type = DBTypes.SMALLINT;
oPP_Rok._is_nullable = false;

t.AddColumn(oPP_Rok);

DBColumn oPP_WartoscPunktow = new DBColumn();
oPP_WartoscPunktow = new DBColumn();
oPP_WartoscPunktow._name = "OPP_WartoscPunktow";
// DECIMAL with precision 9 and scale 3 keeps three digits after the point, so the largest value is
// 999999.999. A value such as 12.3456 is rounded to scale 3 and stored as 12.346.
oPP_WartoscPunktow._type = DBTypes.DECIMAL_9_3_;
oPP_WartoscPunktow._is_nullable = false;

t.AddColumn(oPP_WartoscPunktow);

DBColumn oPP_CzyWyslane = new DBColumn();
oPP_CzyWyslane = new DBColumn();
oPP_CzyWyslane._name = "OPP_CzyWyslane";
oPP_CzyWyslane._type = DBTypes.BIT;
oPP_CzyWyslane._is_nullable = false;
// The default ((0)) uses the doubled-parenthesis form of a SQL Server default expression. An
// insert that leaves OPP_CzyWyslane out stores 0 instead of failing the NOT NULL rule.
oPP_CzyWyslane._default_value = "((0))";

t.AddColumn(oPP_CzyWyslane);

DBColumn oPP_Timestamp = new DBColumn();
oPP_Timestamp = new DBColumn();
oPP_Timestamp._name = "OPP_Timestamp";
oPP_Timestamp._type = DBTypes.TIMESTAMP;
oPP_Timestamp._is_nullable = false;

t.AddColumn(oPP_Timestamp);
#endregion
#region Indices
DBIndex oPP_OperatorzyPunkty = new DBIndex();
oPP_OperatorzyPunkty = new DBIndex();
oPP_OperatorzyPunkty._name = "PK_OPP_OperatorzyPunkty";
oPP_OperatorzyPunkty._is_unique = true;
oPP_OperatorzyPunkty._is_primary_key = true;
oPP_OperatorzyPunkty._is_clustered = true;
oPP_OperatorzyPunkty._is_constraint = true;
oPP_OperatorzyPunkty.AddField(1, "OPP_ID", false, false);

t.AddIndex(oPP_OperatorzyPunkty);

#endregion
#region CheckConstraint
new DBCheckConstraint();
#endregion
#region ForeignKey
// Both keys point at columns of tables that this method does not build, so OPR_Operatorzy and
// SSG_StanowiskaSprzedazyGrupy must exist before the keys are created. The SMALLINT type of
// OPP_SSGID has to match that of SSG_ID.
DBForeignKey fK_OPP_OperatorzyPunkty_OPR_Operatorzy = new DBForeignKey();
fK_OPP_OperatorzyPunkty_OPR_Operatorzy = new DBForeignKey();
fK_OPP_OperatorzyPunkty_OPR_Operatorzy._name = "FK_OPP_OperatorzyPunkty_OPR_Operatorzy";
fK_OPP_OperatorzyPunkty_OPR_Operatorzy._parent_column = "OPP_OPRID";
fK_OPP_OperatorzyPunkty_OPR_Operatorzy._referenced_object = "OPR_Operatorzy";
fK_OPP_OperatorzyPunkty_OPR_Operatorzy._referenced_column = "OPR_ID";

t.AddForeignKey(fK_OPP_OperatorzyPunkty_OPR_Operatorzy);

DBForeignKey fK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy = new DBForeignKey();
fK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy = new DBForeignKey();
fK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy._name = "FK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy";
fK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy._parent_column = "OPP_SSGID";
fK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
fK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy._referenced_column = "SSG_ID";

t.AddForeignKey(fK_OPP_OperatorzyPunkty_SSG_StanowiskaSprzedazyGrupy);

#endregion
return t; }
}
}
