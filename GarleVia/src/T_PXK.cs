/*
 * Builds PXK_PrnXKog, a link table between PRN_PromocjeNaglowki and KOG_KontrahenciGrupy, and
 * returns it. CreateTable adds an INT key, two INT reference columns and a timestamp, all
 * non-null. It then adds a clustered primary key on PXK_ID and one foreign key per reference
 * column. Each row pairs one PRN_ID with one KOG_ID. No index here makes that pair unique, so the
 * same pairing can appear in several rows.
 */
namespace GarleVia
{
    public class T_PXK
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "PXK_PrnXKog";
            DBColumn c = new DBColumn();
            c = new DBColumn();
            c._name = "PXK_ID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._column_prefix = DBColumnPrefixes.HIDE;
            c._friendly_name = "Indeks";
            c._description = "Indeks w tabeli przypisan promocji do grup kontrahentów";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "PXK_KOGID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._friendly_name = "Klienci";
            c._description = "Grupa kontrahentów, dla której promocja jest aktywna";

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "PXK_PRNID";
            c._type = DBTypes.INT;
            c._is_nullable = false;
            c._friendly_name = "Promocja";
            c._description = "Promocja przypisana do grupy kontrahentów";

            t.AddColumn(c);
            c = new DBColumn();
            c._name = "PXK_Timestamp";
            c._type = DBTypes.TIMESTAMP;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i = new DBIndex();
            i = new DBIndex();
            i._name = "PK_PXK_PrnXKog";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "PXK_ID", false, false);

            t.AddIndex(i);

            DBCheckConstraint ch = new DBCheckConstraint();

            // Each foreign key gives a column of this table and a referenced table and column by
            // name only. The database accepts the constraint only when the referenced column is a
            // key of matching type. So PXK_KOGID and PXK_PRNID must keep the same types as KOG_ID
            // and PRN_ID.
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_CD_PXK_PrnXKog_KOG_KontrahenciGrupy";
            fk._parent_column = "PXK_KOGID";
            fk._referenced_object = "KOG_KontrahenciGrupy";
            fk._referenced_column = "KOG_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_PXK_PrnXKog_PRN_PromocjeNaglowki";
            fk._parent_column = "PXK_PRNID";
            fk._referenced_object = "PRN_PromocjeNaglowki";
            fk._referenced_column = "PRN_ID";
            t.AddForeignKey(fk);

            return t;
        }
    }
}
