/*
 * Builds a DBTable description of RXB_RopXRozXArt, a link table whose rows tie one RXB_ROPID value
 * and one RXB_ROZID value to an RXB_ARTID value, each checked by a foreign key. Besides the
 * clustered primary key on RXB_ID, a unique two-field index makes each ROPID and ROZID pair
 * unique, which shapes what the rows can hold. Each call returns a new DBTable.
 */
namespace GarleVia
{
    public class T_RXB
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "RXB_RopXRozXArt";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "RXB_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // Only the ID column is given DBColumnPrefixes.HIDE, with a friendly name that starts
            // with a space; the other columns get friendly names alone.
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RXB_ROPID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Rodzaj pobytu";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RXB_ROZID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Rodzaj zasobów";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RXB_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Artykuł sprzedawany";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "RXB_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // The unique index lists RXB_ROPID as field 1 and RXB_ROZID as field 2. A pair such as
            // ROPID 3 with ROZID 7 can therefore appear in at most one row, and that row's
            // RXB_ARTID is the single article for the pair. A second row for (3, 7) with another
            // article is rejected, while (3, 8) is allowed.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_RXB_ROPROZ";
            index._is_unique = true;
            index.AddField(1, "RXB_ROPID", false, false);
            index.AddField(2, "RXB_ROZID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_RXP_RopXRozXArt";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "RXB_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            // All three data columns are non-nullable and each is the parent of one foreign key
            // below, so every row must point at existing ART, ROP and ROZ rows.
            DBForeignKey foreign_key = new DBForeignKey();
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RXP_RopXRozXArt_ART_Artykuly";
            foreign_key._parent_column = "RXB_ARTID";
            foreign_key._referenced_object = "ART_Artykuly";
            foreign_key._referenced_column = "ART_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RXP_RopXRozXArt_ROP_RodzajePobytu";
            foreign_key._parent_column = "RXB_ROPID";
            foreign_key._referenced_object = "ROP_RodzajePobytu";
            foreign_key._referenced_column = "ROP_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_RXP_RopXRozXArt_ROZ_RodzajeZasobow";
            foreign_key._parent_column = "RXB_ROZID";
            foreign_key._referenced_object = "ROZ_RodzajeZasobow";
            foreign_key._referenced_column = "ROZ_ID";
            table.AddForeignKey(foreign_key);
            return table;
        }
    }
}
