/*
 * Builds the in-memory definition of the ACU_ArtykulyCenyUzgodnione table and returns it as a new
 * DBTable. It adds nine columns, then three indexes, one CHECK constraint and three foreign keys,
 * in that order. A new object is created before each one is filled in, so reusing the local
 * variable never alters an entry already added. Fields left unset keep DBColumn's defaults, so a
 * column that does not set _is_nullable has it false, like those that set it.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class T_ACU
    {
        public static DBTable CreateTable()
        {
            DBTable t_ACU = new DBTable();
            t_ACU._Name = "ACU_ArtykulyCenyUzgodnione";
            DBColumn t_Kol = new DBColumn();
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_ID";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_ARTID";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_KONID";
            t_Kol._type = DBTypes.INT;
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_Zawartosc";
            t_Kol._type = DBTypes.DECIMAL_9_3_;
            t_Kol._is_nullable = false;
            // The default text keeps its double parentheses because DBColumn.IsEqual compares it
            // literally. A default of 1 also meets the CHECK below, which needs ACU_Zawartosc
            // above 0.
            t_Kol._default_value = "((1))";
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_DataOd";
            t_Kol._type = DBTypes.SMALLDATETIME;
            t_Kol._is_nullable = false;
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_LOKID";
            t_Kol._type = DBTypes.INT;
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_Cena";
            t_Kol._type = DBTypes.DECIMAL_19_6_;
            t_Kol._is_nullable = false;
            t_Kol._default_value = "((0))";
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_KOD";
            t_Kol._type = DBTypes.NVARCHAR_50_;
            t_ACU.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ACU_Timestamp";
            t_Kol._type = DBTypes.TIMESTAMP;
            t_Kol._is_nullable = false;
            t_ACU.AddColumn(t_Kol);
            DBIndex t_Ind = new DBIndex();
            t_Ind = new DBIndex();
            t_Ind._name = "ix_acu_artid";
            t_Ind.AddField(1, "ACU_ARTID", false, false);
            t_ACU.AddIndex(t_Ind);
            // Uniqueness spans article, location, contractor, quantity and start date, so a second
            // price row for the same article, location, contractor and quantity needs a different
            // ACU_DataOd.
            t_Ind = new DBIndex();
            t_Ind._name = "IX_ACU_UnikalnoscCeny";
            t_Ind._is_unique = true;
            t_Ind._index_fill_factor = 75;
            t_Ind.AddField(1, "ACU_ARTID", false, false);
            t_Ind.AddField(2, "ACU_LOKID", false, false);
            t_Ind.AddField(3, "ACU_KONID", false, false);
            t_Ind.AddField(4, "ACU_Zawartosc", false, false);
            t_Ind.AddField(5, "ACU_DataOd", false, false);
            t_Ind.AddField(1006, "ACU_Cena", false, true);
            t_ACU.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            // The primary key is a clustered constraint on ACU_ID alone, separate from the
            // price-uniqueness index.
            t_Ind._name = "PK_ACU_ArtykulyCenyUzgodnione";
            t_Ind._is_unique = true;
            t_Ind._is_primary_key = true;
            t_Ind._is_clustered = true;
            t_Ind._is_constraint = true;
            t_Ind.AddField(1, "ACU_ID", false, false);
            t_ACU.AddIndex(t_Ind);
            DBCheckConstraint t_Chk = new DBCheckConstraint();
            t_Chk = new DBCheckConstraint();
            t_Chk._name = "CK_ACU_ZawartoscWiekszaOdZeraIDataWiekszaOdPoczatku";
            // A row passes only when ACU_Zawartosc is above 0 and ACU_DataOD is after a fixed
            // start date; on quantity, 0.5 passes and 0 fails.
            t_Chk._text = "([ACU_Zawartosc]>(0) AND [ACU_DataOD]>'2000.01.01')";
            t_ACU.AddCheckConstraint(t_Chk);
            DBForeignKey t_Fkey = new DBForeignKey();
            t_Fkey = new DBForeignKey();
            // Each key links one ACU column to the ID column of another table.
            // DBForeignKey.IsEqual compares the names, so renaming a key makes it unequal.
            t_Fkey._name = "FK_CD_ACU_ArtykulyCenyUzgodnione_ART_Artykuly";
            t_Fkey._parent_column = "ACU_ARTID";
            t_Fkey._referenced_object = "ART_Artykuly";
            t_Fkey._referenced_column = "ART_ID";
            t_ACU.AddForeignKey(t_Fkey);
            t_Fkey = new DBForeignKey();
            t_Fkey._name = "FK_CD_ACU_ArtykulyCenyUzgodnione_KON_Kontrahenci";
            t_Fkey._parent_column = "ACU_KONID";
            t_Fkey._referenced_object = "KON_Kontrahenci";
            t_Fkey._referenced_column = "KON_ID";
            t_ACU.AddForeignKey(t_Fkey);
            t_Fkey = new DBForeignKey();
            t_Fkey._name = "FK_CD_ACU_ArtykulyCenyUzgodnione_LOK_Lokale";
            t_Fkey._parent_column = "ACU_LOKID";
            t_Fkey._referenced_object = "LOK_Lokale";
            t_Fkey._referenced_column = "LOK_ID";
            t_ACU.AddForeignKey(t_Fkey);
            return t_ACU;
        }
    }
}
