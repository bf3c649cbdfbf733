/*
 * Returns a new DBTable describing SNL_SpisyZNaturyLinijki. According to their descriptions, its
 * rows set the quantity computed by the program against the recorded quantity, for one article
 * under one SNN_SpisyZNaturyNaglowki header. Columns are added first, then three indexes and two
 * foreign keys that name them by string. A unique six-column index keeps lines distinct within a
 * header.
 */
using System.Windows.Forms;

using TortaDor;

namespace GarleVia
{
    public class T_SNL
    {
        public static DBTable CreateTable()
        {
            DBTable _DBTable = new DBTable();
            _DBTable._Name = "SNL_SpisyZNaturyLinijki";

            DBColumn _DBColumn;
            
            _DBColumn = new DBColumn();

            _DBColumn = new DBColumn();
            // Unlike SNL_SNNID, SNL_ID carries no HIDE prefix.
            _DBColumn._name = "SNL_ID";
            _DBColumn._type = DBTypes.BIGINT;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Identyfikator linijki spisu z natury";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_SNNID";
            _DBColumn._type = DBTypes.BIGINT;
            _DBColumn._is_nullable = false;
            _DBColumn._column_prefix = DBColumnPrefixes.HIDE;
            _DBColumn._friendly_name = ";Identyfikator nagłówka spisu z natury, relacja do tabeli SpisyZNaturyNaglowki";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // The description mentions a goods table, but the foreign key below points SNL_ARTID
            // at ART_Artykuly.ART_ID.
            _DBColumn._name = "SNL_ARTID";
            _DBColumn._type = DBTypes.INT;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Towar";
            _DBColumn._description = "Identyfikator towaru , relacja do tabeli TOWary";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // SNL_IloscWyliczonaJMZ is the only quantity column left without _is_nullable set.
            // Read as decimal(19,9), each quantity keeps 9 digits after the point and at most 10
            // before it. So 1234567890.123456789 fits, but 12345678901 does not.
            _DBColumn._name = "SNL_IloscWyliczonaJMZ";
            _DBColumn._type = DBTypes.DECIMAL_19_9_;
            _DBColumn._friendly_name = "Stan wg systemu";
            _DBColumn._description = "Wyliczona przez program ilość towaru w jednostkach miary zawartości";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_IloscSpisanaJMZ";
            _DBColumn._type = DBTypes.DECIMAL_19_9_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Ilość w JMZSpisana ilość towaru w jednostkach miary zawartości";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_IloscSpisanaJMM";
            _DBColumn._type = DBTypes.DECIMAL_19_9_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Ilość w JMM";
            _DBColumn._description = "Spisana ilość towaru w jednostkach miary magazynowej";
            _DBTable.AddColumn(_DBColumn);

            // Read as decimal(9,3), SNL_Zawartosc reaches at most 999999.999. It is also part of
            // the unique line key.
            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_Zawartosc";
            _DBColumn._type = DBTypes.DECIMAL_9_3_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "Zawartość";
            _DBColumn._description = "Zawartość towaru";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_JMZ";
            _DBColumn._type = DBTypes.CHAR_3_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "JMZ";
            _DBColumn._description = "Jednostka miary zawartości";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_JMM";
            _DBColumn._type = DBTypes.CHAR_3_;
            _DBColumn._is_nullable = false;
            _DBColumn._friendly_name = "JMM";
            _DBColumn._description = "Jednostka miary magazynowej";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // Both value columns use DECIMAL_19_2_, with two places after the point.
            // SNL_WartoscPoSpisie defaults to ((0)), while SNL_WartoscRoznicy is also required but
            // has no default.
            _DBColumn._name = "SNL_WartoscPoSpisie";
            _DBColumn._type = DBTypes.DECIMAL_19_2_;
            _DBColumn._is_nullable = false;
            _DBColumn._default_value = "((0))";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_WartoscRoznicy";
            _DBColumn._type = DBTypes.DECIMAL_19_2_;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            // The three NVARCHAR_25_ feature columns leave _is_nullable unset. They appear in both
            // IX_SNL_CECHY and the unique index, in the order P, R, K.
            _DBColumn._name = "SNL_CechaP";
            _DBColumn._type = DBTypes.NVARCHAR_25_;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_CechaR";
            _DBColumn._type = DBTypes.NVARCHAR_25_;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_CechaK";
            _DBColumn._type = DBTypes.NVARCHAR_25_;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_CzyWyslane";
            _DBColumn._type = DBTypes.BIT;
            _DBColumn._is_nullable = false;
            _DBColumn._default_value = "((0))";
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_Opis";
            _DBColumn._type = DBTypes.NVARCHAR_1000_;
            _DBTable.AddColumn(_DBColumn);

            _DBColumn = new DBColumn();
            _DBColumn._name = "SNL_Timestamp";
            _DBColumn._type = DBTypes.TIMESTAMP;
            _DBColumn._is_nullable = false;
            _DBTable.AddColumn(_DBColumn);

            // Indeksy
            DBIndex _DBIndex;

            // IX_SNL_CECHY does not set _is_unique. Its fields are numbered 1 to 3 in call order,
            // with SNL_CechaP leading.
            _DBIndex = new DBIndex();
            _DBIndex._name = "IX_SNL_CECHY";
            _DBIndex.AddField(1, "SNL_CechaP", false, false);
            _DBIndex.AddField(2, "SNL_CechaR", false, false);
            _DBIndex.AddField(3, "SNL_CechaK", false, false);
            _DBTable.AddIndex(_DBIndex);

            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_SNL_SpisyZNaturyLinijki";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
            _DBIndex.AddField(1, "SNL_ID", false, false);
            _DBTable.AddIndex(_DBIndex);

            // This unique index shares its name with the SNL_SNNID column. Its six fields are
            // numbered 1 to 6, starting with SNL_SNNID. One header can therefore hold at most one
            // line per combination of article, content and the three features. A second line
            // repeating all six values would violate the index.
            _DBIndex = new DBIndex();
            _DBIndex._name = "SNL_SNNID";
            _DBIndex._is_unique = true;
            // In SQL Server terms, a fill factor of 50 fills leaf pages to about half when the
            // index is built. This leaves room for later inserts at the cost of roughly twice the
            // pages.
            _DBIndex._index_fill_factor = 50;
            _DBIndex.AddField(1, "SNL_SNNID", false, false);
            _DBIndex.AddField(2, "SNL_ARTID", false, false);
            _DBIndex.AddField(3, "SNL_Zawartosc", false, false);
            _DBIndex.AddField(4, "SNL_CechaP", false, false);
            _DBIndex.AddField(5, "SNL_CechaR", false, false);
            _DBIndex.AddField(6, "SNL_CechaK", false, false);
            _DBTable.AddIndex(_DBIndex);

            // ForeignKeys
            DBForeignKey _DBForeignKey;

            // Both foreign keys sit on required columns, so every line must reference an existing
            // article and an existing header.
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_SNL_SpisyZNaturyLinijki_ART_Artykuly";
            _DBForeignKey._parent_column = "SNL_ARTID";
            _DBForeignKey._referenced_object = "ART_Artykuly";
            _DBForeignKey._referenced_column = "ART_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_SNL_SpisyZNaturyLinijki_SNN_SpisyZNaturyNaglowki";
            _DBForeignKey._parent_column = "SNL_SNNID";
            _DBForeignKey._referenced_object = "SNN_SpisyZNaturyNaglowki";
            _DBForeignKey._referenced_column = "SNN_ID";
            _DBTable.AddForeignKey(_DBForeignKey);

            return _DBTable;
        }
    }
}
