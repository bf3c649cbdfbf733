/*
 * Builds a DBTable description for TOR_TypyOtwarciaRachunku; its column descriptions describe each
 * row as a type of bill opening used by the POS. The columns are a TINYINT key, a short code, a
 * name and a colour. There are also link columns to a payment form, discount form, price list,
 * screen and authorisation method, plus BIT flags whose defaults switch POS behaviour. Five
 * foreign keys connect the link columns to their tables, and a clustered primary key on TOR_ID
 * identifies each row.
 */
namespace GarleVia
{
    public class T_TOR
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "TOR_TypyOtwarciaRachunku";

            DBColumn col = new DBColumn();

            col = new DBColumn();
            col._name = "TOR_ID";
            // TOR_ID is TINYINT, so in SQL Server at most 256 identifiers, 0 to 255, are possible.
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "Indeks";   
            col._description = "Identyfikator typu otwarcia rachunku.";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_Skrot";
            // TOR_Skrot is NCHAR(10), a fixed-length type, so in SQL Server shorter values are
            // padded with spaces to ten characters.
            col._type = DBTypes.NCHAR_10_;
            col._is_nullable = false;
            col._friendly_name = "Skrót"; 
            col._description = "Skrót nazwy (symbol) typu otwarcia rachunku.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa"; 
            col._description = "Nazwa typu otwarcia rachunku.";  
            table.AddColumn(col);

            // TOR_FPLID, TOR_FRBID and TOR_CENID leave _is_nullable unset, unlike TOR_ID,
            // TOR_Skrot and TOR_Nazwa. According to its description, TOR_FPLID forces a bill of
            // this type to be closed in the POS with the chosen payment form.
            col = new DBColumn();
            col._name = "TOR_FPLID";
            col._type = DBTypes.TINYINT;
            col._friendly_name = "Forma płatności"; 
            col._description = "Typ otwarcia wymusza zamknięcie rachunku w POS z wybraną formą płatności.";  
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_FRBID";
            col._type = DBTypes.INT;
            col._friendly_name = "Rabat";
            col._description = "Identyfikator formy rabatowania związanej z otwarciem rachunku na dany typ.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CENID";
            col._type = DBTypes.INT;
            col._friendly_name = "Cennik";
            col._description = "Identyfikator cennika związanego z otwarciem rachunku na dany typ.";   
            table.AddColumn(col);

            // TOR_Kolor is required and has no default, so every inserted row must supply it. Its
            // description ties it to the colour of the bill's button.
            col = new DBColumn();
            col._name = "TOR_Kolor";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Kolor"; 
            col._description = " Kolor przycisku rachunku danego typu.";  
            table.AddColumn(col);

            // Most flags from here on follow one pattern: a required BIT with a ((0)) default. A
            // new row therefore has the behaviour switched off unless the insert sets it.
            col = new DBColumn();
            col._name = "TOR_CzyWymagaWskazaniaStolika";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Podawać stolik";   
            col._description = " Flaga określa, że w procesie otwarcia konieczne będzie podanie stolika zgodnego z listą zdefiniowanych stolików.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyGrupowy";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Grupowy";   
            col._description = " Flaga określa że rachunek otwarty na ten typ otwarcia może być obsługiwany przez wszystkich kelnerów.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyNaWynos";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Na wynos";   
            col._description = "Flaga określa, że rachunek traktowany jest jako rachunek na wynos (tzw. TAKE AWAY).";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyNaKarte";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Na kartę";   
            col._description = " Określa, że rachunek musi być otwierany kartą.";   
            table.AddColumn(col);

            // This is one of only two flags here that default to ((1)). According to its
            // description, a new type shows a POS button unless this flag is cleared.
            col = new DBColumn();
            col._name = "TOR_CzyWidocznyNaEkranie";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Widoczny na ekranie";   
            col._description = " Określa, że na ekranie POS pojawi się przycisk związany z typem otwarcia rachunku.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyZDostawa";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Z dostawą";   
            col._description = " Rachunek z dostawą.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyWymagaWskazaniaKontrahenta";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Wymaga kontrahenta";   
            col._description = "Typ rachunku wymagający wskazania kontrahenta na rzecz którego rachunek zostanie otwarty.";  
            table.AddColumn(col);

            // TOR_CzyPozwalaNaOpis sets neither nullability nor a default, unlike the flags around
            // it. TOR_CzyWymagaOpisu below is configured the same way.
            col = new DBColumn();
            col._name = "TOR_CzyPozwalaNaOpis";
            col._type = DBTypes.BIT;
            col._friendly_name = "Pozwala na opis";   
            col._description = "Typ rachunku pozwalający na wprowadzenia opisu rachunku.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyZRezerwacji";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Czy z rezerwacji";   
            col._description = "Czy z rezerwacji hotelowej lub SPA";   
            table.AddColumn(col);

            // TOR_VATNr holds a VAT rate number and is not a foreign key. No key below references
            // it, so this definition does not check the number against any table.
            col = new DBColumn();
            col._name = "TOR_VATNr";
            col._type = DBTypes.TINYINT;
            col._friendly_name = "Numer wymuszanej stawki VAT";
            col._description = "Wymusza stawkę VAT o podanym numerze";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyZastrzezony";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Zastrzeżony typ otwarcia";   
            col._description = "Użycie typu otwarcia w POS-ie wymaga specjalnych uprawnień";   
            table.AddColumn(col);

            // This counter flag defaults to ((1)), so opening a bill of a new type counts toward
            // the daily counter by default. The take-away counter flag after it defaults to ((0)),
            // so the two are set independently.
            col = new DBColumn();
            col._name = "TOR_CzyZwiekszaLicznikDzienny";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Zwiększa licznik dzienny";   
            col._description = "Otwarcie rachunku powoduje zwiększenie licznika dziennego rachunków";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_CzyZwiekszaLicznikNaWynos";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Zwiększa licznik na wynos";   
            col._description = "Otwarcie rachunku powoduje zwiększenie licznika rachunków na wynos";   
            table.AddColumn(col);

            // TOR_CzyWymagaOpisu and TOR_CzyPozwalaNaOpis are separate flags, and no rule here
            // links the two.
            col = new DBColumn();
            col._name = "TOR_CzyWymagaOpisu";
            col._type = DBTypes.BIT;
            col._friendly_name = "Wymaga opisu";   
            col._description = "Typ rachunku wymagający wprowadzenia opisu rachunku.";   
            table.AddColumn(col);

            // According to its description, when this flag is set, leaving a bill of this type in
            // the POS does not send its orders for printing.
            col = new DBColumn();
            col._name = "TOR_CzyWstrzymywacZamowienia";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Wstrzymywać zamówienia";   
            col._description = "Wyjście w POS z raachunku tego typu nie powoduje wysłania zamówień do wydruku.";   
            table.AddColumn(col);

            // The print copy count is TINYINT, so in SQL Server it ranges from 0 to 255, and it
            // has no default.
            col = new DBColumn();
            col._name = "TOR_IloscEgzemplarzyWydrukuRachunku";
            col._type = DBTypes.TINYINT;
            col._friendly_name = "Ilość egzemplarzy wydruku rachunku";   
            col._description = "Ilość egzemplarzy wydruku rachunku związanego z danym typem otwarcia.";   
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "TOR_EKRID";
            col._type = DBTypes.INT;
            col._friendly_name = "Ekran";   
            col._description = "Identyfikator ekranu POS wyświetlanego podczas obslugi rachunku związanego z danym typem otwarcia.";   
            table.AddColumn(col);

            // This column links to SAU_SposobyAutoryzacjiTransakcji through the last foreign key
            // below. Its friendly name says it is the authorisation that allows opening.
            col = new DBColumn();
            col._name = "TOR_SAUIDPrzedOtwarciem";
            col._type = DBTypes.TINYINT;
            col._friendly_name = "Autoryzacja pozwalająca na otwarcie";
            table.AddColumn(col);

            // TOR_Timestamp is a row version that SQL Server sets on each insert and update. It is
            // the only column here without a friendly name.
            col = new DBColumn();
            col._name = "TOR_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);

            DBIndex inx = new DBIndex();
            inx = new DBIndex();
            inx._name = "PK_TOR_TypyOtwarciaRachunku";
            inx._is_unique = true;
            inx._is_primary_key = true;
            inx._is_clustered = true;
            inx._is_constraint = true;
            // The clustered primary key covers TOR_ID alone. TOR_Skrot and TOR_Nazwa are required,
            // but no index here keeps them unique.
            inx.AddField(1, "TOR_ID", false, false);
            table.AddIndex(inx);

            DBCheckConstraint chck = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            // Five foreign keys follow, one for each link column declared above. TOR_VATNr and
            // TOR_Kolor get none.
            fk = new DBForeignKey();
            fk._name = "FK_NV_TOR_TypyOtwarciaRachunku_FRB_FormyRabatowania";
            fk._parent_column = "TOR_FRBID";
            fk._referenced_object = "FRB_FormyRabatowania";
            fk._referenced_column = "FRB_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TOR_TypyOtwarciaRachunku_CEN_Cenniki";
            fk._parent_column = "TOR_CENID";
            fk._referenced_object = "CEN_Cenniki";
            fk._referenced_column = "CEN_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TOR_TypyOtwarciaRachunku_EKR_Ekrany";
            fk._parent_column = "TOR_EKRID";
            fk._referenced_object = "EKR_Ekrany";
            fk._referenced_column = "EKR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_TOR_TypyOtwarciaRachunku_FPL_FormyPlatnosci";
            fk._parent_column = "TOR_FPLID";
            fk._referenced_object = "FPL_FormyPlatnosci";
            fk._referenced_column = "FPL_ID";
            table.AddForeignKey(fk);

            // The parent column is given as the string TOR_SAUIDPrzedOtwarciem, so it must stay in
            // step with the column declared above.
            fk = new DBForeignKey();
            fk._name = "FK_TOR_TypyOtwarciaRachunku_SAU_SposobyAutoryzacjiTransakcji";
            fk._parent_column = "TOR_SAUIDPrzedOtwarciem";
            fk._referenced_object = "SAU_SposobyAutoryzacjiTransakcji";
            fk._referenced_column = "SAU_ID";
            table.AddForeignKey(fk);

            return table;
        }
    }
}
