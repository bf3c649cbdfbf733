/*
 * Returns a DBTable for NAK_NapisyKandydaci, which its column descriptions present as strings
 * waiting for translation. Each row holds the original text, a fixed two-character language value,
 * the translated text, a required BIT sent flag and a timestamp. A clustered primary key on the
 * BIGINT NAK_ID and a single-field index on NAK_Jezyk are registered, and no foreign keys are
 * added.
 */
namespace GarleVia
{
    public class T_NAK
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "NAK_NapisyKandydaci";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "NAK_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Klucz główny tabeli kandydatów do tłumaczenia";
            table.AddColumn(column);
            column = new DBColumn();
            // The original text and the translation both use NVARCHAR_1000_, so a translation has
            // the same room as the text it translates.
            column._name = "NAK_Oryginalny";
            column._type = DBTypes.NVARCHAR_1000_;
            column._is_nullable = false;
            column._friendly_name = "Napis oryginalny";
            column._description = "Orginalna treść napisu do tłumaczenia";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "NAK_Jezyk";
            // NCHAR_2_ is fixed length, so a one-character value is stored padded to two
            // characters.
            column._type = DBTypes.NCHAR_2_;
            column._is_nullable = false;
            column._friendly_name = "Jezyk";
            column._description = "Język, w którym dany napis ma zostać przetłumaczony";
            table.AddColumn(column);
            column = new DBColumn();
            // NAK_Tlumaczony is the only text column here that does not set _is_nullable to false,
            // unlike the original text and the language.
            column._name = "NAK_Tlumaczony";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Tekst przetłumaczony";
            column._description = "Treść tłumaczenia danego napisu dla danego języka ";
            table.AddColumn(column);
            column = new DBColumn();
            // Required BIT flag with no default value set here, so every insert has to give it a
            // value, going by this description.
            column._name = "NAK_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "NAK_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The index keys on the language alone and is separate from the clustered key on
            // NAK_ID.
            index._name = "IX_NAK_Jezyk";
            index.AddField(1, "NAK_Jezyk", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_NAK_NapisyKandydaci";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "NAK_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            return table;
        }
    }
}
