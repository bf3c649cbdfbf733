/*
 * Builds the DBTable for DSA_DokumentySprzedazyAutomatycznieGenerowanePP, whose rows pair a
 * DSA_DSNID value with a DSA_DMNID value, and returns it. All five columns are non-nullable, both
 * link columns are indexed, and only DSA_DSNID gets a foreign key.
 */
namespace GarleVia
{
  public class T_DSA
  {
    public static DBTable CreateTable()
    {
      DBTable tab = new DBTable();
      tab ._Name = "DSA_DokumentySprzedazyAutomatycznieGenerowanePP";

      DBColumn col;

      col = new DBColumn();
      col._name = "DSA_ID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DSA_DSNID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DSA_DMNID";
      col._type = DBTypes.BIGINT;
      col._is_nullable = false;
      tab.AddColumn(col);

      // Non-nullable with no default, so each insert must provide DSA_CzyWyslane.
      col = new DBColumn();
      col._name = "DSA_CzyWyslane";
      col._type = DBTypes.BIT;
      col._is_nullable = false;
      tab.AddColumn(col);

      col = new DBColumn();
      col._name = "DSA_Timestamp";
      col._type = DBTypes.TIMESTAMP;
      col._is_nullable = false;
      tab.AddColumn(col);

      DBIndex idx;

      // Separate single-column indexes let lookups start from either side of the pair; neither is
      // unique, so a given DSA_DMNID or DSA_DSNID value can repeat across rows.
      idx = new DBIndex();
      idx._name = "IX_DSA_DMNID";
      idx.AddField(1, "DSA_DMNID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "IX_DSA_DSNID";
      idx.AddField(1, "DSA_DSNID", false, false);
      tab.AddIndex(idx);

      idx = new DBIndex();
      idx._name = "PK_DSA_DokumentySprzedazyAutomatycznieGenerowanePP";
      idx._is_unique = true;
      idx._is_primary_key = true;
      idx._is_clustered = true;
      idx._is_constraint = true;
      idx.AddField(1, "DSA_ID", false, false);
      tab.AddIndex(idx);

      DBForeignKey fk;

      // This constraint requires every DSA_DSNID to exist as a DSN_ID in
      // DSN_DokumentySprzedazyNaglowki.
      fk = new DBForeignKey();
      fk._name = "FK_DSA_DokumentySprzedazyAutomatycznieGenerowanePP_DSN_DokumentySprzedazyNaglowki";
      fk._parent_column = "DSA_DSNID";
      fk._referenced_object = "DSN_DokumentySprzedazyNaglowki";
      fk._referenced_column = "DSN_ID";
      tab.AddForeignKey(fk);


      return tab;
    }
  }
}
