/*
 * Builds and returns a new DBTable for KID_KontrahenciInformacjeDodatkowe, with an INT key, two
 * text columns and a timestamp. Its only index is the clustered primary key on KID_ID. No check
 * constraint or foreign key is added, so nothing in this description ties KID_ID to another table.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_KID
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "KID_KontrahenciInformacjeDodatkowe";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KID_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KID_KodDodatkowy";
            column._type = DBTypes.NVARCHAR_200_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KID_UnikalnyIdentyfikator";
            // This column is VARCHAR_50_, a non-Unicode type, while KID_KodDodatkowy is NVARCHAR.
            // Both text columns leave _is_nullable unset and take DBColumn's own default.
            column._type = DBTypes.VARCHAR_50_;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KID_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KID_KontrahenciInformacjeDodatkowe";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KID_ID", false, false);
            table.AddIndex(index);
            #endregion
            #region Check Constraints
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            #endregion
            #region Foreign Keys 
            DBForeignKey foreignKey = new DBForeignKey();
            #endregion

            return table;
        }
    }
}
