/*
 * Builds a DBTable object that describes the ZAB_Zabiegi table and returns it, running no SQL.
 * CreateTable adds thirteen columns, all but the timestamp with a friendly name, then two unique
 * indexes and four foreign keys. Three columns link to ART_Artykuly and one to KAT_Kategorie, so
 * those tables must exist before the constraints can be created. A second unique index on ZAB_ID
 * plus ZAB_CzyNiewiazacy sits beside the primary key.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GarleVia
{
    public class T_ZAB
    {
        public static DBTable CreateTable()
        {
            DBTable loc_table = new DBTable();

            // Table header
            loc_table._Name = "ZAB_Zabiegi";
            DBColumn loc_column = new DBColumn();

            // Columns
            loc_column = new DBColumn();
            // INT key column with the HIDE prefix. It must be NOT NULL because the clustered
            // primary key and the unique index both start with it.
            loc_column._name = "ZAB_ID";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_column._column_prefix = DBColumnPrefixes.HIDE;
            loc_column._friendly_name = "ID" ;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "ZAB_Skrot";
            // NCHAR(10) is fixed length, so shorter values are padded with trailing spaces to ten
            // characters.
            loc_column._type = DBTypes.NCHAR_10_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Skrót";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "ZAB_Nazwa";
            loc_column._type = DBTypes.NVARCHAR_100_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Nazwa" ;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "ZAB_Opis";
            loc_column._type = DBTypes.NVARCHAR_1000_;
            loc_column._friendly_name = "Opis" ;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Optional link to ART_Artykuly through the first foreign key below. No nullability is
            // set, so the DBColumn default applies.
            loc_column._name = "ZAB_ARTID";
            loc_column._type = DBTypes.INT;
            loc_column._friendly_name = "Artykuł powiązany ze sprzedażą" ;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // This column and the next carry the HIDE prefix, and each has its own foreign key to
            // ART_Artykuly. Any value set in the three article columns must therefore be an
            // existing ART_ID.
            loc_column._name = "ZAB_ARTIDTylkoZasob";
            loc_column._type = DBTypes.INT;
            loc_column._column_prefix = DBColumnPrefixes.HIDE;
            loc_column._friendly_name = "Artykuł bonowany przy sprzedaży samego sprzętu" ;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "ZAB_ARTIDTylkoObsluga";
            loc_column._type = DBTypes.INT;
            loc_column._column_prefix = DBColumnPrefixes.HIDE;
            loc_column._friendly_name = "Artykuł bonowany przy sprzedaży samej obsługi" ;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "ZAB_KATID";
            loc_column._type = DBTypes.INT;
            loc_column._friendly_name = "Kategoria artykułów do zabiegu";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required flag with default 0. It is also the second key column of
            // IX_ZAB_KontrolaWylacznosci below.
            loc_column._name = "ZAB_CzyNiewiazacy";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czy obsługa niewiążąca?" ;
            loc_column._description = " Informacja o tym czy jeden pracownik może wykonywać inny zabieg w tym samym czasie";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // SMALLINT minutes with default 0 and an upper limit of 32767. No check constraint
            // limits the range here, so any SMALLINT value is accepted.
            loc_column._name = "ZAB_CzasTrwaniaMinut";
            loc_column._type = DBTypes.SMALLINT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czas trwania zabiegu (minut)" ;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required flag with default 0. This and the following flag both store false when an
            // insert omits them.
            loc_column._name = "ZAB_CzyRozliczanyWgMinut";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czy rozliczanie minutowe?";
            loc_column._description = "Rozliczanie artykułu wg czasu trwania. W cenniku, dla artykułu przypisanego do zabiegu, należy przypisać cenę dla różnych zawartości.";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "ZAB_CzyZablokowany";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czy zablokowany ?";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "ZAB_Timestamp";
            loc_column._type = DBTypes.TIMESTAMP;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);
            
            DBIndex loc_index = new DBIndex();

            // Indexes
            loc_index = new DBIndex();
            // ZAB_ID is already unique through the primary key, so every pair of ID and flag is
            // unique too, and this index never rejects a row the primary key accepts. A unique
            // index on both columns is what SQL Server needs before another table can declare a
            // foreign key on the pair.
            loc_index._name = "IX_ZAB_KontrolaWylacznosci";
            loc_index._is_unique = true;
            // Positions 1 and 2 set the key order: entries sort by ZAB_ID first, then by the flag.
            loc_index.AddField(1, "ZAB_ID", false, false);
            loc_index.AddField(2, "ZAB_CzyNiewiazacy", false, false);
            loc_table.AddIndex(loc_index);

            loc_index = new DBIndex();
            // Unique, clustered primary key constraint, so rows are stored in ZAB_ID order.
            loc_index._name = "PK_ZAB_Zabiegi";
            loc_index._is_unique = true;
            loc_index._is_primary_key = true;
            loc_index._is_clustered = true;
            loc_index._is_constraint = true;
            loc_index.AddField(1, "ZAB_ID", false, false);
            loc_table.AddIndex(loc_index);

            // Check constraint
            DBCheckConstraint loc_constraint = new DBCheckConstraint();

            // Foreign keys
            DBForeignKey loc_foreign_key = new DBForeignKey();
            loc_foreign_key = new DBForeignKey();
            // The three article columns each get a constraint to ART_Artykuly.ART_ID. Their names
            // differ by no suffix, 1 and 2, which keeps them distinct.
            loc_foreign_key._name = "FK_ZAB_Zabiegi_ART_Artykuly";
            loc_foreign_key._parent_column = "ZAB_ARTID";
            loc_foreign_key._referenced_object = "ART_Artykuly";
            loc_foreign_key._referenced_column = "ART_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_ZAB_Zabiegi_ART_Artykuly1";
            loc_foreign_key._parent_column = "ZAB_ARTIDTylkoZasob";
            loc_foreign_key._referenced_object = "ART_Artykuly";
            loc_foreign_key._referenced_column = "ART_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_ZAB_Zabiegi_ART_Artykuly2";
            loc_foreign_key._parent_column = "ZAB_ARTIDTylkoObsluga";
            loc_foreign_key._referenced_object = "ART_Artykuly";
            loc_foreign_key._referenced_column = "ART_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            // Optional link to KAT_Kategorie. Its type must match KAT_ID for the constraint to be
            // created.
            loc_foreign_key._name = "FK_ZAB_Zabiegi_KAT_Kategorie";
            loc_foreign_key._parent_column = "ZAB_KATID";
            loc_foreign_key._referenced_object = "KAT_Kategorie";
            loc_foreign_key._referenced_column = "KAT_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            return loc_table;
        }
    }
}
