/*
 * Builds the DBTable for OPR_Operatorzy. It defines thirty columns covering names, login
 * credentials, links to other tables and BIT flags. It then adds five indexes: non-unique indexes
 * on card, Windows user and PIN, a unique login index, and the clustered primary key. Finally it
 * adds a check that OPR_ID is above zero and six foreign keys. OPR_Haslo, OPR_Karta and OPR_PIN
 * carry the PASSWORD prefix instead of HIDE. Each call returns a newly built DBTable.
 */
namespace GarleVia //Operatorzy
{
  public class T_OPR
  {
    public static DBTable CreateTable()
    {
      //---------------------------------------------//
      DBTable table = new DBTable();
      table._Name = "OPR_Operatorzy";
      //---------------------------------------------//
      DBColumn c1 = new DBColumn();

      c1 = new DBColumn();
      // OPR_ID is non-nullable with no default set here, and CK_OPR_IDWiekszeOdZera below limits
      // it to values above 0.
      c1._name = "OPR_ID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "Indeks";
      c1._description = "Identyfikator operatora.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Skrot";
      // OPR_Skrot uses the same NCHAR_10_ type as OPR_Login. It is required, but nothing here
      // makes it unique.
      c1._type = DBTypes.NCHAR_10_;
      c1._is_nullable = false;
      c1._friendly_name = "Symbol";
      c1._description = "Symbol operatora.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Imie";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._is_nullable = false;
      c1._friendly_name = "Imię";
      c1._description = "Imię operatora.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Nazwisko";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._is_nullable = false;
      c1._friendly_name = "Nazwisko";
      c1._description = " Nazwisko operatora.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Telefon";
      c1._type = DBTypes.NVARCHAR_50_;
      // OPR_Telefon leaves _is_nullable unset, as do the other optional-looking columns below.
      // Their nullability comes from DBColumn's initial value, not from this code.
      c1._friendly_name = "Telefon";
      c1._description = "Numer telefonu kontaktowego do operatora";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_OPGID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      // Default 1 points new operators at OPG_ID 1 through FK_OPR_Operatorzy_OPG_OperatorzyGrupy.
      // An insert that relies on this default therefore needs that row to exist in
      // OPG_OperatorzyGrupy.
      c1._default_value = "((1))";
      c1._friendly_name = "Grupa operatorów";
      c1._description = "Identyfikator grupy operatorów, do których należy dany operator.";

      table.AddColumn(c1);
      c1 = new DBColumn();
      c1._name = "OPR_JEZID";
      c1._type = DBTypes.TINYINT;
      c1._is_nullable = false;
      // Same pattern as OPR_OPGID: it is non-nullable with a default of 1, and the foreign key to
      // JEZ_Jezyki requires a JEZ_ID of 1 whenever the default is used.
      c1._default_value = "((1))";
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "Język";
      c1._description = " Język napisów w aplikacji operatora (o ile istnieje).";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Login";
      // OPR_Login is required, and IX_OPR_UnikalnyLogin makes it unique. A second operator with an
      // existing login is rejected.
      c1._type = DBTypes.NCHAR_10_;
      c1._is_nullable = false;
      c1._friendly_name = "Login";
      c1._description = "Login operatora.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Haslo";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._is_nullable = false;
      // OPR_Haslo is the only one of the three PASSWORD-prefixed columns that is explicitly
      // non-nullable.
      c1._column_prefix = DBColumnPrefixes.PASSWORD;
      c1._friendly_name = "Hasło";
      c1._description = "Hasło operatora.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Karta";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._column_prefix = DBColumnPrefixes.PASSWORD;
      c1._friendly_name = " Karta";
      c1._description = "Odczytany zapis na karcie identyfikującej operatora.";

      table.AddColumn(c1);
      c1 = new DBColumn();
      c1._name = "OPR_PIN";
      c1._type = DBTypes.INT;
      // OPR_PIN is stored as an INT, so a PIN keeps no leading zeros: 0123 is stored as 123. It is
      // indexed by the non-unique IX_OPR_PIN.
      c1._column_prefix = DBColumnPrefixes.PASSWORD;
      c1._friendly_name = "PIN dla POSa";
      c1._description = " PIN do logowania operatora w programie POS.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_MaxIloscRachunkow";
      // SMALLINT with no default and no check constraint, so this table alone sets no lower or
      // upper limit on the count beyond the type's range.
      c1._type = DBTypes.SMALLINT;
      c1._friendly_name = "Maksymalna ilość otwartych rachunków";
      c1._description = "Ilość rachunków otwartych jaką operator może posiadać jednocześnie. ";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_KolorNaEkranieRachunkow";
      c1._type = DBTypes.INT;
      // OPR_KolorNaEkranieRachunkow is an INT whose default is -1, the only negative default in
      // this table.
      c1._default_value = "((-1))";
      c1._friendly_name = "Kolor rachunku";
      c1._description = "Kolor rachunku, którego właścicielem jest dany operator";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_SZUID";
      c1._type = DBTypes.INT;
      c1._friendly_name = "Szuflada";
      c1._description = " Identyfikator szuflady z której korzysta operator";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_CzyCRM";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      // OPR_CzyCRM and OPR_CzyUsuniety are hidden, non-nullable BIT flags defaulting to 0.
      // OPR_CzyZablokowany between them is not hidden.
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "Czy powiązany z CRM?";
      c1._description = "Czy pokazywać w CRM ";

      table.AddColumn(c1);
      c1 = new DBColumn();
      c1._name = "OPR_CzyZablokowany";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Zablokowany";
      c1._description = " Flaga określająca czy dany operator jest zablokowany.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_CzyUsuniety";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "Usunięty";
      c1._description = " Flaga określająca czy dany operator jest usunięty.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Opis";
      c1._type = DBTypes.NVARCHAR_1000_;
      c1._friendly_name = "Opis";
      c1._description = "Opis operatora.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_KodWSystemieKadrowym";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._friendly_name = "Kod w systemie kadrowym";
      c1._description = "Kod pracownika w systemie kadrowym firmy";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_GRKID";
      // OPR_GRKID is an optional link; it is the parent column of the foreign key to
      // GRK_GrafikKolory.
      c1._type = DBTypes.INT;
      c1._friendly_name = "Schemat kolorów grafika hotelu";
      c1._description = "Nazwa wybranego sposobu kolorowania grafika miejsc hotelowych";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Email";
      c1._type = DBTypes.NVARCHAR_200_;
      c1._friendly_name = "E-mail";
      c1._description = "Adres e-mail do pracownika";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_UzytkownikWindows";
      c1._type = DBTypes.NVARCHAR_100_;
      c1._friendly_name = "Nazwa użytkownika Windows";
      table.AddColumn(c1);

      c1 = new DBColumn();
      // OPR_MENID and OPR_STAIDInternet are INT links with no default. They are checked by the
      // foreign keys to MEN_Menu and STA_Stanowiska.
      c1._name = "OPR_MENID";
      c1._type = DBTypes.INT;
      c1._friendly_name = "Menu programu";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_StopkaMaila";
      c1._type = DBTypes.NVARCHAR_1000_;
      c1._friendly_name = "Stopka maila";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_STAIDInternet";
      c1._type = DBTypes.INT;
      c1._friendly_name = "Stanowisko dla operacji internetowych";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_NumerPagera";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._friendly_name = "Numer pagera";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_CzyMozliwaAutoryzacjaPrzezInternet";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Czy możliwa autoryzacja przez internet ?";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_CzyNowyTrybLogowania";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = " Tryb logowania";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Pojazd";
      c1._type = DBTypes.TINYINT;
      c1._is_nullable = false;
      // The friendly name lists the codes 1, 2 and 3, and the default of 1 is the first of them.
      // No check constraint in this table restricts the value to that set.
      c1._default_value = "((1))";
      c1._friendly_name = "Pojazd 1 Samochód,skuter 2 Rower 3 Pieszy";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "OPR_Timestamp";
      c1._type = DBTypes.TIMESTAMP;
      c1._is_nullable = false;
      table.AddColumn(c1);

      //---------------------------------------------//
      DBIndex i1 = new DBIndex();

      i1 = new DBIndex();
      i1._name = "IX_OPR_Karta";
      // IX_OPR_Karta, IX_OPR_NazwaUzytkownikaWindows and IX_OPR_PIN are not unique. As far as
      // these indexes go, two operators may share a card value, a Windows user name or a PIN.
      i1.AddField(1, "OPR_Karta", false, false);
      table.AddIndex(i1);

      i1 = new DBIndex();
      i1._name = "IX_OPR_NazwaUzytkownikaWindows";
      i1.AddField(1, "OPR_UzytkownikWindows", false, false);
      table.AddIndex(i1);

      i1 = new DBIndex();
      i1._name = "IX_OPR_PIN";
      i1.AddField(1, "OPR_PIN", false, false);
      table.AddIndex(i1);

      i1 = new DBIndex();
      i1._name = "IX_OPR_UnikalnyLogin";
      // Unique single-column index on OPR_Login. Inserting a second row with a login already in
      // use fails.
      i1._is_unique = true;
      i1.AddField(1, "OPR_Login", false, false);
      table.AddIndex(i1);

      i1 = new DBIndex();
      i1._name = "PK_OPR_Operatorzy";
      i1._is_unique = true;
      i1._is_primary_key = true;
      i1._is_clustered = true;
      i1._is_constraint = true;
      i1.AddField(1, "OPR_ID", false, false);
      // The primary key is clustered and declared as a constraint on OPR_ID alone. It is added
      // after the four secondary indexes.
      table.AddIndex(i1);
      //---------------------------------------------//
      DBCheckConstraint ck1 = new DBCheckConstraint();

      ck1 = new DBCheckConstraint();
      ck1._name = "CK_OPR_IDWiekszeOdZera";
      // OPR_ID 1 passes, while 0 or -3 are rejected, so no operator row can use 0 or a negative
      // id.
      ck1._text = "([OPR_ID]>(0))";
      table.AddCheckConstraint(ck1);
      //---------------------------------------------//
      DBForeignKey fk1 = new DBForeignKey();

      fk1 = new DBForeignKey();
      // Six foreign keys follow, one each for GRK, JEZ, MEN, OPG, STA and SZU. Only OPR_JEZID and
      // OPR_OPGID among their parent columns are explicitly non-nullable.
      fk1._name = "FK_OPR_Operatorzy_GRK_GrafikKolory";
      fk1._parent_column = "OPR_GRKID";
      fk1._referenced_object = "GRK_GrafikKolory";
      fk1._referenced_column = "GRK_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      fk1._name = "FK_OPR_Operatorzy_JEZ_Jezyki";
      fk1._parent_column = "OPR_JEZID";
      fk1._referenced_object = "JEZ_Jezyki";
      fk1._referenced_column = "JEZ_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      fk1._name = "FK_OPR_Operatorzy_MEN_Menu";
      fk1._parent_column = "OPR_MENID";
      fk1._referenced_object = "MEN_Menu";
      fk1._referenced_column = "MEN_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      fk1._name = "FK_OPR_Operatorzy_OPG_OperatorzyGrupy";
      fk1._parent_column = "OPR_OPGID";
      fk1._referenced_object = "OPG_OperatorzyGrupy";
      fk1._referenced_column = "OPG_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      fk1._name = "FK_OPR_Operatorzy_STA_Stanowiska";
      fk1._parent_column = "OPR_STAIDInternet";
      fk1._referenced_object = "STA_Stanowiska";
      fk1._referenced_column = "STA_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      // Points OPR_SZUID at SZU_Szuflady.SZU_ID. It is the last constraint added before the
      // finished table is returned.
      fk1._name = "FK_OPR_Operatorzy_SZU_Szuflady";
      fk1._parent_column = "OPR_SZUID";
      fk1._referenced_object = "SZU_Szuflady";
      fk1._referenced_column = "SZU_ID";
      table.AddForeignKey(fk1);

      //---------------------------------------------//
      return table;
      //---------------------------------------------//
    }
  }
}
