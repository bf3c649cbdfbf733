/*
 * Describes the BON_Bony table. CreateTable builds a DBTable and adds fifteen columns in
 * declaration order, then one clustered primary key on BON_ID and six foreign keys, and returns
 * the table. Every index and key names its columns by plain string, so the names in those blocks
 * have to stay in step with the _name values set above. Each call constructs new objects, so
 * callers get independent table descriptions.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_BON
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "BON_Bony";

            DBColumn column = new DBColumn();


            // BON_ID

            column = new DBColumn();
            column._name = "BON_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Identyfikator";
            column._description = "Wewnętrzny identyfikator bonu";
            table.AddColumn(column);


            // BON_Kod

            column = new DBColumn();
            column._name = "BON_Kod";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Kod";
            column._description = "Numer lub kod bonu identyfikujacy go zewnętrznie";
            table.AddColumn(column);


            // BON_BTBID

            column = new DBColumn();
            column._name = "BON_BTBID";
            column._type = DBTypes.INT;
            // BON_BTBID is non-nullable, so every row must carry a type. It is the parent column
            // of the first foreign key below, which targets BTB_BonyTypyBonow.BTB_ID; T_BTB also
            // declares that column as INT.
            column._is_nullable = false;
            column._friendly_name = "Typ";
            column._description = "Typ bonu";
            table.AddColumn(column);


            // BON_KONID

            column = new DBColumn();
            column._name = "BON_KONID";
            // From this column onward, no column sets _is_nullable, so each takes whatever
            // DBColumn uses by default. The three columns above are explicitly required.
            column._type = DBTypes.INT;
            column._friendly_name = "Właściciel";
            column._description = "Kontrahent będący właścicielem bonu";
            table.AddColumn(column);


            // BON_FRBID

            column = new DBColumn();
            column._name = "BON_FRBID";
            column._type = DBTypes.INT;
            column._friendly_name = "Rabat";
            column._description = "Bon służy do możliwości użycia danej formy rabatowania";
            table.AddColumn(column);


            // BON_FPLID

            column = new DBColumn();
            column._name = "BON_FPLID";
            // BON_FPLID is TINYINT while the other reference columns here are INT. It has the same
            // type as BTB_FPLID in T_BTB, and both point at FPL_FormyPlatnosci.FPL_ID.
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Forma płatności";
            column._description = "Bon służy do zapłaty daną formą płatności";
            table.AddColumn(column);


            // BON_Wartosc

            column = new DBColumn();
            column._name = "BON_Wartosc";
            // BON_Wartosc uses the same DBTypes value, DECIMAL_9_2_, as BTB_Wartosc in T_BTB, so
            // the amount columns of a type and of a single bon stay alike.
            column._type = DBTypes.DECIMAL_9_2_;
            column._friendly_name = "Wartość";
            column._description = "Wartość rabatu lub nominał bonu w formie płatności";
            table.AddColumn(column);


            // BON_DataWaznosci

            column = new DBColumn();
            column._name = "BON_DataWaznosci";
            column._type = DBTypes.SMALLDATETIME;
            column._friendly_name = "Data ważności";
            column._description = "Kiedy kupon wygasa";
            table.AddColumn(column);


            // BON_Opis

            column = new DBColumn();
            column._name = "BON_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis";
            column._description = "Opis bonu";
            table.AddColumn(column);


            // BON_CzasStworzenia

            column = new DBColumn();
            column._name = "BON_CzasStworzenia";
            column._type = DBTypes.SMALLDATETIME;
            // The three creation columns and the usage time all carry READ_ONLY, while BON_DSRID
            // below carries HIDE. The prefix is the only setting that sets these apart from the
            // editable columns.
            column._column_prefix = DBColumnPrefixes.READ_ONLY;
            column._friendly_name = "Stworzony czas";
            column._description = "Data i czas stworzenia bonu";
            table.AddColumn(column);


            // BON_OPRID

            column = new DBColumn();
            column._name = "BON_OPRID";
            column._type = DBTypes.INT;
            column._column_prefix = DBColumnPrefixes.READ_ONLY;
            column._friendly_name = "Stworzony operator";
            column._description = "Operator, który stworzył bon";
            table.AddColumn(column);


            // BON_STAID

            column = new DBColumn();
            column._name = "BON_STAID";
            column._type = DBTypes.INT;
            column._column_prefix = DBColumnPrefixes.READ_ONLY;
            column._friendly_name = "Stworzony stanowisko";
            column._description = "Stanowisko, na którym bon został stworzony";
            table.AddColumn(column);


            // BON_CzasWykorzystania

            column = new DBColumn();
            column._name = "BON_CzasWykorzystania";
            column._type = DBTypes.SMALLDATETIME;
            column._column_prefix = DBColumnPrefixes.READ_ONLY;
            column._friendly_name = "Wykorzystany czas";
            column._description = "Data i czas wykorzystania bonu";
            table.AddColumn(column);


            // BON_DSRID

            column = new DBColumn();
            column._name = "BON_DSRID";
            // BON_DSRID is BIGINT and, unlike BON_OPRID and BON_STAID, gets no foreign key below.
            // In this description it is therefore tied to no other table.
            column._type = DBTypes.BIGINT;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Wykorzystany";
            column._description = "Bon został wykorzystany w rachunku o identyfikatorze";
            table.AddColumn(column);


            // BON_Timestamp

            column = new DBColumn();
            column._name = "BON_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._friendly_name = "Timestamp";
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // PK_BON_Bony

            index = new DBIndex();
            index._name = "PK_BON_Bony";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The primary key lists BON_ID as its single field, and no other index is declared for
            // this table.
            index.AddField(1, "BON_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();


            // FK_BON_Bony_BTB_BonyTypyBonow

            foreign = new DBForeignKey();
            foreign._name = "FK_BON_Bony_BTB_BonyTypyBonow";
            // _parent_column names a column of this table, and _referenced_object and
            // _referenced_column name the target. All three are plain strings, so a renamed column
            // must also be renamed here.
            foreign._parent_column = "BON_BTBID";
            foreign._referenced_object = "BTB_BonyTypyBonow";
            foreign._referenced_column = "BTB_ID";
            table.AddForeignKey(foreign);


            // FK_BON_Bony_FPL_FormyPlatnosci

            foreign = new DBForeignKey();
            foreign._name = "FK_BON_Bony_FPL_FormyPlatnosci";
            foreign._parent_column = "BON_FPLID";
            foreign._referenced_object = "FPL_FormyPlatnosci";
            foreign._referenced_column = "FPL_ID";
            table.AddForeignKey(foreign);


            // FK_BON_Bony_FRB_FormyRabatowania

            foreign = new DBForeignKey();
            foreign._name = "FK_BON_Bony_FRB_FormyRabatowania";
            foreign._parent_column = "BON_FRBID";
            foreign._referenced_object = "FRB_FormyRabatowania";
            foreign._referenced_column = "FRB_ID";
            table.AddForeignKey(foreign);


            // FK_BON_Bony_KON_Kontrahenci

            foreign = new DBForeignKey();
            foreign._name = "FK_BON_Bony_KON_Kontrahenci";
            // The owner reference targets KON_Kontrahenci.KON_ID. Like the other keys, it is
            // declared by names only.
            foreign._parent_column = "BON_KONID";
            foreign._referenced_object = "KON_Kontrahenci";
            foreign._referenced_column = "KON_ID";
            table.AddForeignKey(foreign);


            // FK_BON_Bony_OPR_Operatorzy

            foreign = new DBForeignKey();
            foreign._name = "FK_BON_Bony_OPR_Operatorzy";
            // BON_OPRID and BON_STAID, which record the creating operator and stanowisko, are
            // marked READ_ONLY above but still get ordinary foreign keys here.
            foreign._parent_column = "BON_OPRID";
            foreign._referenced_object = "OPR_Operatorzy";
            foreign._referenced_column = "OPR_ID";
            table.AddForeignKey(foreign);


            // FK_BON_Bony_STA_Stanowiska

            foreign = new DBForeignKey();
            foreign._name = "FK_BON_Bony_STA_Stanowiska";
            foreign._parent_column = "BON_STAID";
            foreign._referenced_object = "STA_Stanowiska";
            foreign._referenced_column = "STA_ID";
            table.AddForeignKey(foreign);


            // The returned table holds its columns, one index and six foreign keys in the order
            // they were added. No check constraints are registered.
            return table;
        }
    }
}
