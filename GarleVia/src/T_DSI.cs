/*
 * Describes DSI_DokumentySprzedazyIloscLudzi as a DBTable with fourteen columns, six indexes and
 * four foreign keys. A row holds a date with ids pointing to ZGZ_ZywienieGrupyZywieniowe,
 * ZDI_ZywienieDiety and POS_Posilki rows, a DECIMAL count of people and portion size, and two
 * BIGINT columns aimed at DSL_DokumentySprzedazyLinijki. Each foreign-key column has its own
 * single-column index, while DSI_DSLIDZaplaty has neither an index nor a constraint.
 * DSI_CzyWyslane and DSI_Wariant get server defaults of 0 and 1.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_DSI
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "DSI_DokumentySprzedazyIloscLudzi";
            DBColumn _column = new DBColumn();
            _column = new DBColumn(); _column._name = "DSI_ID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_Data";_column._type = DBTypes.SMALLDATETIME;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_ZGZID";_column._type = DBTypes.INT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // DSI_ZDIID is SMALLINT (up to 32767) and DSI_POSID is TINYINT (up to 255); their
            // types must match ZDI_ID and POS_ID for the foreign keys below to be created.
            _column = new DBColumn(); _column._name = "DSI_ZDIID";_column._type = DBTypes.SMALLINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_POSID";_column._type = DBTypes.TINYINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // The people count keeps three decimals, e.g. 12.5 is stored as 12.500, while
            // DSI_WielkoscPorcji keeps four, e.g. 0.3333.
            _column = new DBColumn(); _column._name = "DSI_IloscLudzi";_column._type = DBTypes.DECIMAL_9_3_;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_WielkoscPorcji";_column._type = DBTypes.DECIMAL_9_4_;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // DSI_DSLID, DSI_Opis, DSI_DSLIDZaplaty and DSI_Timestamp leave _is_nullable unset,
            // unlike the other columns.
            _column = new DBColumn(); _column._name = "DSI_DSLID";_column._type = DBTypes.BIGINT;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_CzasOstatniejOperacji";_column._type = DBTypes.SMALLDATETIME;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_Opis";_column._type = DBTypes.NVARCHAR_200_;
            dbt.AddColumn( _column);
            // ((0)) and ((1)) use the doubly parenthesised form that SQL Server itself reports for
            // default expressions.
            _column = new DBColumn(); _column._name = "DSI_CzyWyslane";_column._type = DBTypes.BIT;_column._is_nullable = false;; _column._default_value = "((0))";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_Wariant";_column._type = DBTypes.TINYINT;_column._is_nullable = false;; _column._default_value = "((1))";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_DSLIDZaplaty";_column._type = DBTypes.BIGINT;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DSI_Timestamp";_column._type = DBTypes.TIMESTAMP;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            _index = new DBIndex(); _index._name = "IX_DSI_Data";
_index.AddField(1, "DSI_Data", false, false);
            dbt.AddIndex( _index);
            // This index and the primary key set a fill factor of 75, leaving about a quarter of
            // each leaf page free; the other four indexes set none.
            _index = new DBIndex(); _index._name = "IX_DSI_DSLID"; _index._index_fill_factor = 75;;
_index.AddField(1, "DSI_DSLID", false, false);
            dbt.AddIndex( _index);
            _index = new DBIndex(); _index._name = "IX_DSI_POSID";
_index.AddField(1, "DSI_POSID", false, false);
            dbt.AddIndex( _index);
            _index = new DBIndex(); _index._name = "IX_DSI_ZDIID";
_index.AddField(1, "DSI_ZDIID", false, false);
            dbt.AddIndex( _index);
            // The name IX_DSIZGZID has no underscore after DSI, unlike the other index names, so
            // any lookup by name must use this exact spelling.
            _index = new DBIndex(); _index._name = "IX_DSIZGZID";
_index.AddField(1, "DSI_ZGZID", false, false);
            dbt.AddIndex( _index);
            _index = new DBIndex(); _index._name = "PK_DSI_DokumentySprzedazyIloscLudzi"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;_index._index_fill_factor = 75;;
_index.AddField(1, "DSI_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            // Only DSI_DSLID is constrained to DSL_ID; DSI_DSLIDZaplaty holds the same kind of
            // BIGINT but gets no foreign key here.
            _fk = new DBForeignKey(); _fk._name = "FK_DSI_DokumentySprzedazyIloscLudzi_DSL_DokumentySprzedazyLinijki"; _fk._parent_column = "DSI_DSLID"; _fk._referenced_object = "DSL_DokumentySprzedazyLinijki"; _fk._referenced_column = "DSL_ID";
            dbt.AddForeignKey( _fk);
            _fk = new DBForeignKey(); _fk._name = "FK_DSI_DokumentySprzedazyIloscLudzi_POS_Posilki"; _fk._parent_column = "DSI_POSID"; _fk._referenced_object = "POS_Posilki"; _fk._referenced_column = "POS_ID";
            dbt.AddForeignKey( _fk);
            _fk = new DBForeignKey(); _fk._name = "FK_DSI_DokumentySprzedazyIloscLudzi_ZDI_ZywienieDiety"; _fk._parent_column = "DSI_ZDIID"; _fk._referenced_object = "ZDI_ZywienieDiety"; _fk._referenced_column = "ZDI_ID";
            dbt.AddForeignKey( _fk);
            _fk = new DBForeignKey(); _fk._name = "FK_DSI_DokumentySprzedazyIloscLudzi_ZGZ_ZywienieGrupyZywieniowe"; _fk._parent_column = "DSI_ZGZID"; _fk._referenced_object = "ZGZ_ZywienieGrupyZywieniowe"; _fk._referenced_column = "ZGZ_ID";
            dbt.AddForeignKey( _fk);
            return dbt;
        }
     }
}
