/*
 * Describes DMC_DokumentyMagazynoweCenyUstalone as a DBTable of eight non-nullable columns: a
 * BIGINT key, DMC_DMNID, DMC_ARTID, a DECIMAL quantity, a DECIMAL price, a time, a TIMESTAMP and a
 * bit flag. It adds two indexes before the clustered primary key and no foreign keys, so DMC_DMNID
 * and DMC_ARTID are not checked against other tables here.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_DMC
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "DMC_DokumentyMagazynoweCenyUstalone";
            DBColumn _column = new DBColumn();
            _column = new DBColumn(); _column._name = "DMC_ID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DMC_DMNID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DMC_ARTID";_column._type = DBTypes.INT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // DECIMAL(9,3) allows six digits before the point and three after, e.g. 123456.789,
            // while the DECIMAL(19,2) price allows seventeen before and two after.
            _column = new DBColumn(); _column._name = "DMC_Zawartosc";_column._type = DBTypes.DECIMAL_9_3_;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DMC_CenaUstalona";_column._type = DBTypes.DECIMAL_19_2_;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DMC_DataOperacji";_column._type = DBTypes.SMALLDATETIME;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DMC_Timestamp";_column._type = DBTypes.TIMESTAMP;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DMC_CzyWyslane";_column._type = DBTypes.BIT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            // The composite key puts DMC_ARTID at position 1 and DMC_Zawartosc at 2, so it serves
            // searches by article alone or by article and quantity, but not by quantity alone.
            _index = new DBIndex(); _index._name = "IX_DMC_ARTID_zawartosc";
_index.AddField(1, "DMC_ARTID", false, false);
_index.AddField(2, "DMC_Zawartosc", false, false);
            dbt.AddIndex( _index);
            // This index alone sets a fill factor of 80, leaving about a fifth of each leaf page
            // free for rows added later.
            _index = new DBIndex(); _index._name = "IX_DMC_DMNID"; _index._index_fill_factor = 80;;
_index.AddField(1, "DMC_DMNID", false, false);
            dbt.AddIndex( _index);
            _index = new DBIndex(); _index._name = "PK_DMC_DokumentyMagazynoweCenyUstalone"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "DMC_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            return dbt;
        }
     }
}
