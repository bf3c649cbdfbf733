/*
 * Describes LXP_LokXPrn, which assigns promotions to venues; each row pairs one LXP_LOKID with one
 * LXP_PRNID. CreateTable adds the columns, one index per side, a unique index on the pair, a
 * clustered primary key on LXP_ID and foreign keys to both tables, then returns the DBTable.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //LXP_LokXPrn 	 	

    //<summary>
    //Przypisanie promocji do lokali, relacja LOK_Lokale / PRN_PromocjeNaglowki
    //</summary>
    public class T_LXP {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "LXP_LokXPrn";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "LXP_ID";
            column._type = DBTypes.INT;
            // The row id is separate from the pair, so the primary key alone does not stop
            // duplicate assignments; the unique index below does.
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Indeks w tabeli przypisan promocji do lokali";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LXP_LOKID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Lokal";
            column._description = "Lokal, do którego promocja jest przypisana";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "LXP_PRNID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Promocja";
            column._description = "Promocja przypisana do lokalu";
            dbTable.AddColumn(column);
            
            column = new DBColumn();
            column._name = "LXP_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_LXP_LOKID";
            // A non-unique index for finding all promotions of one venue.
            index.AddField(1, "LXP_LOKID", false, false);
            dbTable.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_LXP_PRNID";
            // Serves lookups by promotion. The unique index below starts with LXP_LOKID, so it
            // cannot serve a search on LXP_PRNID alone.
            index.AddField(1, "LXP_PRNID", false, false);
            dbTable.AddIndex(index);

            index = new DBIndex();
            // Unique over (LOKID, PRNID), so a promotion is assigned to a venue at most once.
            // Venue 4 with promotion 9 a second time is rejected, while venue 4 with promotion 10,
            // or venue 5 with promotion 9, is accepted.
            index._name = "IX_LXP_UNikalny";
            index._is_unique = true;
            index.AddField(1, "LXP_LOKID", false, false);
            index.AddField(2, "LXP_PRNID", false, false);
            dbTable.AddIndex(index);

            index = new DBIndex();
            index._name = "PK_LXP_LokXPrn";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "LXP_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_LXP_LokXPrn_LOK_Lokale";
            // Each LXP_LOKID must name an existing LOK_Lokale.LOK_ID, and each LXP_PRNID an
            // existing PRN_PromocjeNaglowki.PRN_ID. Both referenced tables must exist before the
            // keys are created.
            foreignKey._parent_column = "LXP_LOKID";
            foreignKey._referenced_object = "LOK_Lokale";
            foreignKey._referenced_column = "LOK_ID";            
            dbTable.AddForeignKey(foreignKey);
            
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_LXP_LokXPrn_PRN_PromocjeNaglowki";
            foreignKey._parent_column = "LXP_PRNID";
            foreignKey._referenced_object = "PRN_PromocjeNaglowki";
            foreignKey._referenced_column = "PRN_ID";       
            dbTable.AddForeignKey(foreignKey);

            return dbTable;
        }
    }
}
