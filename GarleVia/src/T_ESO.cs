/*
 * Describes the ESO_EwidencjaStratOperacje table. CreateTable adds fourteen columns, a clustered
 * primary key on ESO_ID and seven foreign keys, then returns the DBTable. No column has a
 * description, and only ESO_ARTID has a friendly name. The explicitly non-nullable columns are the
 * key, ESO_STAID, the operation time, quantity, price, the timestamp and the two flags; the rest
 * leave nullability at DBColumn's default.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_ESO
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "ESO_EwidencjaStratOperacje";

            DBColumn column = new DBColumn();


            // ESO_ID

            column = new DBColumn();
            column._name = "ESO_ID";
            // ESO_ID is BIGINT, while every reference column here is INT or SMALLINT.
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);


            // ESO_ESRID

            column = new DBColumn();
            column._name = "ESO_ESRID";
            // ESO_ESRID, ESO_ARTID and ESO_KATID each refer to another table but leave
            // _is_nullable unset. Among the keyed columns, ESO_STAID is the one explicitly
            // required.
            column._type = DBTypes.INT;
            table.AddColumn(column);


            // ESO_ARTID

            column = new DBColumn();
            column._name = "ESO_ARTID";
            column._type = DBTypes.INT;
            column._friendly_name = "Artykul";
            table.AddColumn(column);


            // ESO_STAID

            column = new DBColumn();
            column._name = "ESO_STAID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);


            // ESO_KATID

            column = new DBColumn();
            column._name = "ESO_KATID";
            column._type = DBTypes.INT;
            table.AddColumn(column);


            // ESO_ESTID

            column = new DBColumn();
            column._name = "ESO_ESTID";
            column._type = DBTypes.INT;
            // ESO_ESTID defaults to 0 through ((0)) while also being the parent column of the EST
            // foreign key below. An insert that omits it therefore stores 0, which that key then
            // checks against EST_ID.
            column._default_value = "((0))";
            table.AddColumn(column);


            // ESO_MAGID

            column = new DBColumn();
            column._name = "ESO_MAGID";
            column._type = DBTypes.INT;
            table.AddColumn(column);


            // ESO_SSGID

            column = new DBColumn();
            column._name = "ESO_SSGID";
            // ESO_SSGID is SMALLINT, the one reference column in this table not typed INT.
            column._type = DBTypes.SMALLINT;
            table.AddColumn(column);


            // ESO_CzasOperacji

            column = new DBColumn();
            column._name = "ESO_CzasOperacji";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);


            // ESO_Ilosc

            column = new DBColumn();
            column._name = "ESO_Ilosc";
            // Quantity and price use different decimal types, DECIMAL_9_3_ and DECIMAL_9_2_. Only
            // ESO_Cena gets a default of ((0)), so an omitted price stores 0, while the
            // non-nullable quantity has to be supplied on every insert.
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            table.AddColumn(column);


            // ESO_Cena

            column = new DBColumn();
            column._name = "ESO_Cena";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);


            // ESO_Timestamp

            column = new DBColumn();
            column._name = "ESO_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);


            // ESO_CzyWyslane

            column = new DBColumn();
            column._name = "ESO_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // Both bit flags, ESO_CzyWyslane and ESO_CzyOproznienieKosza, are non-nullable with a
            // ((0)) default, so inserts can leave them out and they start at 0.
            column._default_value = "((0))";
            table.AddColumn(column);


            // ESO_CzyOproznienieKosza

            column = new DBColumn();
            column._name = "ESO_CzyOproznienieKosza";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // PK_ESO_EwidencjaStratOperacje

            index = new DBIndex();
            index._name = "PK_ESO_EwidencjaStratOperacje";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ESO_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();


            // FK_ESO_EwidencjaStratOperacje_ART_Artykuly

            foreign = new DBForeignKey();
            foreign._name = "FK_ESO_EwidencjaStratOperacje_ART_Artykuly";
            // The seven foreign keys are added in alphabetical order of their target tables, one
            // per reference column, and each names its parent column by string.
            foreign._parent_column = "ESO_ARTID";
            foreign._referenced_object = "ART_Artykuly";
            foreign._referenced_column = "ART_ID";
            table.AddForeignKey(foreign);


            // FK_ESO_EwidencjaStratOperacje_ESR_EwidencjaStratRodzaje

            foreign = new DBForeignKey();
            foreign._name = "FK_ESO_EwidencjaStratOperacje_ESR_EwidencjaStratRodzaje";
            foreign._parent_column = "ESO_ESRID";
            foreign._referenced_object = "ESR_EwidencjaStratRodzaje";
            foreign._referenced_column = "ESR_ID";
            table.AddForeignKey(foreign);


            // FK_ESO_EwidencjaStratOperacje_EST_EwidencjaStratTypyStrat

            foreign = new DBForeignKey();
            foreign._name = "FK_ESO_EwidencjaStratOperacje_EST_EwidencjaStratTypyStrat";
            foreign._parent_column = "ESO_ESTID";
            foreign._referenced_object = "EST_EwidencjaStratTypyStrat";
            foreign._referenced_column = "EST_ID";
            table.AddForeignKey(foreign);


            // FK_ESO_EwidencjaStratOperacje_KAT_Kategorie

            foreign = new DBForeignKey();
            foreign._name = "FK_ESO_EwidencjaStratOperacje_KAT_Kategorie";
            foreign._parent_column = "ESO_KATID";
            foreign._referenced_object = "KAT_Kategorie";
            foreign._referenced_column = "KAT_ID";
            table.AddForeignKey(foreign);


            // FK_ESO_EwidencjaStratOperacje_MAG_Magazyny

            foreign = new DBForeignKey();
            foreign._name = "FK_ESO_EwidencjaStratOperacje_MAG_Magazyny";
            foreign._parent_column = "ESO_MAGID";
            foreign._referenced_object = "MAG_Magazyny";
            foreign._referenced_column = "MAG_ID";
            table.AddForeignKey(foreign);


            // FK_ESO_EwidencjaStratOperacje_SSG_StanowiskaSprzedazyGrupy

            foreign = new DBForeignKey();
            foreign._name = "FK_ESO_EwidencjaStratOperacje_SSG_StanowiskaSprzedazyGrupy";
            foreign._parent_column = "ESO_SSGID";
            foreign._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            foreign._referenced_column = "SSG_ID";
            table.AddForeignKey(foreign);


            // FK_ESO_EwidencjaStratOperacje_STA_Stanowiska

            foreign = new DBForeignKey();
            foreign._name = "FK_ESO_EwidencjaStratOperacje_STA_Stanowiska";
            // ESO_STAID is the only column among the seven keyed ones that is explicitly marked
            // non-nullable.
            foreign._parent_column = "ESO_STAID";
            foreign._referenced_object = "STA_Stanowiska";
            foreign._referenced_column = "STA_ID";
            table.AddForeignKey(foreign);


            // The table is returned with one index, seven foreign keys and no check constraints.
            return table;
        }
    }
}
