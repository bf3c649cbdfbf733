/*
 * Describes the EST_EwidencjaStratTypyStrat table as a DBTable for the TortaDor schema classes.
 * CreateTable adds four columns, then a clustered primary key on EST_ID, and returns the result.
 * The check constraint and foreign key objects are created but never added, so the table declares
 * neither and is not tied to other tables from here.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    /// <summary>
    /// Dictionary of loss types, each with an average cost.
    /// </summary>
    public class T_EST
    {
        /// <summary>
        /// Builds a new DBTable on every call; nothing is cached or shared between calls.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "EST_EwidencjaStratTypyStrat";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            // Each column starts from a fresh DBColumn, so no setting such as a default or prefix
            // carries over from the column before.
            column = new DBColumn();
            column._name = "EST_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            // "<H>" is used as the friendly name of hidden columns in this table, both here and
            // for the timestamp.
            column._friendly_name = "<H>";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "EST_Nazwa";
            // Required and up to 50 characters, with no unique index, so two loss types may share
            // one name.
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "EST_Cena";
            // DECIMAL(9,2) holds up to 9999999.99 and defaults to 0; no check constraint stops
            // negative costs.
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Średni koszt";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "EST_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_EST_EwidencjaStratTypyStrat";
            index._is_unique = true;
            index._is_primary_key = true;
            // Clustered on EST_ID, so rows are stored in identifier order.
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "EST_ID", false, false);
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
