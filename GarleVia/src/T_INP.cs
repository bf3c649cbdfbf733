/*
 * Describes INP_InformacjePotwierdzenia as a DBTable of eleven non-nullable columns with a BIGINT
 * key, most of them with friendly names and Polish descriptions. Besides INP_INFID, INP_LOKID and
 * INP_OPRID, a row holds first and last times, a SMALLINT count, a last text of up to 1000
 * characters and a log text of unlimited length. Only a clustered primary key is declared, with no
 * secondary index and no foreign keys, so the three id columns are not constrained here.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_INP
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "INP_InformacjePotwierdzenia";
            DBColumn _column = new DBColumn();
            _column = new DBColumn(); _column._name = "INP_ID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;; _column._friendly_name = "Klucz";; _column._description = "Klucz w tabeli potwierdzen informacji";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "INP_INFID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;; _column._friendly_name = "Informacja";; _column._description = "Informacja, którą potwierdzono";;
            dbt.AddColumn( _column);
            // Unlike its neighbours, INP_LOKID gets no friendly name or description.
            _column = new DBColumn(); _column._name = "INP_LOKID";_column._type = DBTypes.INT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "INP_OPRID";_column._type = DBTypes.INT;_column._is_nullable = false;; _column._friendly_name = "Operator";; _column._description = "Operator potwierdzający informację";;
            dbt.AddColumn( _column);
            // Both times are SMALLDATETIME, so two confirmations within the same minute can record
            // equal first and last times.
            _column = new DBColumn(); _column._name = "INP_CzasPierwszy";_column._type = DBTypes.SMALLDATETIME;_column._is_nullable = false;; _column._friendly_name = "Pierwsze potwierdzenie";; _column._description = "Czas pierwszego potwierdzenia informacji";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "INP_CzasOstatnio";_column._type = DBTypes.SMALLDATETIME;_column._is_nullable = false;; _column._friendly_name = "Ostatnie potwierdzenie";; _column._description = "Czas ostatniego potwierdzenia informacji";;
            dbt.AddColumn( _column);
            // SMALLINT caps INP_Krotnosc at 32767, so the count kept here cannot go higher.
            _column = new DBColumn(); _column._name = "INP_Krotnosc";_column._type = DBTypes.SMALLINT;_column._is_nullable = false;; _column._friendly_name = "Krotność";; _column._description = "Ile razy potwierdzono informacje";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "INP_OdpowiedzOstatnio";_column._type = DBTypes.NVARCHAR_1000_;_column._is_nullable = false;; _column._friendly_name = "Odpowiedź";; _column._description = "Ostatnia odpowiedź";;
            dbt.AddColumn( _column);
            // NVARCHAR(MAX) lets INP_Log grow without a fixed limit, unlike the 1000-character
            // INP_OdpowiedzOstatnio; neither has a default, so both need a value on every insert.
            _column = new DBColumn(); _column._name = "INP_Log";_column._type = DBTypes.NVARCHAR_MAX_;_column._is_nullable = false;; _column._friendly_name = "Log";; _column._description = "Historia udzielanych odpowiedzi";;
            dbt.AddColumn( _column);
            // INP_CzyWyslane is the only column here with a default, ((0)).
            _column = new DBColumn(); _column._name = "INP_CzyWyslane";_column._type = DBTypes.BIT;_column._is_nullable = false;; _column._default_value = "((0))";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "INP_Timestamp";_column._type = DBTypes.TIMESTAMP;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            _index = new DBIndex(); _index._name = "PK_INP_InformacjePotwierdzenia"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "INP_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            return dbt;
        }
     }
}
