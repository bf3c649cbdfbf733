
namespace GarleVia
{
    /// <summary>
    /// Builds FRB_FormyRabatowania, the discount and surcharge forms offered by the POS.
    /// </summary>
    public class T_FRB
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "FRB_FormyRabatowania";

            DBColumn c1 = new DBColumn(); // Column FRB_ID
            c1 = new DBColumn();
            c1._name = "FRB_ID"; //nazwa
            c1._type = DBTypes.INT; //typ

            c1._is_nullable = false;
            c1._column_prefix = DBColumnPrefixes.HIDE;
            c1._friendly_name = "Indeks";
            c1._description = " Klucz główny - identyfikator w tabeli form rabatowania.";			


            table.AddColumn(c1); //dodanie kolumny do tabeli

            DBColumn c2 = new DBColumn(); // Column FRB_Nr
            c2._name = "FRB_Nr"; //nazwa
            c2._type = DBTypes.INT; //typ

            c2._is_nullable = false;
            c2._friendly_name = "Numer";
            c2._description = " Numer porządkowy formy rabatowania.";			


            table.AddColumn(c2); //dodanie kolumny do tabeli

            DBColumn c3 = new DBColumn(); // Column FRB_Skrot
            c3._name = "FRB_Skrot"; //nazwa
            c3._type = DBTypes.NCHAR_10_; //typ

            c3._is_nullable = false;
            c3._friendly_name = "Symbol";
            c3._description = "Skrót nazwy - symbol formy rabatowania.";			


            table.AddColumn(c3); //dodanie kolumny do tabeli

            DBColumn c4 = new DBColumn(); // Column FRB_Nazwa
            c4._name = "FRB_Nazwa"; //nazwa
            c4._type = DBTypes.NVARCHAR_50_; //typ

            c4._is_nullable = false;
            c4._friendly_name = "Nazwa";
            c4._description = "Pełna nazwa formy rabatowania.";			


            table.AddColumn(c4); //dodanie kolumny do tabeli

            DBColumn c5 = new DBColumn(); // Column FRB_FRTID
            c5._name = "FRB_FRTID"; //nazwa
            c5._type = DBTypes.TINYINT; //typ

            c5._is_nullable = false;
            c5._friendly_name = "Typ";
            c5._description = "Wskazanie na typformy rabatowania.";			


            table.AddColumn(c5); //dodanie kolumny do tabeli

            DBColumn c6 = new DBColumn(); // Column FRB_ProcentRabatu
            c6._name = "FRB_ProcentRabatu"; //nazwa
            c6._type = DBTypes.DECIMAL_9_3_; //typ

            // The sign carries the meaning: negative is a discount and positive a surcharge, for
            // example -10.000 is 10% off. NEGATIVE_VALUE tags the column for that handling.
            c6._column_prefix = DBColumnPrefixes.NEGATIVE_VALUE;
            c6._friendly_name = "Procent";
            c6._description = " Procent wyjściowy rabatu (rabat - wartość ujemna, narzut - wartość dodatnia).";			


            table.AddColumn(c6); //dodanie kolumny do tabeli

            DBColumn c7 = new DBColumn(); // Column FRB_Kwota
            c7._name = "FRB_Kwota"; //nazwa
            c7._type = DBTypes.DECIMAL_9_2_; //typ

            // Same sign rule as the percentage, in currency units with two decimals.
            c7._column_prefix = DBColumnPrefixes.NEGATIVE_VALUE;
            c7._friendly_name = "Kwota";
            c7._description = " Kwota rabatu (rabat - wartość ujemna, narzut - wartość dodatnia).";			


            table.AddColumn(c7); //dodanie kolumny do tabeli

            DBColumn c8 = new DBColumn(); // Column FRB_KosztPunktow
            c8._name = "FRB_KosztPunktow"; //nazwa
            // Points charged to the customer's account. DECIMAL(9,3) matches the fractional point
            // balance kept in KPL_Saldo.
            c8._type = DBTypes.DECIMAL_9_3_; //typ

            c8._friendly_name = "Koszt punktów";
            c8._description = "Ile punktów zostanie pobrane z konta klienta gdy rabat zostanie użyty"; 			


            table.AddColumn(c8); //dodanie kolumny do tabeli

            DBColumn c9 = new DBColumn(); // Column FRB_CzyPytacOIloscPunktow
            c9._name = "FRB_CzyPytacOIloscPunktow"; //nazwa
            c9._type = DBTypes.BIT; //typ

            c9._is_nullable = false;
            c9._default_value = "((0))"; //wartość domyślna
            c9._friendly_name = "Czy pytać o ilość punktów";
            // Per the description, for amount discounts the value is spent points divided by point
            // cost times the amount. Example: spending 50 points where 100 points buy 20.00 gives
            // 50 / 100 * 20.00 = 10.00.
            c9._description = "Tylko dla rabatów kwotowych. Czy po wybraniu rabatu zapytac ile punktów przeznaczyć na użycie rabatu.Wartość rabatu to Ilosc wydanych punktów / Koszt punków * Kwota rabatu?"; 			


            table.AddColumn(c9); //dodanie kolumny do tabeli

            DBColumn c10 = new DBColumn(); // Column FRB_CzyZaBon
            c10._name = "FRB_CzyZaBon"; //nazwa
            c10._type = DBTypes.BIT; //typ

            c10._is_nullable = false;
            c10._default_value = "((0))"; //wartość domyślna
            c10._friendly_name = "Czy bon";
            c10._description = "Czy po wybraniu rabatu żądać wprowadzenia numeru bonu?"; 			


            table.AddColumn(c10); //dodanie kolumny do tabeli

            DBColumn c11 = new DBColumn(); // Column FRB_CzyJednorazowy
            c11._name = "FRB_CzyJednorazowy"; //nazwa
            c11._type = DBTypes.BIT; //typ

            c11._is_nullable = false;
            c11._default_value = "((0))"; //wartość domyślna
            c11._friendly_name = "Czy jednorazowy";
			// "Once a day" is counted by the shift opening date and not by the calendar date.
			c11._description = "Czy rabat do rachunku w POS dla danego  klienta może być użyty tylko jeden raz dziennie (wg daty otwarcia zmiany)"; //opis
            table.AddColumn(c11); //dodanie kolumny do tabeli

            DBColumn c12 = new DBColumn(); // Column FRB_CzyZablokowany
            c12._name = "FRB_CzyZablokowany"; //nazwa
            c12._type = DBTypes.BIT; //typ

            c12._is_nullable = false;
            c12._default_value = "((0))"; //wartość domyślna
            c12._friendly_name = "Zablokowany";
            c12._description = " Flaga określająca czy dana forma rabatowania jest zablokowana do użycia.";			
            



            table.AddColumn(c12); //dodanie kolumny do tabeli

            DBColumn c13 = new DBColumn(); // Column FRB_CzyZastrzezona
            c13._name = "FRB_CzyZastrzezona"; //nazwa
            c13._type = DBTypes.BIT; //typ

            c13._is_nullable = false;
            c13._default_value = "((0))"; //wartość domyślna
            c13._friendly_name = "Zastrzeżona forma rabatowania";
            c13._description = "Użycie formy rabatowania w POS-ie wymaga specjalnych uprawnień"; 			


            table.AddColumn(c13); //dodanie kolumny do tabeli

            DBColumn c14 = new DBColumn(); // Column FRB_CzyRabatujePromocje
            c14._name = "FRB_CzyRabatujePromocje"; //nazwa
            c14._type = DBTypes.BIT; //typ

            c14._is_nullable = false;
            c14._default_value = "((0))"; //wartość domyślna
            c14._friendly_name = "Czy działa na promocje";
            c14._description = "Czy forma rabatowania udziela opustu również do pozycji uwikłanych w promocje"; 			


            table.AddColumn(c14); //dodanie kolumny do tabeli

            DBColumn c15 = new DBColumn(); // Column FRB_Opis
            c15._name = "FRB_Opis"; //nazwa
            c15._type = DBTypes.NVARCHAR_1000_; //typ

            c15._friendly_name = "Opis";
            c15._description = "Opis formy rabatowania.";			


            table.AddColumn(c15); //dodanie kolumny do tabeli

            DBColumn c16 = new DBColumn(); // Column FRB_CzyRabatujePobytHotelowy
            c16._name = "FRB_CzyRabatujePobytHotelowy"; //nazwa
            c16._type = DBTypes.BIT; //typ

            c16._is_nullable = false;
            // Unlike the other flags, the four hotel flags default to 1, so a new form discounts
            // every hotel category unless it is switched off.
            c16._default_value = "((1))"; //wartość domyślna
            c16._friendly_name = "Czy rabatuje pobyt hotelowy i SPA ?";
            table.AddColumn(c16); //dodanie kolumny do tabeli

            DBColumn c17 = new DBColumn(); // Column FRB_CzyRabatujeWyzywienieHotelowe
            c17._name = "FRB_CzyRabatujeWyzywienieHotelowe"; //nazwa
            c17._type = DBTypes.BIT; //typ

            c17._is_nullable = false;
            c17._default_value = "((1))"; //wartość domyślna
            c17._friendly_name = "Czy rabatuje wyżywienie hotelowe ?";
            table.AddColumn(c17); //dodanie kolumny do tabeli

            DBColumn c18 = new DBColumn(); // Column FRB_CzyRabatujeUslugiDodatkoweHotelowe
            c18._name = "FRB_CzyRabatujeUslugiDodatkoweHotelowe"; //nazwa
            c18._type = DBTypes.BIT; //typ

            c18._is_nullable = false;
            c18._default_value = "((1))"; //wartość domyślna
            c18._friendly_name = "Czy rabatuje usługi dodatkowe ?";
            table.AddColumn(c18); //dodanie kolumny do tabeli

            DBColumn c19 = new DBColumn(); // Column FRB_CzyRabatujeInneHotel
            c19._name = "FRB_CzyRabatujeInneHotel"; //nazwa
            c19._type = DBTypes.BIT; //typ

            c19._is_nullable = false;
            c19._default_value = "((1))"; //wartość domyślna
            c19._friendly_name = "Czy rabatuje inne w hotelu ?";
            table.AddColumn(c19); //dodanie kolumny do tabeli

            
            DBColumn c20 = new DBColumn(); // Column FRB_Timestamp
            c20._name = "FRB_Timestamp"; //nazwa
            c20._type = DBTypes.TIMESTAMP; //typ

            c20._is_nullable = false;


            table.AddColumn(c20); //dodanie kolumny do tabeli

            //Indexy
            DBIndex index;
            // Supports filtering forms by type. The type itself is enforced by the foreign key
            // below.
            index = new DBIndex();
            index._name = "IX_FRB_FRTID";
            index.AddField(1, "FRB_FRTID", false, false);
            table.AddIndex(index);

            index = new DBIndex();

            index._name = "PK_FRB_FormyRabatowania";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FRB_ID", false);
            table.AddIndex(index);

            //CheckConstrainty
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            // The first constraint object is discarded. This one requires both the id and the
            // sequence number to be positive, so 0 and negative values are rejected on insert.
            checkConstraint = new DBCheckConstraint();
            checkConstraint._name = "CK_FRB_IDwiekszeOdZera";
            checkConstraint._text = "([FRB_ID]>(0) AND [FRB_Nr]>(0))";
            table.AddCheckConstraint(checkConstraint);

            DBForeignKey fk;
            // TINYINT FRB_FRTID must match the type of FRT_ID.
            fk = new DBForeignKey();
            fk._name = "FK_FRB_FormyRabatowania_FRT_FormyRabatowaniaTypy";
            fk._parent_column = "FRB_FRTID";
            fk._referenced_object = "FRT_FormyRabatowaniaTypy";
            fk._referenced_column = "FRT_ID";
            table.AddForeignKey(fk);
            return table;
        }

    }

}
