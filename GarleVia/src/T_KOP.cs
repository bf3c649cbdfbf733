/*
 * Describes KOP_KontrahenciPunkty as a DBTable holding a points balance. Per its descriptions, a
 * row ties a KON_Kontrahenci row to an SSG_StanowiskaSprzedazyGrupy row, so that each group of
 * sales stations keeps its own balance. CreateTable declares the columns, one index for each link
 * column, a clustered primary key on KOP_ID and a foreign key for each link.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_KOP
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "KOP_KontrahenciPunkty";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            _DBColumn._name = "KOP_ID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "KOP_KONID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Kontrahent";  _DBColumn._description = "Kontrahent do którego przypisano saldo."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // KOP_SSGID is SMALLINT, so SSG_ID must have the same type for the foreign key below
            // to be created.
            _DBColumn._name = "KOP_SSGID"; _DBColumn._type = DBTypes.SMALLINT;  _DBColumn._friendly_name = "Grupa stanowisk sprzedaży";  _DBColumn._description = "Każda grupa stanowisk sprzedaży prowadzi własne konto"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // DECIMAL_19_3_ keeps three digits after the point, so SQL Server stores a balance of
            // 12.3456 points as 12.346.
            _DBColumn._name = "KOP_Saldo"; _DBColumn._type = DBTypes.DECIMAL_19_3_;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Saldo";  _DBColumn._description = "Saldo zebranych punktów"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // The getdate() default fills in the server time only when a row is inserted without
            // this value. A later update to KOP_Saldo leaves KOP_OstatniaZmiana unchanged unless
            // the update sets it, and SMALLDATETIME keeps only minutes.
            _DBColumn._name = "KOP_OstatniaZmiana"; _DBColumn._type = DBTypes.SMALLDATETIME;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "(getdate())";  _DBColumn._friendly_name = "Data ostatniej zmiany";  _DBColumn._description = "Data ostatniej zmiany salda"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // KOP_CzyWysylac defaults to 1, so a new row is marked, per its friendly name, to be
            // sent in local-network synchronisation until it is set to 0.
            _DBColumn._name = "KOP_CzyWysylac"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((1))"; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = "Czy wysyłać w synchronizacji w sieci lokali"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "KOP_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "IX_KOP_KONID";
                // IX_KOP_KONID and IX_KOP_SSGID are separate single-column indexes, and no unique
                // flag is set on either one.
                _DBIndex.AddField(1, "KOP_KONID", false, false);
                _Result.AddIndex(_DBIndex);
            _DBIndex = new DBIndex();
            _DBIndex._name = "IX_KOP_SSGID";
                _DBIndex.AddField(1, "KOP_SSGID", false, false);
                _Result.AddIndex(_DBIndex);
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_KOP_KontrahenciPunkty";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "KOP_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_KOP_KontrahenciPunkty_KON_Kontrahenci";
            // Both link columns get a foreign key: KOP_KONID to KON_ID and KOP_SSGID to SSG_ID.
            _DBForeignKey._parent_column = "KOP_KONID"; _DBForeignKey._referenced_object = "KON_Kontrahenci"; _DBForeignKey._referenced_column = "KON_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_KOP_KontrahenciPunkty_SSG_StanowiskaSprzedazyGrupy";
            _DBForeignKey._parent_column = "KOP_SSGID"; _DBForeignKey._referenced_object = "SSG_StanowiskaSprzedazyGrupy"; _DBForeignKey._referenced_column = "SSG_ID"; _Result.AddForeignKey(_DBForeignKey);
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
