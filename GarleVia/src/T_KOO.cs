/*
 * Describes KOO_KontrahenciOperacje as a DBTable of eight non-nullable columns: a BIGINT key,
 * KOO_KONID, KOO_OPRID, KOO_STAID, a time, a 500-character text, a bit flag and a TIMESTAMP. It
 * declares an index on KOO_KONID and a clustered primary key on KOO_ID. Foreign keys cover only
 * KOO_OPRID and KOO_STAID, so KOO_KONID is indexed but not constrained against KON_Kontrahenci
 * here.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_KOO
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "KOO_KontrahenciOperacje";
            DBColumn _column = new DBColumn();
            _column = new DBColumn(); _column._name = "KOO_ID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KOO_KONID";_column._type = DBTypes.INT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KOO_OPRID";_column._type = DBTypes.INT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KOO_STAID";_column._type = DBTypes.INT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // SMALLDATETIME keeps KOO_Data only to the minute.
            _column = new DBColumn(); _column._name = "KOO_Data";_column._type = DBTypes.SMALLDATETIME;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KOO_Opis";_column._type = DBTypes.NVARCHAR_500_;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // KOO_CzyWyslane sets no _default_value, unlike the matching flags in DSZ, INP and
            // KDD, so each insert must supply it.
            _column = new DBColumn(); _column._name = "KOO_CzyWyslane";_column._type = DBTypes.BIT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KOO_Timestamp";_column._type = DBTypes.TIMESTAMP;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            _index = new DBIndex(); _index._name = "IX_KOO_KONID";
_index.AddField(1, "KOO_KONID", false, false);
            dbt.AddIndex( _index);
            _index = new DBIndex(); _index._name = "PK_KOO_KontrahenciOperacje"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "KOO_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            // No delete rule is set, so once these constraints exist, a row whose KOO_OPRID or
            // KOO_STAID has no matching OPR_ID or STA_ID is rejected, and deleting a referenced
            // row fails while KOO rows still point to it.
            _fk = new DBForeignKey(); _fk._name = "FK_KOO_KontrahenciOperacje_OPR_Operatorzy"; _fk._parent_column = "KOO_OPRID"; _fk._referenced_object = "OPR_Operatorzy"; _fk._referenced_column = "OPR_ID";
            dbt.AddForeignKey( _fk);
            _fk = new DBForeignKey(); _fk._name = "FK_KOO_KontrahenciOperacje_STA_Stanowiska"; _fk._parent_column = "KOO_STAID"; _fk._referenced_object = "STA_Stanowiska"; _fk._referenced_column = "STA_ID";
            dbt.AddForeignKey( _fk);
            return dbt;
        }
     }
}
