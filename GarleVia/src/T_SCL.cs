/*
 * Builds a DBTable object that describes the SCL_SchematyDekretacjiLinijki table and returns it;
 * creating the object runs no SQL. CreateTable adds columns, then indexes, then foreign keys. Each
 * time it puts a new instance into one reused local variable before filling it, so each added
 * object is separate. Several columns also carry a friendly name and a description in Polish,
 * stored on the column object beside type and nullability. Six segment columns sit next to six
 * SCZID columns, and each SCZID column gets its own foreign key to the same table.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GarleVia
{
    public class T_SCL
    {
        /// <summary>
        /// Returns a new descriptor per call. The order of AddColumn calls is the only column order
        /// this method expresses.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable loc_table = new DBTable();

            // Table header
            loc_table._Name = "SCL_SchematyDekretacjiLinijki";
            DBColumn loc_column = new DBColumn();

            // Columns
            loc_column = new DBColumn();
            // INT key, so positive IDs stop at 2,147,483,647. It is NOT NULL, which the clustered
            // primary key below requires. The HIDE prefix, friendly name and description are extra
            // settings on the same column object.
            loc_column._name = "SCL_ID";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_column._column_prefix = DBColumnPrefixes.HIDE;
            loc_column._friendly_name = " Indeks";
            loc_column._description = "Klucz główny w tabeli";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required link to SCN_SchematyDekretacjiNaglowki through the last foreign key below.
            // IX_SCL_SCN indexes it, so the lines of one header can be found without scanning the
            // table.
            loc_column._name = "SCL_SCNID";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Rodzaj dokumentu";
            loc_column._description = "Rodzaj dokumentu związany z daną linijka księgowania";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // TINYINT holds 0 to 255. FPL_FormyPlatnosci.FPL_ID must have the same type, or the
            // foreign key below cannot be created. No nullability is set here, so the DBColumn
            // default applies.
            loc_column._name = "SCL_FPLID";
            loc_column._type = DBTypes.TINYINT;
            loc_column._friendly_name = "Forma płatności";
            loc_column._description = "Forma płatności przypisana do tego rodzaju ksiegowania";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Also TINYINT and required. Its type must match TWK_TypyWartosciKsiegowych.TWK_ID,
            // which the foreign key further down references.
            loc_column._name = "SCL_TWKID";
            loc_column._type = DBTypes.TINYINT;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Typ wartości księgowej";
            loc_column._description = "Typ wartości ksiegowej ";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // This flag and the next three are NOT NULL with a server default of 0, so an insert
            // that leaves them out stores false rather than failing.
            loc_column._name = "SCL_CzyZnakMinus";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czy znak minus";
            loc_column._description = "Informacja czy dekret ma być zawsze wysyłany ze znakiem -";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_CzyStronaWn";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czy stona Wn";
            loc_column._description = " Gdy nie wypełnimy tego pola oznacza to ,że chcemy księgowac po stronie Ma";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_CzyWartoscBezwzglednia";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czy wartość bezwzględna ? ";
            loc_column._description = "Oznacza to ,że zawsze będziemy mieli obliczobna wartość bezwględną z danej operacji";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_CzyRozrachunek";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_column._friendly_name = "Czy rozrachunek ?";
            loc_column._description = " Oznacza to ,że zawsze będziemy wysyłali informacje ,że ta linijka dekretu to linijka rozrachunku z kontrahentem";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_KsiegowanieRownolegleSymfonia";
            // NOT NULL TINYINT with no default, so every insert must give a value from 0 to 255.
            // The description mentions a particular value, but no check constraint here limits
            // which values are stored.
            loc_column._type = DBTypes.TINYINT;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Czy księgowanie równoległe symfonia ?";
            loc_column._description = " Dla systemu FK typu Symfonia wpisujemy tu 33 jeżeli chcemy uyskac księgowanie równoległe.";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // The six segment columns are VARCHAR, not NVARCHAR, so they hold non-Unicode text of
            // up to 50 characters. All six are NOT NULL without a default, so inserts must fill
            // each one.
            loc_column._name = "SCL_Segment1";
            loc_column._type = DBTypes.VARCHAR_50_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Segment konta 1";
            loc_column._description = "Opis kolejnego segmentu konta księgowego wartość lub znak specjalny";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_Segment2";
            loc_column._type = DBTypes.VARCHAR_50_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Segment konta 2";
            loc_column._description = "Opis kolejnego segmentu konta księgowego wartość lub znak specjalny";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_Segment3";
            loc_column._type = DBTypes.VARCHAR_50_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Segment konta 3";
            loc_column._description = "Opis kolejnego segmentu konta księgowego wartość lub znak specjalny";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_Segment4";
            loc_column._type = DBTypes.VARCHAR_50_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Segment konta 4";
            loc_column._description = "Opis kolejnego segmentu konta księgowego wartość lub znak specjalny";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_Segment5";
            loc_column._type = DBTypes.VARCHAR_50_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Segment konta 5";
            loc_column._description = "Opis kolejnego segmentu konta księgowego wartość lub znak specjalny";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_Segment6";
            loc_column._type = DBTypes.VARCHAR_50_;
            loc_column._is_nullable = false;
            loc_column._friendly_name = "Segment konta 6";
            loc_column._description = "Opis kolejnego segmentu konta księgowego wartość lub znak specjalny";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // SCZID1 to SCZID6 share the numbering 1 to 6 with the segment columns. Each is a
            // TINYINT with its own foreign key to SCZ_SchematyDekretacjiZaleznosci, and none of
            // them gets an index here.
            loc_column._name = "SCL_SCZID1";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_SCZID2";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_SCZID3";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_SCZID4";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_SCZID5";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_SCZID6";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // DECIMAL(9,4) allows five digits before the point and four after, so the largest
            // value is 99999.9999. The default of 100 applies only when an insert omits the
            // column.
            loc_column._name = "SCL_ProcentWartosci";
            loc_column._type = DBTypes.DECIMAL_9_4_;
            loc_column._default_value = "((100))";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_Kategoria";
            loc_column._type = DBTypes.NVARCHAR_100_;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_Opis";
            loc_column._type = DBTypes.NVARCHAR_250_;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SCL_NrDF";
            loc_column._type = DBTypes.TINYINT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // SMALLINT runs from -32768 to 32767 with default 0. Rows inserted without a value all
            // share 0, so sorting on this column alone does not give a unique order.
            loc_column._name = "SCL_Kolejnosc";
            loc_column._type = DBTypes.SMALLINT;
            loc_column._is_nullable = false;
            loc_column._default_value = "((0))";
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Rowversion column. The server sets it on every insert and update, so a changed value
            // shows that the row was modified after it was read.
            loc_column._name = "SCL_Timestamp";
            loc_column._type = DBTypes.TIMESTAMP;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);
            
            DBIndex loc_index = new DBIndex();

            // Indexes
            loc_index = new DBIndex();
            loc_index._name = "IX_SCL_SCN";
            // Position 1 makes SCL_SCNID the only key column of this index. The next two indexes
            // do the same for the payment form and value type links.
            loc_index.AddField(1, "SCL_SCNID", false, false);
            loc_table.AddIndex(loc_index);

            loc_index = new DBIndex();
            loc_index._name = "IX_SCLFPLID";
            loc_index.AddField(1, "SCL_FPLID", false, false);
            loc_table.AddIndex(loc_index);

            loc_index = new DBIndex();
            loc_index._name = "IX_SCLTWKID";
            loc_index.AddField(1, "SCL_TWKID", false, false);
            loc_table.AddIndex(loc_index);

            loc_index = new DBIndex();
            // Unique, clustered primary key constraint, so rows are stored in SCL_ID order and
            // each ID must be unique and non-null.
            loc_index._name = "PK_SCD_SchematyDekretacji";
            loc_index._is_unique = true;
            loc_index._is_primary_key = true;
            loc_index._is_clustered = true;
            loc_index._is_constraint = true;
            loc_index.AddField(1, "SCL_ID", false, false);
            loc_table.AddIndex(loc_index);

            // Check constraint
            DBCheckConstraint loc_constraint = new DBCheckConstraint();

            // Foreign keys
            DBForeignKey loc_foreign_key = new DBForeignKey();
            loc_foreign_key = new DBForeignKey();
            // The target table must exist with FPL_ID as a primary or unique key of matching type
            // before this constraint can be created, so that table has to be built first.
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_FPL_FormyPlatnosci";
            loc_foreign_key._parent_column = "SCL_FPLID";
            loc_foreign_key._referenced_object = "FPL_FormyPlatnosci";
            loc_foreign_key._referenced_column = "FPL_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_SCZ_SchematyDekretacjiZaleznosci";
            // All six SCZ constraints reference the same SCZ_ID column from different parent
            // columns. Each needs a distinct name, and these names differ only in the trailing
            // digit.
            loc_foreign_key._parent_column = "SCL_SCZID1";
            loc_foreign_key._referenced_object = "SCZ_SchematyDekretacjiZaleznosci";
            loc_foreign_key._referenced_column = "SCZ_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_SCZ_SchematyDekretacjiZaleznosci1";
            loc_foreign_key._parent_column = "SCL_SCZID2";
            loc_foreign_key._referenced_object = "SCZ_SchematyDekretacjiZaleznosci";
            loc_foreign_key._referenced_column = "SCZ_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_SCZ_SchematyDekretacjiZaleznosci2";
            loc_foreign_key._parent_column = "SCL_SCZID3";
            loc_foreign_key._referenced_object = "SCZ_SchematyDekretacjiZaleznosci";
            loc_foreign_key._referenced_column = "SCZ_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_SCZ_SchematyDekretacjiZaleznosci3";
            loc_foreign_key._parent_column = "SCL_SCZID4";
            loc_foreign_key._referenced_object = "SCZ_SchematyDekretacjiZaleznosci";
            loc_foreign_key._referenced_column = "SCZ_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_SCZ_SchematyDekretacjiZaleznosci4";
            loc_foreign_key._parent_column = "SCL_SCZID5";
            loc_foreign_key._referenced_object = "SCZ_SchematyDekretacjiZaleznosci";
            loc_foreign_key._referenced_column = "SCZ_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_SCZ_SchematyDekretacjiZaleznosci5";
            loc_foreign_key._parent_column = "SCL_SCZID6";
            loc_foreign_key._referenced_object = "SCZ_SchematyDekretacjiZaleznosci";
            loc_foreign_key._referenced_column = "SCZ_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCD_SchematyDekretacji_TWK_TypyWartosciKsiegowych";
            loc_foreign_key._parent_column = "SCL_TWKID";
            loc_foreign_key._referenced_object = "TWK_TypyWartosciKsiegowych";
            loc_foreign_key._referenced_column = "TWK_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SCL_SchematyDekretacjiLinijki_SCN_SchematyDekretacjiNaglowki";
            // Together with the NOT NULL SCL_SCNID, this constraint means every line must belong
            // to an existing header row.
            loc_foreign_key._parent_column = "SCL_SCNID";
            loc_foreign_key._referenced_object = "SCN_SchematyDekretacjiNaglowki";
            loc_foreign_key._referenced_column = "SCN_ID";
            loc_table.AddForeignKey(loc_foreign_key);
            
            return loc_table;
        }
    }
}
