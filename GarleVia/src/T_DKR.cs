/*
 * Builds the DBTable description of DKR_DokumentyKasowoBankoweRodzaje with a hidden TINYINT key
 * and a required name, then a clustered primary key on DKR_ID, and returns it.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  /// <summary>
  /// Describes DKR_DokumentyKasowoBankoweRodzaje, the dictionary of cash and bank document types.
  /// </summary>
  public class T_DKR
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "DKR_DokumentyKasowoBankoweRodzaje";
            DBColumn _column = new DBColumn();
            // TINYINT key limits the dictionary to 256 types; referencing columns must match the
            // type.
            _column = new DBColumn(); _column._name = "DKR_ID";_column._type = DBTypes.TINYINT;_column._is_nullable = false;; _column._column_prefix = DBColumnPrefixes.HIDE; _column._friendly_name = " Identyfikator rodzaju dokumentu kasowo bankowego";;
            dbt.AddColumn( _column);
            // The name is required and limited to 50 characters, and no unique index stops two
            // types from sharing one name.
            _column = new DBColumn(); _column._name = "DKR_Nazwa";_column._type = DBTypes.NVARCHAR_50_;_column._is_nullable = false;; _column._friendly_name = "Rodzaj dokumentu kasowo bankowego";;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            _index = new DBIndex(); _index._name = "PK_DKR_DokumentyKasowoBankoweRodzaje"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "DKR_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            // No check or foreign key is added, so any TINYINT value, 0 included, is a valid key.
            return dbt;
        }
     }
}
