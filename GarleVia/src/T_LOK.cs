/*
 * Builds a DBTable that describes LOK_Lokale. Unlike the other table builders, it also attaches
 * friendly names to nearly every column, descriptions to most of them and a column prefix to two.
 * Besides the clustered primary key, it declares a unique constraint on LOK_Nr, a non-unique index
 * on LOK_LGRID and a check that LOK_ID and LOK_Nr are both positive. It also adds foreign keys to
 * CEN_Cenniki and LGR_LokaleGrupy. CreateTable returns a fresh object on every call and touches no
 * database.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;
using LorroVia;

namespace GarleVia
{
    public class T_LOK
    {
        public static DBTable CreateTable()
        {

            DBTable TableLOK = new DBTable();
            TableLOK._Name = "LOK_Lokale";

            DBColumn ColumnLOK = new DBColumn();

            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_ID";
            ColumnLOK._type = DBTypes.INT;
            ColumnLOK._is_nullable = false;
            // LOK_ID is the only column given the HIDE prefix. What that prefix changes is up to
            // the code that reads DBColumnPrefixes.
            ColumnLOK._column_prefix = DBColumnPrefixes.HIDE;
            ColumnLOK._friendly_name = "Indeks";
            ColumnLOK._description = "Klucz główny tabeli lokali.";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_Nr";
            ColumnLOK._type = DBTypes.INT;
            ColumnLOK._is_nullable = false;
            ColumnLOK._friendly_name = "Numer";
            ColumnLOK._description = "Numer lokalu.";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_Skrot";
            ColumnLOK._type = DBTypes.NCHAR_10_;
            ColumnLOK._is_nullable = false;
            ColumnLOK._friendly_name = "Symbol";
            ColumnLOK._description = "Symbol nazwy lokalu.";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_Nazwa";
            ColumnLOK._type = DBTypes.NVARCHAR_50_;
            ColumnLOK._is_nullable = false;
            ColumnLOK._friendly_name = "Nazwa";
            ColumnLOK._description = "Nazwa lokalu.";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            // LOK_LGRID is a SMALLINT. For SQL Server to accept FK_LOK_Lokale_LGR_LokaleGrupy,
            // LGR_ID must have the same type.
            ColumnLOK._name = "LOK_LGRID";
            ColumnLOK._type = DBTypes.SMALLINT;
            ColumnLOK._is_nullable = false;
            ColumnLOK._friendly_name = "Grupa lokali";
            ColumnLOK._description = "Wskazanie na grupę lokali.";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_CzyZablokowany";
            ColumnLOK._type = DBTypes.BIT;
            ColumnLOK._is_nullable = false;
            ColumnLOK._default_value = "((0))";
            ColumnLOK._friendly_name = "Zablokowany";
            ColumnLOK._description = " Czy lokal jest zablokowany.";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_Opis";
            ColumnLOK._type = DBTypes.NVARCHAR_1000_;
            ColumnLOK._friendly_name = "Opis";
            ColumnLOK._description = "Opis lokalu.";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_CzyCentrala";
            ColumnLOK._type = DBTypes.BIT;
            ColumnLOK._is_nullable = false;
            ColumnLOK._default_value = "((0))";
            ColumnLOK._friendly_name = "Centrala";
            ColumnLOK._description = "Flaga określająca czy dany lokal jest centralą";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            // LOK_CENIDPlanowanie leaves _is_nullable unset. So do LOK_Opis, LOK_Serwer,
            // LOK_Uzytkownik, LOK_Haslo, LOK_BazaDanych and LOK_MaksymalnyProcentZwrotow, so their
            // nullability all follows the DBColumn default.
            ColumnLOK._name = "LOK_CENIDPlanowanie";
            ColumnLOK._type = DBTypes.INT;
            ColumnLOK._friendly_name = "Cennik dla potrzeb planowania";
            ColumnLOK._description = "Tutaj podajemy cennik jaki domyślnie wyświetla się podczas uruchomiania nowego planowania imprezy";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_CzyGospodarkaMagazynowaWCentrali";
            ColumnLOK._type = DBTypes.BIT;
            ColumnLOK._is_nullable = false;
            ColumnLOK._default_value = "((0))";
            ColumnLOK._friendly_name = "Czy gospodarka centralna";
            ColumnLOK._description = " Czy gospodarka magazynowa prowadzona w centrali";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            // LOK_Serwer, LOK_Uzytkownik, LOK_Haslo and LOK_BazaDanych are NVARCHAR_50_ columns
            // that carry friendly names but no description.
            ColumnLOK._name = "LOK_Serwer";
            ColumnLOK._type = DBTypes.NVARCHAR_50_;
            ColumnLOK._friendly_name = "Serwer SQL w lokalu";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_Uzytkownik";
            ColumnLOK._type = DBTypes.NVARCHAR_50_;
            ColumnLOK._friendly_name = "Użytkownik serwera SQL";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_Haslo";
            ColumnLOK._type = DBTypes.NVARCHAR_50_;
            // LOK_Haslo is the only column given the PASSWORD prefix. How its value is shown or
            // handled is decided by the code that reads DBColumnPrefixes.
            ColumnLOK._column_prefix = DBColumnPrefixes.PASSWORD;
            ColumnLOK._friendly_name = "Hasło do serwera SQL";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_BazaDanych";
            ColumnLOK._type = DBTypes.NVARCHAR_50_;
            ColumnLOK._friendly_name = "Baza danych w lokalu";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_MaksymalnyProcentZwrotow";
            ColumnLOK._type = DBTypes.DECIMAL_9_4_;
            // If DECIMAL_9_4_ maps to decimal(9,4), the column holds up to five digits before the
            // point and four after, for example 12345.6789. A row inserted without a value gets 0.
            ColumnLOK._default_value = "((0))";
            ColumnLOK._friendly_name = "Maksymalny procent zwrotów";
            TableLOK.AddColumn(ColumnLOK);
            ColumnLOK = new DBColumn();
            ColumnLOK._name = "LOK_Timestamp";
            ColumnLOK._type = DBTypes.TIMESTAMP;
            ColumnLOK._is_nullable = false;
            TableLOK.AddColumn(ColumnLOK);

            DBIndex IndexLOK = new DBIndex();

            // IX_LOK_LGRID is not unique, so many rows may share one LOK_LGRID. The index speeds
            // lookups and joins on that column.
            IndexLOK = new DBIndex();
            IndexLOK._name = "IX_LOK_LGRID";
            IndexLOK.AddField(1, "LOK_LGRID", false, false);
            TableLOK.AddIndex(IndexLOK);
            IndexLOK = new DBIndex();
            // This unique constraint on LOK_Nr rejects a second row with LOK_Nr 7 even when its
            // LOK_ID differs. LOK_Nr therefore identifies a row alongside the primary key.
            IndexLOK._name = "IX_LOK_Lokale_LOK_Nr";
            IndexLOK._is_unique = true;
            IndexLOK._is_constraint = true;
            IndexLOK.AddField(1, "LOK_Nr", false, false);
            TableLOK.AddIndex(IndexLOK);
            IndexLOK = new DBIndex();
            IndexLOK._name = "PK_LOK_Lokale";
            IndexLOK._is_unique = true;
            IndexLOK._is_primary_key = true;
            IndexLOK._is_clustered = true;
            IndexLOK._is_constraint = true;
            IndexLOK.AddField(1, "LOK_ID", false, false);
            TableLOK.AddIndex(IndexLOK);

            DBCheckConstraint CheckLOK = new DBCheckConstraint();

            CheckLOK = new DBCheckConstraint();
            CheckLOK._name = "CK_LOK_IDiNRwiekszeOdZera";
            // Both conditions must hold. LOK_ID 3 with LOK_Nr 0 fails, as does LOK_ID 0 with
            // LOK_Nr 5, while LOK_ID 3 with LOK_Nr 5 passes.
            CheckLOK._text = "([LOK_ID]>(0) AND [LOK_Nr]>(0))";
            TableLOK.AddCheckConstraint(CheckLOK);

            DBForeignKey ForeignKeyLOK = new DBForeignKey();

            // This key ties LOK_CENIDPlanowanie to CEN_ID. If the column ends up nullable, SQL
            // Server does not check rows holding NULL there against CEN_Cenniki.
            ForeignKeyLOK = new DBForeignKey();
            ForeignKeyLOK._name = "FK_LOK_Lokale_CEN_Cenniki";
            ForeignKeyLOK._parent_column = "LOK_CENIDPlanowanie";
            ForeignKeyLOK._referenced_object = "CEN_Cenniki";
            ForeignKeyLOK._referenced_column = "CEN_ID";
            TableLOK.AddForeignKey(ForeignKeyLOK);
            // SQL Server creates these keys only once both referenced tables, CEN_Cenniki and
            // LGR_LokaleGrupy, exist, so they must be created before this table's keys are
            // applied.
            ForeignKeyLOK = new DBForeignKey();
            ForeignKeyLOK._name = "FK_LOK_Lokale_LGR_LokaleGrupy";
            ForeignKeyLOK._parent_column = "LOK_LGRID";
            ForeignKeyLOK._referenced_object = "LGR_LokaleGrupy";
            ForeignKeyLOK._referenced_column = "LGR_ID";
            TableLOK.AddForeignKey(ForeignKeyLOK);

            return TableLOK;
        }
    }
}
