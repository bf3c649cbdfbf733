/*
 * Describes the MXA_MagXArt table as a DBTable. Going by its friendly names, each row links an
 * article to a production warehouse, a venue where the order is placed, and a warehouse from which
 * raw materials are drawn. Five indexes are registered, among them a unique one on article plus
 * venue. Four foreign keys tie the ID columns to ART_Artykuly, LOK_Lokale and MAG_Magazyny, with
 * two of them both pointing at MAG_Magazyny.
 */
namespace GarleVia
{
    public class T_MXA
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "MXA_MagXArt";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "MXA_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "MXA_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Artykuł";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "MXA_MAGID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Magazyn produkcji";
            table.AddColumn(column);
            column = new DBColumn();
            // MXA_LOKID and MXA_MAGIDSurowcow are the only columns here that do not set
            // _is_nullable to false; the other four are required.
            column._name = "MXA_LOKID";
            column._type = DBTypes.INT;
            column._friendly_name = "Lokal w jakim składamy zamówienie";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "MXA_MAGIDSurowcow";
            column._type = DBTypes.INT;
            column._friendly_name = "Magazyn pobrania surowców";
            table.AddColumn(column);
            column = new DBColumn();
            // A non-nullable TIMESTAMP column without a friendly name.
            column._name = "MXA_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_MXA_ARTID";
            index.AddField(1, "MXA_ARTID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_MXA_MAGID";
            index.AddField(1, "MXA_MAGID", false, false);
            table.AddIndex(index);
            // The first argument of AddField gives each field's place in the key, so MXA_ARTID
            // leads and MXA_MAGID comes second. Rows are therefore ordered by article first and by
            // warehouse within each article.
            index = new DBIndex();
            index._name = "IX_MXAMAGART";
            index.AddField(1, "MXA_ARTID", false, false);
            index.AddField(2, "MXA_MAGID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // Unique over the pair (MXA_ARTID, MXA_LOKID). If article 5 at venue 2 already exists,
            // a second article 5 at venue 2 is rejected, while article 5 at venue 3 or article 6
            // at venue 2 is accepted. One article can therefore have several rows only when their
            // venues differ. This is the only index in these files with a fill factor, set to 75.
            index._name = "MXA_UnikalnyIndex";
            index._is_unique = true;
            index._index_fill_factor = 75;
            index.AddField(1, "MXA_ARTID", false, false);
            index.AddField(2, "MXA_LOKID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_MXA_MagXArt";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "MXA_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            key = new DBForeignKey();
            key._name = "FK_CD_MXA_MagXArt_ART_Artykuly";
            key._parent_column = "MXA_ARTID";
            key._referenced_object = "ART_Artykuly";
            key._referenced_column = "ART_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_MXA_MagXArt_LOK_Lokale";
            key._parent_column = "MXA_LOKID";
            key._referenced_object = "LOK_Lokale";
            key._referenced_column = "LOK_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            // MXA_MAGID and MXA_MAGIDSurowcow both reference MAG_Magazyny.MAG_ID under key names
            // that differ only by the trailing 1. Each must match an existing warehouse, and
            // nothing here stops the two from naming the same one.
            key._name = "FK_MXA_MagXArt_MAG_Magazyny";
            key._parent_column = "MXA_MAGID";
            key._referenced_object = "MAG_Magazyny";
            key._referenced_column = "MAG_ID";
            table.AddForeignKey(key);
            key = new DBForeignKey();
            key._name = "FK_MXA_MagXArt_MAG_Magazyny1";
            key._parent_column = "MXA_MAGIDSurowcow";
            key._referenced_object = "MAG_Magazyny";
            key._referenced_column = "MAG_ID";
            table.AddForeignKey(key);
            return table;
        }
    }
}
