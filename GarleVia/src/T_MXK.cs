/*
 * Builds the DBTable for MXK_MagXKon. Each row pairs one MAG_Magazyny row with one KON_Kontrahenci
 * row and stores the code that contractor uses for it. The table has a surrogate key MXK_ID, a
 * unique index that allows each pair only once, a non-unique index for lookups by contractor and
 * code, and two foreign keys.
 */
namespace GarleVia
{
  public class T_MXK
  {
    public static DBTable CreateTable()
    {
      //---------------------------------------------//
      DBTable table = new DBTable();
      table._Name = "MXK_MagXKon";
      //---------------------------------------------//
      DBColumn c1 = new DBColumn();

      c1 = new DBColumn();
      c1._name = "MXK_ID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = " ID";
      table.AddColumn(c1);

      c1 = new DBColumn();
      // MXK_MAGID and MXK_KONID are both required, and each is the parent column of one of the
      // foreign keys below.
      c1._name = "MXK_MAGID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      c1._friendly_name = "Magazyn";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "MXK_KONID";
      c1._type = DBTypes.INT;
      c1._is_nullable = false;
      c1._friendly_name = "Kontrahent";
      table.AddColumn(c1);

      c1 = new DBColumn();
      // MXK_KodMagazynu is required but not unique on its own. It is only the second key column of
      // IX_MXK_KONIDKOD.
      c1._name = "MXK_KodMagazynu";
      c1._type = DBTypes.NVARCHAR_50_;
      c1._is_nullable = false;
      c1._friendly_name = "Oznaczenie u kontrahenta";
      table.AddColumn(c1);

      c1 = new DBColumn();
      c1._name = "MXK_Timestamp";
      c1._type = DBTypes.TIMESTAMP;
      c1._is_nullable = false;
      c1._column_prefix = DBColumnPrefixes.HIDE;
      c1._friendly_name = " Timestamp";
      table.AddColumn(c1);

      //---------------------------------------------//
      DBIndex i1 = new DBIndex();

      i1 = new DBIndex();
      // Non-unique index with MXK_KONID in position 1 and MXK_KodMagazynu in position 2; that
      // order suits searches that filter on the contractor first. Because the index is not unique,
      // one contractor may use the same code for two different MXK_MAGID values.
      i1._name = "IX_MXK_KONIDKOD";
      i1.AddField(1, "MXK_KONID", false, false);
      i1.AddField(2, "MXK_KodMagazynu", false, false);
      table.AddIndex(i1);

      i1 = new DBIndex();
      i1._name = "IX_MXK_KONIDMAGID";
      // Unique on MXK_MAGID then MXK_KONID. Example: inserting (3, 7) twice fails on the second
      // row, while (3, 7) and (3, 8) can both exist.
      i1._is_unique = true;
      i1.AddField(1, "MXK_MAGID", false, false);
      i1.AddField(2, "MXK_KONID", false, false);
      table.AddIndex(i1);

      i1 = new DBIndex();
      i1._name = "PK_MXK_MagXKon";
      i1._is_unique = true;
      i1._is_primary_key = true;
      i1._is_clustered = true;
      i1._is_constraint = true;
      // MXK_ID is the clustered primary key, separate from the unique pair above. Rows are
      // therefore addressed by MXK_ID, while uniqueness of the pair is enforced by
      // IX_MXK_KONIDMAGID.
      i1.AddField(1, "MXK_ID", false, false);
      table.AddIndex(i1);
      //---------------------------------------------//
      DBCheckConstraint ck1 = new DBCheckConstraint();
      //---------------------------------------------//
      DBForeignKey fk1 = new DBForeignKey();

      fk1 = new DBForeignKey();
      // Each of the two foreign keys checks one side of the pair: this one checks MXK_KONID
      // against KON_ID, and the next checks MXK_MAGID against MAG_ID.
      fk1._name = "FK_MXK_MagXKon_KON_Kontrahenci";
      fk1._parent_column = "MXK_KONID";
      fk1._referenced_object = "KON_Kontrahenci";
      fk1._referenced_column = "KON_ID";
      table.AddForeignKey(fk1);

      fk1 = new DBForeignKey();
      fk1._name = "FK_MXK_MagXKon_MAG_Magazyny";
      fk1._parent_column = "MXK_MAGID";
      fk1._referenced_object = "MAG_Magazyny";
      fk1._referenced_column = "MAG_ID";
      table.AddForeignKey(fk1);

      //---------------------------------------------//
      return table;
      //---------------------------------------------//
    }
  }
}
