/*
 * Describes OHN_OfertyHoteloweNaglowki, the header of a hotel-booking offer. It holds a name and
 * descriptions, the type of stay, a price with flags for per-night and per-room pricing, a
 * standard length, a validity window, a deposit amount, percentage and article, online, blocked
 * and agent availability flags, and one arrival flag per weekday plus holidays. CreateTable adds
 * these columns in that order, a clustered primary key on OHN_ID and foreign keys to ART_Artykuly,
 * OPR_Operatorzy and ROP_RodzajePobytu, then returns the DBTable. The only non-nullable columns
 * without a default are OHN_ID, OHN_Nazwa, OHN_ROPID and the two validity dates, besides the
 * timestamp.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //OHN_OfertyHoteloweNaglowki 	 	

    //<summary>
    //Oferty w pośrednictwie hotelowym - nagłówki
    //</summary>
    public class T_OHN {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "OHN_OfertyHoteloweNaglowki";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "OHN_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID nagłówka";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The name is required, up to 50 characters, and is not unique.
            column._name = "OHN_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_Opis";
            // NVARCHAR(250) holds a short description; the longer text goes in
            // OHN_OpisRozszerzony, which allows up to 1000 characters.
            column._type = DBTypes.NVARCHAR_250_;
            column._friendly_name = "Opis";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_ROPID";
            // Non-nullable and bound by the foreign key below to ROP_RodzajePobytu.ROP_ID, so
            // every offer names an existing type of stay.
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Przypisany rodzaj pobytu";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CenaPobytu";
            // DECIMAL(9,2) with default 0 allows prices up to 9999999.99, and an offer inserted
            // without a price stores 0.00.
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Cena pobytu";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Defaults to 0. Going by the friendly name, when it is set the price counts for each
            // night.
            column._name = "OHN_CzyCenaLiczonaZaKazdaDobe";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy cena liczona za każdą dobę ?";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Defaults to 0. Going by its description, a cleared flag means the price counts for
            // each person and a set flag means it covers the whole room.
            column._name = "OHN_CzyCenaZaCalyPokoj";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy cena za cały pokój";
            column._description = " Czy cena za cały pokój a jeśli nie to cena będzie liczona za każdą osobę";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // An INT with default 0, so an offer inserted without a length stores a standard stay
            // of 0 days.
            column._name = "OHN_IloscDniPobytu";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Standardowa długość pobytu";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Both validity dates are required SMALLDATETIME values stored to the minute.
            column._name = "OHN_WaznaOd";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._friendly_name = "Oferta ważna od";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_WaznaDo";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._friendly_name = "Oferta ważna do";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Defaults to 0. When it is set, its description says the booking's start and end come
            // from OHN_WaznaOd and OHN_WaznaDo.
            column._name = "OHN_RezerwacjiWgDatyWaznosciOferty";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Rezerwacja wg daty ważności oferty";
            column._description = " Data początku i końca rezerwacji wyznaczona przez daty ważności oferty";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // This column does not set _is_nullable. Any value it holds must exist as
            // OPR_Operatorzy.OPR_ID because of the foreign key below.
            column._name = "OHN_OPRID";
            column._type = DBTypes.INT;
            column._friendly_name = "Operator odpowiedzialny";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The deposit can be given as an amount here, in DECIMAL(9,2), and as a percentage in
            // the next column. Both are non-nullable and default to 0, so a new offer stores zero
            // for each until they are set.
            column._name = "OHN_KwotaZaliczki";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Wymagana kwota zaliczki";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_ProcentZaliczki";
            // DECIMAL(9,4) keeps four fractional digits, so 12.5 is stored as 12.5000 and the
            // largest value is 99999.9999.
            column._type = DBTypes.DECIMAL_9_4_;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Wymagany procent zaliczki";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The article used for the deposit. The foreign key below binds it to
            // ART_Artykuly.ART_ID.
            column._name = "OHN_ARTID";
            column._type = DBTypes.INT;
            column._friendly_name = "Artykuł zaliczki";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_OpisRozszerzony";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Opis rozszerzony";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzyDostepnyOnline";
            // Defaults to 0, so a new offer is not available online until this is set.
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Udostęniony dla systemu ZALTAREN Hotel Online";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Defaults to 0, so a new offer starts without a block on its availability.
            column._name = "OHN_CzyZablokowany";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Zablokowany";
            column._description = " Blokada dostępności oferty";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // The arrival-day flags that follow all default to 1, so a new offer allows arrival on
            // every weekday and on holidays. For example, clearing OHN_CzySo and OHN_CzyNd leaves
            // arrivals on Monday to Friday plus holidays.
            column._name = "OHN_CzyPn";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w pn.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzyWt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w wt.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzySr";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w śr.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzyCz";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w czw.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzyPt";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w pt.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzySo";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w so.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzyNd";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w nd.";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OHN_CzySw";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Czy możliwy przyjazd w święto";
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Unlike the online flag, this defaults to 1, so a new offer is available to agents
            // but not online.
            column._name = "OHN_CzyDostepnyDlaAgenta";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Dostępność dla agenta";
            dbTable.AddColumn(column);
            
            column = new DBColumn();
            column._name = "OHN_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_OHN_OfertyHoteloweNaglowki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "OHN_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            // Three foreign keys follow, one for each referenced table. ART_Artykuly,
            // OPR_Operatorzy and ROP_RodzajePobytu must exist before the keys are created, and a
            // value in a parent column with no match there is rejected.
            foreignKey._name = "FK_OHN_OfertyHoteloweNaglowki_ART_Artykuly";
            foreignKey._parent_column = "OHN_ARTID";
            foreignKey._referenced_object = "ART_Artykuly";
            foreignKey._referenced_column = "ART_ID";
            dbTable.AddForeignKey(foreignKey);

            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_OHN_OfertyHoteloweNaglowki_OPR_Operatorzy";
            foreignKey._parent_column = "OHN_OPRID";
            foreignKey._referenced_object = "OPR_Operatorzy";
            foreignKey._referenced_column = "OPR_ID";
            dbTable.AddForeignKey(foreignKey);

            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_OHN_OfertyHoteloweNaglowki_ROP_RodzajePobytu";
            foreignKey._parent_column = "OHN_ROPID";
            foreignKey._referenced_object = "ROP_RodzajePobytu";
            foreignKey._referenced_column = "ROP_ID";
            dbTable.AddForeignKey(foreignKey);

            return dbTable;
        }
    }
}
