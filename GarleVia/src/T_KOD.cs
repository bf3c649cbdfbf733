/*
 * Builds the DBTable for KOD_KosztyDodatkowe with thirteen columns, a clustered primary key on
 * KOD_ID, one check constraint and four foreign keys. Each call to CreateTable returns a new,
 * independent object. The check constraint links two columns: KOD_CzyFakturaVAT may be 1 only when
 * KOD_ARTID holds a value. The foreign keys point at ART_Artykuly, FPL_FormyPlatnosci,
 * KON_Kontrahenci and WAL_Waluty.
 */
namespace GarleVia //KosztyDodatkowe
{
  public class T_KOD
  {
    public static DBTable CreateTable()
    {
      //---------------------------------------------//
      DBTable table = new DBTable();
      table._Name = "KOD_KosztyDodatkowe";
      //---------------------------------------------//
      DBColumn c1 = new DBColumn();

      c1 = new DBColumn();
      // KOD_ID is non-nullable with no default set here, so inserts must supply it. Its friendly
      // name is the bare "<H>" string.
      c1._name = "KOD_ID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = "<H>";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_Nazwa";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._is_nullable = false;
      c1._friendly_name = "Nazwa";
      table.AddColumn(c1);

      c1 = new DBColumn();
      // KOD_KwotaStala and KOD_WALIDStalej leave _is_nullable unset, unlike the flags below that
      // set it to false. Their nullability is therefore whatever DBColumn starts with, and both
      // get a default of 0.
      c1._name = "KOD_KwotaStala";
      c1._type = DBTypes.DECIMAL_19_6_;
      c1._default_value = "((0))";
      c1._friendly_name = "Stała kwota";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_WALIDStalej";
      // TINYINT currency key; it is the parent column of FK_KOD_KosztyDodatkowe_WAL_Waluty below.
      c1._type = DBTypes.TINYINT;
      c1._default_value = "((0))";
      c1._friendly_name = "Waluta stałej kwoty";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_CzyZaleznaOdTowaru";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Czy zależy od towaru ?";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_CzyDoliczacDoCenyTowaru";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Czy doliczać do ceny towaru ?";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_CzyFakturaVAT";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Czy wymagana faktura VAT ?";
      table.AddColumn(c1);

      c1 = new DBColumn();
      // KOD_KONID defaults to 0 and is the parent column of the foreign key to
      // KON_Kontrahenci.KON_ID.
      c1._name = "KOD_KONID";
      c1._type = DBTypes.INT;
      c1._default_value = "((0))";
      c1._friendly_name = "Domyślny kontrahent";
      table.AddColumn(c1);

      c1 = new DBColumn();
      // KOD_ARTID has no default, and it is the column the check constraint below tests for NULL.
      c1._name = "KOD_ARTID";
      c1._type = DBTypes.INT;
      c1._friendly_name = "Artykuł przypisany";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_FPLID";
      // KOD_FPLID is a TINYINT with no default, and it is the parent column of the foreign key to
      // FPL_FormyPlatnosci.
      c1._type = DBTypes.TINYINT;
      c1._friendly_name = "Domyślna forma płatności";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_TerminPlatnosciDni";
      // Non-nullable TINYINT that defaults to 0. As a TINYINT it can only hold whole values from 0
      // to 255.
      c1._type = DBTypes.TINYINT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Termin płatności dni";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_CzyZablokowany";
      c1._type = DBTypes.BIT;
      c1._is_nullable = false;
      c1._default_value = "((0))";
      c1._friendly_name = "Czy zablokowany ?";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "KOD_Timestamp";
      c1._type = DBTypes.TIMESTAMP;
      c1._is_nullable = false;
      table.AddColumn(c1);

      //---------------------------------------------//
      DBIndex i1 = new DBIndex();

      i1 = new DBIndex();
      i1._name = "PK_KOD_KosztyDodatkowe";
      i1._is_unique = true;
      i1._is_primary_key = true;
      i1._is_clustered = true;
      i1._is_constraint = true;
      i1.AddField(1, "KOD_ID", false, false);
      table.AddIndex(i1);
      //---------------------------------------------//
      DBCheckConstraint ck1 = new DBCheckConstraint();

      ck1 = new DBCheckConstraint();
      ck1._name = "CK_FakturaMusiMiecPrzypisanyTowar";
      // A row passes when the flag is 0 or an article is set. Examples: flag 0 with ARTID NULL
      // passes; flag 1 with ARTID 5 passes; flag 1 with ARTID NULL is rejected. To clear KOD_ARTID
      // on a flagged row, the flag must be set to 0 first or in the same update.
      ck1._text = "([KOD_CzyFakturaVAT]=(0) OR [KOD_ARTID] IS NOT NULL)";
      table.AddCheckConstraint(ck1);
      //---------------------------------------------//
      DBForeignKey fk1 = new DBForeignKey();

      fk1 = new DBForeignKey();
      // Points KOD_ARTID at ART_Artykuly.ART_ID. Together with the check constraint above, a row
      // with KOD_CzyFakturaVAT set to 1 must reference an article.
      fk1._name = "FK_KOD_KosztyDodatkowe_ART_Artykuly";
      fk1._parent_column = "KOD_ARTID";
      fk1._referenced_object = "ART_Artykuly";
      fk1._referenced_column = "ART_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      fk1._name = "FK_KOD_KosztyDodatkowe_FPL_FormyPlatnosci";
      fk1._parent_column = "KOD_FPLID";
      fk1._referenced_object = "FPL_FormyPlatnosci";
      fk1._referenced_column = "FPL_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      fk1._name = "FK_KOD_KosztyDodatkowe_KON_Kontrahenci";
      fk1._parent_column = "KOD_KONID";
      fk1._referenced_object = "KON_Kontrahenci";
      fk1._referenced_column = "KON_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      // Points KOD_WALIDStalej at WAL_Waluty.WAL_ID. The column's default of 0 is therefore
      // checked against that table like any other value.
      fk1._name = "FK_KOD_KosztyDodatkowe_WAL_Waluty";
      fk1._parent_column = "KOD_WALIDStalej";
      fk1._referenced_object = "WAL_Waluty";
      fk1._referenced_column = "WAL_ID";
      table.AddForeignKey(fk1);

      //---------------------------------------------//
      return table;
      //---------------------------------------------//
    }
  }
}
