/*
 * Builds and returns a new DBTable for KXB_KonXBra, a link table whose rows pair a KON_Kontrahenci
 * row with a BRA_Bramki row through two INT columns. It adds four columns, the clustered primary
 * key on KXB_ID, and one foreign key for each link column. No check constraints are added.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_KXB
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "KXB_KonXBra";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KXB_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // Both link columns are not nullable, so every row must name both sides. The foreign
            // keys below require each named row to exist.
            column._name = "KXB_KONID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KXB_BRAID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KXB_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            // No index covers KXB_KONID or KXB_BRAID, and none is unique on them. The same pair
            // can therefore be stored twice, and lookups by either side get no index from this
            // description.
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KXB_KonXBra";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KXB_ID", false, false);
            table.AddIndex(index);
            #endregion
            #region Check Constraints
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            #endregion
            #region Foreign Keys 
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_KXB_KonXBra_BRA_Bramki";
            foreignKey._parent_column = "KXB_BRAID";
            foreignKey._referenced_object = "BRA_Bramki";
            foreignKey._referenced_column = "BRA_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_KXB_KonXBra_KON_Kontrahenci";
            // The key on KXB_KONID ties each row to an existing KON_ID, the same reference used by
            // the KXS_KonXBrs table.
            foreignKey._parent_column = "KXB_KONID";
            foreignKey._referenced_object = "KON_Kontrahenci";
            foreignKey._referenced_column = "KON_ID";
            table.AddForeignKey(foreignKey);
            #endregion

            return table;
        }
    }
}
