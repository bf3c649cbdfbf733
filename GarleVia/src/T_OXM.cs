/*
 * Describes OXM_OprXMag, which links operators to warehouses; each row pairs one OXM_OPRID with
 * one OXM_MAGID. CreateTable adds the columns, a non-unique index on each side, a clustered
 * primary key on a BIGINT row id and foreign keys to MAG_Magazyny and OPR_Operatorzy, then returns
 * the DBTable.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //OXM_OprXMag 	 	

    //<summary>
    //Magazyny powiązane z operatorami, funikcja uwarunkowana ustawieniem S4_CentralaOgraniczajDokumentyDlaOperatora
    //</summary>
    public class T_OXM {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "OXM_OprXMag";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "OXM_ID";
            // The row id is BIGINT, while both linked ids are INT.
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Identyfikator tabeli magazynów przypisanych do operatora";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OXM_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Operator";
            column._description = " Operator, do którego przypisany jest magazyn";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OXM_MAGID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Magazyn";
            column._description = " Magazyn, do którego przypisany jest operator";
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "OXM_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // A non-unique index for finding the operators linked to one warehouse. IX_OXM_OPRID
            // below serves the reverse lookup.
            index._name = "IX_OXM_MAGID";
            index.AddField(1, "OXM_MAGID", false, false);
            dbTable.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_OXM_OPRID";
            index.AddField(1, "OXM_OPRID", false, false);
            dbTable.AddIndex(index);

            // The primary key covers OXM_ID alone, and no index here covers the pair. Unlike
            // LXP_LokXPrn and IXS_IspXSta, the same operator and warehouse can therefore be linked
            // by two rows with different OXM_ID.
            index = new DBIndex();
            index._name = "PK_OXM_OprXMag";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "OXM_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();

            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            // Both keys require existing rows: OXM_MAGID in MAG_Magazyny.MAG_ID and OXM_OPRID in
            // OPR_Operatorzy.OPR_ID. Both columns are non-nullable, so each link names an existing
            // warehouse and operator, and both tables must exist before the keys are created.
            foreignKey._name = "FK_CD_OXM_OprXMag_MAG_Magazyny";
            foreignKey._parent_column = "OXM_MAGID";
            foreignKey._referenced_object = "MAG_Magazyny";
            foreignKey._referenced_column = "MAG_ID";
            dbTable.AddForeignKey(foreignKey);

            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_CD_OXM_OprXMag_OPR_Operatorzy";
            foreignKey._parent_column = "OXM_OPRID";
            foreignKey._referenced_object = "OPR_Operatorzy";
            foreignKey._referenced_column = "OPR_ID";
            dbTable.AddForeignKey(foreignKey);

            return dbTable;
        }
    }
}
