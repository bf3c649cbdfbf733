/*
 * Describes DSZ_DokumentySprzedazyZamowienia as a DBTable. It has a BIGINT key, seven
 * SMALLDATETIME columns from DSZ_Zamowiono through DSZ_Wydano, a bit flag defaulting to 0 and a
 * TIMESTAMP, with a clustered primary key and no foreign keys.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_DSZ
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "DSZ_DokumentySprzedazyZamowienia";
            DBColumn _column = new DBColumn();
            _column = new DBColumn(); _column._name = "DSZ_ID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // None of the seven time columns sets _is_nullable, unlike DSZ_ID, DSZ_CzyWyslane and
            // DSZ_Timestamp, and no check constraint compares one time with another.
            _column = new DBColumn(); _column._name = "DSZ_Zamowiono";_column._type = DBTypes.SMALLDATETIME;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSZ_RozpoczetoProdukcje";_column._type = DBTypes.SMALLDATETIME;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSZ_ZakonczonoProdukcje";_column._type = DBTypes.SMALLDATETIME;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSZ_PrzygotowanoWstepnie";_column._type = DBTypes.SMALLDATETIME;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSZ_OdebranoZadanieWykonczenia";_column._type = DBTypes.SMALLDATETIME;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSZ_PrzygotowanoOstatecznie";_column._type = DBTypes.SMALLDATETIME;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSZ_Wydano";_column._type = DBTypes.SMALLDATETIME;;
            dbt.AddColumn( _column);
            // The default ((0)) lets an insert omit DSZ_CzyWyslane even though the column sets
            // _is_nullable to false.
            _column = new DBColumn(); _column._name = "DSZ_CzyWyslane";_column._type = DBTypes.BIT;_column._is_nullable = false;; _column._default_value = "((0))";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSZ_Timestamp";_column._type = DBTypes.TIMESTAMP;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            // The primary key is named PK_DSZ_DokumentySprzedazyStany, which does not repeat the
            // table name, so code that finds the constraint by name needs this exact string.
            _index = new DBIndex(); _index._name = "PK_DSZ_DokumentySprzedazyStany"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "DSZ_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            return dbt;
        }
     }
}
