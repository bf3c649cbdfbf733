/*
 * Describes the SZL_SchematyZywieniaLinijki table, which holds the lines of a nutrition scheme
 * whose header lives in SZN_SchematyZywieniaNaglowki. Each line names an ART_Artykuly item, a
 * POS_Posilki meal, a position, a quantity in a sale unit, and net and gross prices. CreateTable
 * adds the columns with Polish friendly names and descriptions. It then adds a lookup index on the
 * header link, a clustered primary key on SZL_ID, and three foreign keys.
 */
namespace GarleVia
{
    public class T_SZL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SZL_SchematyZywieniaLinijki";

            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "SZL_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Identyfikator linijki schematu żywienia.";
            table.AddColumn(column);
            column = new DBColumn();
            // SZL_SZNID is required and indexed by IX_SZL_SZNID, so reading all lines of one
            // scheme header can use that index.
            column._name = "SZL_SZNID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Schemat żywienia";
            column._description = "Identyfikator nagłówka schematu żywienia.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SZL_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Artykuł";
            column._description = "Identyfikator artykułu.";
            table.AddColumn(column);
            column = new DBColumn();
            // SZL_POSID is TINYINT, so POS_ID in POS_Posilki must also be TINYINT for the foreign
            // key to be created.
            column._name = "SZL_POSID";
            column._type = DBTypes.TINYINT;
            column._friendly_name = "Posiłek";
            column._description = "Identyfikator posiłku, relacja do tabeli posiłków.";
            table.AddColumn(column);
            column = new DBColumn();
            // SZL_NrPozycji is a required INT with no default, so each insert must state the
            // line's position.
            column._name = "SZL_NrPozycji";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "LP";
            column._description = "Pozycja schematu żywienia.";
            table.AddColumn(column);
            column = new DBColumn();
            // DECIMAL(19,6) keeps six decimals and thirteen integer digits, so a quantity of 2.5
            // is stored as 2.500000.
            column._name = "SZL_ILosc";
            column._type = DBTypes.DECIMAL_19_6_;
            column._is_nullable = false;
            column._friendly_name = "Ilość";
            column._description = " Ilość w jedniostkach miary sprzedaży.";
            table.AddColumn(column);
            column = new DBColumn();
            // CHAR(3) is fixed width, so a shorter unit code is padded with spaces to three
            // characters.
            column._name = "SZL_JMS";
            column._type = DBTypes.CHAR_3_;
            column._is_nullable = false;
            column._friendly_name = "JMS";
            column._description = "Jednostka miary sprzedaży.";
            table.AddColumn(column);
            column = new DBColumn();
            // SZL_CenaNetto and SZL_CenaBrutto set no nullability or default, and SZL_CzyBrutto
            // records which of the two is the source price.
            column._name = "SZL_CenaNetto";
            column._type = DBTypes.DECIMAL_19_6_;
            column._friendly_name = "Cena netto";
            column._description = "Cena netto jednostki miaryt sprzedaży.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SZL_CenaBrutto";
            column._type = DBTypes.DECIMAL_19_6_;
            column._friendly_name = "Cena brutto";
            column._description = "Cena brutto jednostki miary sprzedaży.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SZL_CzyBrutto";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // The ((1)) default makes a new line price from gross unless the insert says
            // otherwise. Per the description, net is then derived from gross.
            column._default_value = "((1))";
            column._friendly_name = "Licz od brutto";
            column._description = "Flaga określająca czy cena liczona od brutto, czyli z brutto wyliczone jest netto.";
            table.AddColumn(column);
            column = new DBColumn();
            // SZL_Timestamp is the only column with no friendly name or description.
            column._name = "SZL_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);

            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_SZL_SZNID";

            index.AddField(1, "SZL_SZNID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_SZL_SZL_SchematyZywieniaLinijki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;

            index.AddField(1, "SZL_ID", false, false);
            table.AddIndex(index);

            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_SZL_SchematyZywieniaLinijki_SZN_SchematyZywieniaNaglowki";
            foreignKey._parent_column = "SZL_SZNID";
            foreignKey._referenced_object = "SZN_SchematyZywieniaNaglowki";
            foreignKey._referenced_column = "SZN_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            // SZL_ARTID is non-nullable, so each line must name an article that exists in
            // ART_Artykuly.
            foreignKey._name = "FK_SZL_SchematyZywieniaLinijki_ART_Artykuly";
            foreignKey._parent_column = "SZL_ARTID";
            foreignKey._referenced_object = "ART_Artykuly";
            foreignKey._referenced_column = "ART_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_SZL_SchematyZywieniaLinijki_POS_POSilki";
            foreignKey._parent_column = "SZL_POSID";
            foreignKey._referenced_object = "POS_Posilki";
            foreignKey._referenced_column = "POS_ID";
            table.AddForeignKey(foreignKey);

            return table;
        }
    }
}
