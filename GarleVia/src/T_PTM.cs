/*
 * Builds a description of the PTM_PartieTowarowMagazynowych table. Each row is keyed by PTM_ID,
 * tied to an ART_Artykuly row, and holds quantity, content, unit codes, net and gross prices, VAT,
 * an expiry date, three Cecha text columns and currency fields. CreateTable adds 20 columns, three
 * indexes, two check constraints and one foreign key to a new DBTable, then returns it. It is the
 * only table in these tables with check constraints and fill factors actually added.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_PTM
    {
        #region Prototypy
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "PTM_PartieTowarowMagazynowych";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_ID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                // PTM_ID is a required BIGINT, and the CK_IDNieZerowe check below limits it
                // further to values above 0.
                column1._friendly_name = "Identyfikator partii towarów magazynowych";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PTM_ARTID is required and, through the foreign key at the end, must match an
                // existing ART_Artykuly.ART_ID.
                column1._name = "PTM_ARTID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                column1._friendly_name = "Towar";
                column1._description = "Identyfikator towaru, relacja do tabeli TOWary";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PTM_IloscJMZ uses DECIMAL_19_9_, unlike the DECIMAL_9_3_ of PTM_Zawartosc. No
                // check limits its sign, whereas PTM_Zawartosc must be above 0.
                column1._name = "PTM_IloscJMZ";
                column1._type = DBTypes.DECIMAL_19_9_;
                column1._is_nullable = false;
                column1._friendly_name = "Ilość początkowa danej partii towaru, wyrażona w jednostkach miary zawartości ";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_Zawartosc";
                column1._type = DBTypes.DECIMAL_9_3_;
                column1._is_nullable = false;
                column1._friendly_name = "Zawartość towaru w danej partii";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_JMZ";
                // PTM_JMZ, PTM_JMM and PTM_VATSymbol are required CHAR_3_ codes with no default,
                // so every insert must give all three.
                column1._type = DBTypes.CHAR_3_;
                column1._is_nullable = false;
                column1._friendly_name = "JMZ";
                column1._description = "Nazwa jednostki miary zawartości";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_JMM";
                column1._type = DBTypes.CHAR_3_;
                column1._is_nullable = false;
                column1._friendly_name = "JMM";
                column1._description = "Nazwa jednostki miary magazynowej";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PTM_CenaNettoJMM is required and has no default, and
                // CK_ZawartoscDodatniaICenaNieUjemna keeps it at 0 or above.
                column1._name = "PTM_CenaNettoJMM";
                column1._type = DBTypes.DECIMAL_9_2_;
                column1._is_nullable = false;
                column1._friendly_name = "Cena netto";
                column1._description = "Cena netto za jednostkę miary magazynowej towaru";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_VATSymbol";
                column1._type = DBTypes.CHAR_3_;
                column1._is_nullable = false;
                column1._friendly_name = "VAT";
                column1._description = "Symbol stawki VAT";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PTM_VATProcent is stored per row next to PTM_VATSymbol, and no constraint here
                // checks that the two agree.
                column1._name = "PTM_VATProcent";
                column1._type = DBTypes.DECIMAL_9_4_;
                column1._is_nullable = false;
                column1._column_prefix = DBColumnPrefixes.HIDE;
                column1._friendly_name = ";Procent stawki VAT";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PTM_DataWaznosci is required and has no default, so every row must carry a date.
                column1._name = "PTM_DataWaznosci";
                column1._type = DBTypes.SMALLDATETIME;
                column1._is_nullable = false;
                column1._friendly_name = "Data ważności towaru w danej partii";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // The three Cecha columns leave _is_nullable unset and have no foreign key.
                // PTM_CechaR has the same NVARCHAR_25_ type as KCR_CechaR in KCR_KategorieCechaR,
                // but it is not tied to that table.
                column1._name = "PTM_CechaP";
                column1._type = DBTypes.NVARCHAR_25_;
                column1._friendly_name = "Cecha numer partii";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_CechaR";
                column1._type = DBTypes.NVARCHAR_25_;
                column1._friendly_name = "cecha rozmiar";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_CechaK";
                column1._type = DBTypes.NVARCHAR_25_;
                column1._friendly_name = "Cecha kolor";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PTM_WALID and PTM_CenaWWalucie leave _is_nullable unset and have no foreign key
                // or check, so the schema does not require them to be filled together.
                column1._name = "PTM_WALID";
                column1._type = DBTypes.TINYINT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_CenaWWalucie";
                column1._type = DBTypes.DECIMAL_19_3_;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_CzyWyslane";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                // PTM_CzyWyslane and PTM_CenaBruttoJMM default to 0 through SQL text, so an insert
                // may omit them despite their non-null rule.
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_PANID";
                column1._type = DBTypes.SMALLINT;
                column1._friendly_name = "Kraj pochodzenia";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_CenaBruttoJMM";
                column1._type = DBTypes.DECIMAL_9_2_;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                column1._friendly_name = "Cena brutto zakupu";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PTM_PTMIDWyslane is a BIGINT like PTM_ID but has no foreign key, so the schema
                // does not check that it names an existing PTM_ID.
                column1._name = "PTM_PTMIDWyslane";
                column1._type = DBTypes.BIGINT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PTM_Timestamp";
                column1._type = DBTypes.TIMESTAMP;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "IX_PomocSzukania";
                // This index is non-unique and keyed first on PTM_ID, then on PTM_Zawartosc and
                // PTM_CenaNettoJMM. A lookup by ID can therefore read both values from the index
                // keys without reaching the table rows.
                index1.AddField(1, "PTM_ID", false, false);
                index1.AddField(2, "PTM_Zawartosc", false, false);
                index1.AddField(3, "PTM_CenaNettoJMM", false, false);
                table1.AddIndex(index1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "IX_PTM_PartieTowarowMagazynowych";
                index1._is_unique = true;
                // A fill factor of 80 leaves about 20 percent of each index page free when the
                // index is built, giving room for later inserts before pages split. The primary
                // key below uses 90, leaving about 10 percent. Because PTM_ID is already unique
                // through the primary key, the pair with PTM_ARTID can never repeat.
                index1._index_fill_factor = 80;
                index1.AddField(1, "PTM_ID", false, false);
                index1.AddField(2, "PTM_ARTID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                // The primary key name PK_AktualnyStanMagazynowy does not follow the PK_ plus
                // table name pattern of the other tables, so any code that finds it by name must
                // use this exact text.
                index1._name = "PK_AktualnyStanMagazynowy";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                index1._index_fill_factor = 90;
                index1.AddField(1, "PTM_ID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
                check1 = new DBCheckConstraint();
                check1._name = "CK_IDNieZerowe";
                // Rejects any PTM_ID of 0 or below: 1 passes, while 0 and -5 fail.
                check1._text = "([PTM_ID]>(0))";
                table1.AddCheckConstraint(check1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
                check1 = new DBCheckConstraint();
                check1._name = "CK_ZawartoscDodatniaICenaNieUjemna";
                // Both parts must hold. Zawartosc 0.500 with a price of 0.00 passes, Zawartosc
                // 0.000 fails, and a price of -0.01 fails even with positive content.
                check1._text = "([PTM_Zawartosc]>(0) AND [PTM_CenaNettoJMM]>=(0))";
                table1.AddCheckConstraint(check1);
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_PTM_PartieTowarowMagazynowych_ART_Artykuly";
                fk1._parent_column = "PTM_ARTID";
                fk1._referenced_object = "ART_Artykuly";
                fk1._referenced_column = "ART_ID";
                table1.AddForeignKey(fk1);
            }

            return table1;
        }
        #endregion
    }
}
