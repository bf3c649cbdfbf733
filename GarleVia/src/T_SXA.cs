/*
 * Builds a DBTable description of SXA_SsgXArt, whose rows pair a SMALLINT SXA_SSGID with an INT
 * SXA_ARTID and carry SXA_Ilosc and a bit flag. Both link columns get their own plain index and a
 * foreign key, next to the clustered primary key on SXA_ID. Each call returns a new DBTable.
 */
namespace GarleVia
{
    public class T_SXA
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "SXA_SsgXArt";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "SXA_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // SXA_SSGID uses SMALLINT, the same type as RSN_SSGID, because both reference SSG_ID
            // and a foreign key column must match the type of its key.
            column._name = "SXA_SSGID";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SXA_ARTID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SXA_Ilosc";
            // SXA_Ilosc and SXA_CzyWybrany are both required and have no default, so each row
            // needs explicit values for them.
            column._type = DBTypes.DECIMAL_9_3_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SXA_CzyWybrany";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "SXA_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            // The two indexes are separate single-column indexes without _is_unique. No index
            // covers the pair, so this definition does not stop one SSGID and ARTID pair from
            // appearing in several rows.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_SXA_ARTID";
            index.AddField(1, "SXA_ARTID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "IX_SXA_SSGID";
            index.AddField(1, "SXA_SSGID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_SsgXArt";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SXA_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint check_constraint = new DBCheckConstraint();
            DBForeignKey foreign_key = new DBForeignKey();
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_CD_SXA_SsgXArt_ART_Artykuly";
            foreign_key._parent_column = "SXA_ARTID";
            foreign_key._referenced_object = "ART_Artykuly";
            foreign_key._referenced_column = "ART_ID";
            table.AddForeignKey(foreign_key);
            foreign_key = new DBForeignKey();
            foreign_key._name = "FK_CD_SXA_SsgXArt_SSG_StanowiskaSprzedazyGrupy";
            foreign_key._parent_column = "SXA_SSGID";
            foreign_key._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            foreign_key._referenced_column = "SSG_ID";
            table.AddForeignKey(foreign_key);
            return table;
        }
    }
}
