/*
 * Describes the lookup table DLS_DokumentySprzedazyLinijkiStanyZamowienia, which has a TINYINT
 * key, a 10-character symbol and a 50-character text, each with a friendly name and a Polish
 * description. It has a clustered primary key and no foreign keys.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_DLS
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "DLS_DokumentySprzedazyLinijkiStanyZamowienia";
            DBColumn _column = new DBColumn();
            // As TINYINT, DLS_ID holds 0 to 255, so the unique key limits the table to at most 256
            // rows.
            _column = new DBColumn(); _column._name = "DLS_ID";_column._type = DBTypes.TINYINT;_column._is_nullable = false;; _column._column_prefix = DBColumnPrefixes.HIDE; _column._friendly_name = "Indeks";; _column._description = "Identyfikator w tabeli określającej stany realizacji zamówienia.";;
            dbt.AddColumn( _column);
            // NCHAR(10) is fixed length, so a shorter symbol such as "ABC" is stored padded with
            // spaces to 10 characters; the description strings here begin with a space, kept as
            // written.
            _column = new DBColumn(); _column._name = "DLS_Skrot";_column._type = DBTypes.NCHAR_10_;_column._is_nullable = false;; _column._friendly_name = "Symbol";; _column._description = " Symbol stanu zamówienia.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "DLS_StanZamowienia";_column._type = DBTypes.NVARCHAR_50_;_column._is_nullable = false;; _column._friendly_name = "Stan zamówienia";; _column._description = " Opis stanu zamówienia, wykorzystywany w linijkach dokumentów sprzedaży.";;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            _index = new DBIndex(); _index._name = "PK_DLS_DokumentySprzedazyLinijkiStanyZamowienia"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "DLS_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            return dbt;
        }
     }
}
