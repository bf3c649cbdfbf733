/*
 * Builds and returns a DBTable description of BOG_BonownikiGrupowanie, with three non-nullable
 * columns (an INT key, a 50-character name and a TIMESTAMP), a clustered primary key on BOG_ID and
 * no foreign keys.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_BOG
    {
        /// <summary>
        /// Each call constructs a new DBTable, so every caller gets its own description rather than
        /// a shared instance.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "BOG_BonownikiGrupowanie";
            DBColumn _column = new DBColumn();
            // The friendly name begins with a space (" ID") and is kept as written; BOG_ID and
            // BOG_Timestamp carry the HIDE prefix, BOG_Nazwa does not.
            _column = new DBColumn(); _column._name = "BOG_ID";_column._type = DBTypes.INT;_column._is_nullable = false;; _column._column_prefix = DBColumnPrefixes.HIDE; _column._friendly_name = " ID";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "BOG_Nazwa";_column._type = DBTypes.NVARCHAR_50_;_column._is_nullable = false;; _column._friendly_name = "Nazwa";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "BOG_Timestamp";_column._type = DBTypes.TIMESTAMP;_column._is_nullable = false;; _column._column_prefix = DBColumnPrefixes.HIDE; _column._friendly_name = "Timestamp";;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            _index = new DBIndex(); _index._name = "PK_BOG_BonownikiGrupowanie"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "BOG_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            return dbt;
        }
     }
}
