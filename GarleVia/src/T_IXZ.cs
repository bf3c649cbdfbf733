/*
 * Describes IXZ_IspXZas as a DBTable that pairs an ISP_InternetoweSystemyRezerwacjiPolaczenia row
 * with a ZAS_Zasoby row and stores an external index text for that pair. It declares a two-column
 * index on IXZ_ISPID then IXZ_ZASID, a clustered primary key on IXZ_ID, and a foreign key from
 * each of the two pair columns.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_IXZ
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "IXZ_IspXZas";
            DBColumn _column = new DBColumn();
            _column = new DBColumn(); _column._name = "IXZ_ID";_column._type = DBTypes.INT;_column._is_nullable = false;; _column._column_prefix = DBColumnPrefixes.HIDE; _column._friendly_name = "Indeks IXZ";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "IXZ_ISPID";_column._type = DBTypes.INT;_column._is_nullable = false;; _column._friendly_name = "Internetowy system rezerwacji";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "IXZ_ZASID";_column._type = DBTypes.INT;_column._is_nullable = false;; _column._friendly_name = "Zasob";;
            dbt.AddColumn( _column);
            // IXZ_IndeksZewnetrzny is NVARCHAR(50), so an external index longer than 50 characters
            // does not fit.
            _column = new DBColumn(); _column._name = "IXZ_IndeksZewnetrzny";_column._type = DBTypes.NVARCHAR_50_;_column._is_nullable = false;; _column._friendly_name = "Indeks w zewnętrznym systemie";;
            dbt.AddColumn( _column);
            // IXZ_Timestamp is the only column here that does not set _is_nullable.
            _column = new DBColumn(); _column._name = "IXZ_Timestamp";_column._type = DBTypes.TIMESTAMP;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            // IXZ_ISPID is at position 1, so the index serves lookups by ISPID alone or by ISPID
            // with ZASID, but not by ZASID alone.
            _index = new DBIndex(); _index._name = "IX_IXZ_dodatkowy";
_index.AddField(1, "IXZ_ISPID", false, false);
_index.AddField(2, "IXZ_ZASID", false, false);
            dbt.AddIndex( _index);
            _index = new DBIndex(); _index._name = "PK_IXZ_IspXZas"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "IXZ_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            // Both foreign key names carry the FK_CD_ prefix; code that drops or looks them up
            // must use the names exactly as written.
            _fk = new DBForeignKey(); _fk._name = "FK_CD_IXZ_IspXZas_ISP_InternetoweSystemyRezerwacjiPolaczenia"; _fk._parent_column = "IXZ_ISPID"; _fk._referenced_object = "ISP_InternetoweSystemyRezerwacjiPolaczenia"; _fk._referenced_column = "ISP_ID";
            dbt.AddForeignKey( _fk);
            _fk = new DBForeignKey(); _fk._name = "FK_CD_IXZ_IspXZas_ZAS_Zasoby"; _fk._parent_column = "IXZ_ZASID"; _fk._referenced_object = "ZAS_Zasoby"; _fk._referenced_column = "ZAS_ID";
            dbt.AddForeignKey( _fk);
            return dbt;
        }
     }
}
