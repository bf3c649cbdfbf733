/*
 * Builds a DBTable description for TKN_TurnusyKolonijneNaglowki. The columns hold a name, a number
 * and two descriptions, stay dates and sales dates, a seat count, an age range, a price and a
 * deposit, and several BIT flags. Six foreign keys tie rows to ART_Artykuly, LOK_Lokale,
 * OBR_Obrazki, OPR_Operatorzy, RAD_RaportyDevEx and RZN_RezerwacjeNaglowki. A BIGINT clustered
 * primary key on TKN_ID identifies each row. The method only assembles this description and
 * returns it.
 */
namespace GarleVia
{
    public class T_TKN
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "TKN_TurnusyKolonijneNaglowki";

            DBColumn col = new DBColumn();

            col = new DBColumn();
            col._name = "TKN_ID";
            // TKN_ID is the only BIGINT primary key among the tables built in these files. Like
            // the other technical columns, it is hidden through the HIDE prefix.
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "TKN_ID"; 
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_Nr";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Numer";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_Opis";
            col._type = DBTypes.NVARCHAR_1000_;
            col._is_nullable = false;
            col._friendly_name = "Opis";
            table.AddColumn(col);

            // The stay runs from TKN_DataRozpoczecia to TKN_DataZakonczenia. Both are required
            // SMALLDATETIME values, which SQL Server keeps to the minute, and no rule here
            // requires the start to come before the end.
            col = new DBColumn();
            col._name = "TKN_DataRozpoczecia";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = "Data rozpoczęcia turnusu";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_DataZakonczenia";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = "Data zakończenia turnusu";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_IloscMiejsc";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Ilość miejsc do sprzedaży";
            table.AddColumn(col);

            // TKN_RZNID leaves _is_nullable unset, unlike the required columns around it, so it
            // takes the DBColumn default. It is hidden and carries the foreign key to
            // RZN_RezerwacjeNaglowki.
            col = new DBColumn();
            col._name = "TKN_RZNID";
            col._type = DBTypes.BIGINT;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "ID rezerwacji";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_LOKID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Lokal";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_OPRID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Operator odpowiedzialny";
            table.AddColumn(col);

            // A second required date pair bounds the sales window, separately from the stay dates
            // above.
            col = new DBColumn();
            col._name = "TKN_DataRozpoczeciaSprzedazy";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = "Rozpoczęcie sprzedaży";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_DataZakonczeniaSprzedazy";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            col._friendly_name = "Zakończenie sprzedaży";
            table.AddColumn(col);

            // Defaults are written as parenthesised SQL expressions. ((0)) means a new row starts
            // with this flag cleared unless the insert sets it.
            col = new DBColumn();
            col._name = "TKN_CzySprzedazPrzezInternet";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Czy sprzedaż przez internet";
            table.AddColumn(col);

            // TKN_OpisTajny has the same NVARCHAR(1000) type as TKN_Opis but leaves nullability
            // unset, whereas TKN_Opis is required.
            col = new DBColumn();
            col._name = "TKN_OpisTajny";
            col._type = DBTypes.NVARCHAR_1000_;
            col._friendly_name = "Opis tajny";
            table.AddColumn(col);

            // The age bounds are TINYINT, so in SQL Server each holds 0 to 255. Nothing here ties
            // the lower bound to the upper one.
            col = new DBColumn();
            col._name = "TKN_WiekUczestnikowOd";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._friendly_name = "Wiek uczestników od";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_WiekUczestnikowDo";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._friendly_name = "Wiek uczestników do";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_ARTID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Artykuł sprzedawany";
            table.AddColumn(col);

            // Price and deposit are DECIMAL(9,2): seven digits before the point and two after, so
            // the largest value is 9999999.99. The price is required, while
            // TKN_StandardowaZaliczka leaves _is_nullable unset.
            col = new DBColumn();
            col._name = "TKN_CenaMiejsca";
            col._type = DBTypes.DECIMAL_9_2_;
            col._is_nullable = false;
            col._friendly_name = "Cena miejsca";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_StandardowaZaliczka";
            col._type = DBTypes.DECIMAL_9_2_;
            col._friendly_name = "Wysokość zaliczki";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_OBRID";
            col._type = DBTypes.INT;
            col._friendly_name = "Obrazek";
            table.AddColumn(col);

            // TKN_RADID has neither a friendly name nor a nullability setting. In this definition
            // it exists only to carry the foreign key to RAD_RaportyDevEx.
            col = new DBColumn();
            col._name = "TKN_RADID";
            col._type = DBTypes.INT;
            table.AddColumn(col);

            // Unlike the other BIT flags here, TKN_CzyDostepnyOnline defaults to ((1)), so this
            // flag starts set on a new row.
            col = new DBColumn();
            col._name = "TKN_CzyDostepnyOnline";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TKN_CzyDlaAgenta";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            table.AddColumn(col);

            // A TIMESTAMP column in SQL Server is a row version that the server sets itself on
            // each insert and update, so inserts do not supply it.
            col = new DBColumn();
            col._name = "TKN_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = " Timestamp";
            table.AddColumn(col);

            // TKN_CzyWyslane is a hidden BIT flag that starts cleared through its ((0)) default.
            col = new DBColumn();
            col._name = "TKN_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "TKN_CzyWyslane";
            table.AddColumn(col);

            DBIndex inx = new DBIndex();
            inx = new DBIndex();
            // The clustered primary key covers TKN_ID alone. TKN_Nr is in no index, so this
            // definition does not keep numbers unique.
            inx._name = "PK_TKN_TurnusyKolonijneNaglowki";
            inx._is_unique = true;
            inx._is_primary_key = true;
            inx._is_clustered = true;
            inx._is_constraint = true;
            inx.AddField(1, "TKN_ID", false, false);
            table.AddIndex(inx);

            DBCheckConstraint chck = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            // Each _parent_column must match a column name added above, and each
            // _referenced_column names the ID column of the target table.
            fk = new DBForeignKey();
            fk._name = "FK_TKN_TurnusyKolonijneNaglowki_ART_Artykuly";
            fk._parent_column = "TKN_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TKN_TurnusyKolonijneNaglowki_LOK_Lokale";
            fk._parent_column = "TKN_LOKID";
            fk._referenced_object = "LOK_Lokale";
            fk._referenced_column = "LOK_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TKN_TurnusyKolonijneNaglowki_OBR_Obrazki";
            fk._parent_column = "TKN_OBRID";
            fk._referenced_object = "OBR_Obrazki";
            fk._referenced_column = "OBR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TKN_TurnusyKolonijneNaglowki_OPR_Operatorzy";
            fk._parent_column = "TKN_OPRID";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TKN_TurnusyKolonijneNaglowki_RAD_RaportyDevEx";
            fk._parent_column = "TKN_RADID";
            fk._referenced_object = "RAD_RaportyDevEx";
            fk._referenced_column = "RAD_ID";
            table.AddForeignKey(fk);

            // This key links the hidden TKN_RZNID column. As with the other five keys, only the
            // name, parent column, target table and target column are set.
            fk = new DBForeignKey();
            fk._name = "FK_TKN_TurnusyKolonijneNaglowki_RZN_RezerwacjeNaglowki";
            fk._parent_column = "TKN_RZNID";
            fk._referenced_object = "RZN_RezerwacjeNaglowki";
            fk._referenced_column = "RZN_ID";
            table.AddForeignKey(fk);

            return table;
        }
    }
}
