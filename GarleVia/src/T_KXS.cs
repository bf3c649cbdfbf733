/*
 * Builds and returns a new DBTable for KXS_KonXBrs, whose rows pair a KON_Kontrahenci row with a
 * BRS_BramkiStrefy row. It adds four columns, the clustered primary key on KXS_ID, and a foreign
 * key for each of the two link columns. No check constraints are added.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_KXS
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "KXS_KonXBrs";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KXS_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KXS_KONID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // Unlike KXS_KONID, KXS_BRSID does not set _is_nullable to false, so whether a row may
            // leave it empty depends on DBColumn's default. When it holds a value, the foreign key
            // below requires a matching BRS_ID.
            column._name = "KXS_BRSID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KXS_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KXB_KonXBrs";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            // The primary key covers KXS_ID alone, and no index covers the KXS_KONID and KXS_BRSID
            // pair, so the same pair may appear in several rows.
            index.AddField(1, "KXS_ID", false, false);
            table.AddIndex(index);
            #endregion
            #region Check Constraints
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            #endregion
            #region Foreign Keys 
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_KXB_KonXBrs_BRS_BramkiStrefy";
            foreignKey._parent_column = "KXS_BRSID";
            foreignKey._referenced_object = "BRS_BramkiStrefy";
            foreignKey._referenced_column = "BRS_ID";
            table.AddForeignKey(foreignKey);
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_KXB_KonXBrs_KON_Kontrahenci";
            // Every row must point at an existing KON_ID, because KXS_KONID is not nullable and is
            // bound by this key.
            foreignKey._parent_column = "KXS_KONID";
            foreignKey._referenced_object = "KON_Kontrahenci";
            foreignKey._referenced_column = "KON_ID";
            table.AddForeignKey(foreignKey);
            #endregion

            return table;
        }
    }
}
