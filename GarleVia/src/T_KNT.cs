/*
 * Builds the DBTable for KNT_KontrahenciNotatki and returns it; every call starts from a new
 * DBTable, so callers never share one instance. It adds ten columns, then a non-unique index on
 * the contractor column and the clustered primary key on KNT_ID, and finally one foreign key to
 * KON_Kontrahenci. Each note row therefore hangs off exactly one contractor row, and a contractor
 * may own any number of notes.
 */
namespace GarleVia
{
  public class T_KNT
  {
    public static DBTable CreateTable()
    {
      //---------------------------------------------//
      DBTable table = new DBTable();
      table._Name = "KNT_KontrahenciNotatki";
      //---------------------------------------------//
      DBColumn c1 = new DBColumn();

      c1 = new DBColumn();
      // KNT_ID is non-nullable and has no default set here, so whatever inserts rows must supply
      // it. It is the single key column of PK_KNT_KontrahenciNotatki below.
      c1._name = "KNT_ID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "Indeks";
      c1._description = "Identyfikator tabeli notatek o kontrahencie.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      // KNT_KONID is required and is the parent column of the foreign key to
      // KON_Kontrahenci.KON_ID, so a note cannot exist without a contractor value. IX_KNT_KONID is
      // not unique, so many notes may share one value.
      c1._name = "KNT_KONID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      c1._friendly_name = "Kontrahent";
      c1._description = "Identyfikator kontrahenta, którego notatka dotyczy.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_CzyUkryta";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      // Every BIT flag in this table defaults to 0 except KNT_CzyWysylac, which defaults to 1.
      // Because all of them are non-nullable but have defaults, an insert may omit any of them.
      c1._default_value = "((0))";
      c1._friendly_name = "Ukryta";
      c1._description = "Czy notatka ukryta.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_CzyPodczasOtwarcia";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Pokaż podczas otwarcia";
      c1._description = "Pokazuje notatkę podczas otwarcia rachunku na danego kontrahenta.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_CzyPodczasZamkniecia";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Pokaż podczas zamknięcia";
      c1._description = " Pokazuje notatkę podczas zamknięcia rachunku otwartego na danego kontrahenta.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_CzyJednorazowo";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Jednorazowa";
      c1._description = "Czy notatka ma się pojawić jednorazowo, czyli po wyswietleniu zostaje ukryta.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_Tresc";
      c1._type = DBTypes.NVARCHAR_1000_;
      // KNT_Tresc is non-nullable with no default, so every insert must supply the text. Its
      // DBTypes value is NVARCHAR_1000_.
      c1._is_nullable = false;
      c1._friendly_name = "Notatka";
      c1._description = "Treść notatki.";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_CzyWysylac";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      // This is the only flag here that defaults to 1. It also carries the HIDE prefix and, unlike
      // most columns in this table, sets no description.
      c1._default_value = "((1))";
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "Czy wysyłać w synchronizacji w sieci lokali";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_CzyHotelowa";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Hotelowa<H>Czy możliwa do wykorzystania w hotelu";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KNT_Timestamp";
      c1._type = DBTypes.TIMESTAMP;
      c1._is_nullable = false;
      table.AddColumn(c1);

      //---------------------------------------------//
      DBIndex i1 = new DBIndex();

      i1 = new DBIndex();
      i1._name = "IX_KNT_KONID";
      // Single-column, non-unique index on KNT_KONID; field position 1 is its only key column.
      i1.AddField(1, "KNT_KONID", false, false);
      table.AddIndex(i1);

      i1 = new DBIndex();
      i1._name = "PK_KNT_KontrahenciNotatki";
      i1._is_unique = true;
      // The primary key is unique, clustered and declared as a constraint, all on KNT_ID alone.
      i1._is_primary_key = true;
      i1._is_clustered = true;
      i1._is_constraint = true;
      i1.AddField(1, "KNT_ID", false, false);
      table.AddIndex(i1);

      //---------------------------------------------//
      DBCheckConstraint ck1 = new DBCheckConstraint();
      //---------------------------------------------//
      DBForeignKey fk1 = new DBForeignKey();

      fk1 = new DBForeignKey();
      // Ties KNT_KONID to KON_ID in KON_Kontrahenci. That table and its KON_ID column must already
      // exist in the database before this constraint can be created there.
      fk1._name = "FK_CD_KNT_KontrahenciNotatki_KON_Kontrahenci";
      fk1._parent_column = "KNT_KONID";
      fk1._referenced_object = "KON_Kontrahenci";
      fk1._referenced_column = "KON_ID";
      table.AddForeignKey(fk1);

      //---------------------------------------------//
      return table;
      //---------------------------------------------//
    }
  }
}
