/*
 * Describes the BTB_BonyTypyBonow table of bon types. CreateTable fills a new DBTable with eleven
 * columns, a clustered primary key on BTB_ID and two foreign keys, then returns it. Its FRB and
 * FPL reference columns and BTB_Wartosc mirror the same-named columns in T_BON, whose BON_BTBID
 * points back at BTB_ID.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_BTB
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "BTB_BonyTypyBonow";

            DBColumn column = new DBColumn();


            // BTB_ID

            column = new DBColumn();
            column._name = "BTB_ID";
            // BTB_ID is INT, matching BON_BTBID in T_BON, which references it through
            // FK_BON_Bony_BTB_BonyTypyBonow.
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Identyfikator";
            column._description = "Identyfikator wewnętrzny typu bonu";
            table.AddColumn(column);


            // BTB_Skrot

            column = new DBColumn();
            column._name = "BTB_Skrot";
            column._type = DBTypes.NCHAR_10_;
            // Only BTB_ID, BTB_Skrot, BTB_Nazwa and BTB_Timestamp are marked non-nullable. Every
            // other column leaves _is_nullable at DBColumn's default.
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = "Symbol typu bonu";
            table.AddColumn(column);


            // BTB_Nazwa

            column = new DBColumn();
            column._name = "BTB_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = "Nazwa typu bonu";
            table.AddColumn(column);


            // BTB_FRBID

            column = new DBColumn();
            column._name = "BTB_FRBID";
            // BTB_FRBID (INT) and BTB_FPLID (TINYINT) use the same types as BON_FRBID and
            // BON_FPLID. The two foreign keys below point both tables at the same targets.
            column._type = DBTypes.INT;
            column._friendly_name = "Forma rabatowania";
            column._description = "Bon służy do możliwości użycia danej formy rabatowania";
            table.AddColumn(column);


            // BTB_FPLID

            column = new DBColumn();
            column._name = "BTB_FPLID";
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Forma płatności";
            column._description = "Bon służy do zapłaty daną formą płatności";
            table.AddColumn(column);


            // BTB_Wartosc

            column = new DBColumn();
            column._name = "BTB_Wartosc";
            column._type = DBTypes.DECIMAL_9_2_;
            column._friendly_name = "Wartość";
            column._description = "Wartość rabatu lub nominał bonu w formie płatności";
            table.AddColumn(column);


            // BTB_WaznoscMiesiecy

            column = new DBColumn();
            column._name = "BTB_WaznoscMiesiecy";
            // Validity is stored as two separate integer columns, one for months and one for days,
            // with no default and no check constraint linking them. Their descriptions count both
            // from the creation date.
            column._type = DBTypes.INT;
            column._friendly_name = "Ważny miesięcy";
            column._description = "Ile miesięcy od daty utworzenia bon jest ważny";
            table.AddColumn(column);


            // BTB_WaznoscDni

            column = new DBColumn();
            column._name = "BTB_WaznoscDni";
            column._type = DBTypes.INT;
            column._friendly_name = "Ważny dni";
            column._description = "Ile dni od daty utworzenia bon jest ważny";
            table.AddColumn(column);


            // BTB_KluczPrywatny

            column = new DBColumn();
            column._name = "BTB_KluczPrywatny";
            // BTB_KluczPrywatny is a plain NVARCHAR_50_ column with no prefix, index or
            // constraint. Its description says that successive bon numbers are based on it.
            column._type = DBTypes.NVARCHAR_50_;
            column._friendly_name = "Klucz";
            column._description = "Klucz na podstawie którego zakładane są kolejne numery bonów";
            table.AddColumn(column);


            // BTB_Opis

            column = new DBColumn();
            column._name = "BTB_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis";
            column._description = "Opis typu bonu";
            table.AddColumn(column);


            // BTB_Timestamp

            column = new DBColumn();
            column._name = "BTB_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            // This timestamp is explicitly non-nullable, as are the timestamps in T_DOL, T_DSP,
            // T_ESO and T_INF. The ones in T_BON and T_DXD leave it unset.
            column._is_nullable = false;
            column._friendly_name = "Timestamp";
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // PK_BTB_BonyTypyBonow

            index = new DBIndex();
            index._name = "PK_BTB_BonyTypyBonow";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The single primary key field is given by name, so it has to match the first column's
            // _name.
            index.AddField(1, "BTB_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();


            // FK_BTB_BonyTypyBonow_FPL_FormyPlatnosci

            foreign = new DBForeignKey();
            foreign._name = "FK_BTB_BonyTypyBonow_FPL_FormyPlatnosci";
            // Each foreign key repeats its target table and column as strings. This one ties
            // BTB_FPLID to FPL_ID, the same target that FK_BON_Bony_FPL_FormyPlatnosci uses.
            foreign._parent_column = "BTB_FPLID";
            foreign._referenced_object = "FPL_FormyPlatnosci";
            foreign._referenced_column = "FPL_ID";
            table.AddForeignKey(foreign);


            // FK_BTB_BonyTypyBonow_FRB_FormyRabatowania

            foreign = new DBForeignKey();
            foreign._name = "FK_BTB_BonyTypyBonow_FRB_FormyRabatowania";
            foreign._parent_column = "BTB_FRBID";
            foreign._referenced_object = "FRB_FormyRabatowania";
            foreign._referenced_column = "FRB_ID";
            table.AddForeignKey(foreign);


            // The table is returned with no check constraints, and the two foreign keys are the
            // last things added to it.
            return table;
        }
    }
}
