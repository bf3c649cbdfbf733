/*
 * Builds a new DBTable that describes the DXZ_DmnXZgz table and returns it. Each call creates its
 * own table, column, index, constraint and key objects, so calls share no state. The table is
 * filled in fixed stages: its name, seven columns, a plain index and the clustered primary key,
 * two check constraints, and then two foreign keys. Every column name quoted later as a string
 * must match a column added earlier.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_DXZ
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "DXZ_DmnXZgz";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "DXZ_ID";
            column._type = DBTypes.BIGINT ;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DXZ_DMNID";
            column._type = DBTypes.BIGINT ;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DXZ_ZGZID";
            column._type = DBTypes.INT ;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DXZ_POSID";
            column._type = DBTypes.TINYINT ;
            column._is_nullable = false;
            // The default is an SQL expression, so a row inserted without DXZ_POSID gets 1. As a
            // TINYINT this column holds 0 to 255, so any POS_Posilki ID referenced through the
            // foreign key below must fit that range.
            column._default_value = "((1))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DXZ_IloscOsob";
            column._type = DBTypes.DECIMAL_9_3_ ;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DXZ_CzyWyslane";
            column._type = DBTypes.BIT ;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "DXZ_Timestamp";
            column._type = DBTypes.TIMESTAMP ;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            DBIndex index= new DBIndex();
			index = new DBIndex();
			index._name = "IX_DXZ_DMNID";
			// The index is not marked unique, so several rows may share one DXZ_DMNID value.
			index.AddField(1, "DXZ_DMNID",false, false);
			table.AddIndex(index);
			index = new DBIndex();
			index._name = "PK_DXZ_DmnXZgz";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "DXZ_ID",false, false);
			table.AddIndex(index);
			#endregion
			#region Check Constraints
			DBCheckConstraint checkConstraint= new DBCheckConstraint();
			checkConstraint = new DBCheckConstraint();
			checkConstraint._name = "CK_DXZ_IDWiekszeOdZera";
			// A row whose DXZ_ID is 0 is rejected and one with 1 is accepted, so every key here is
			// positive.
			checkConstraint._text = @"([DXZ_ID]>(0))";
			table.AddCheckConstraint(checkConstraint);
			checkConstraint = new DBCheckConstraint();
			checkConstraint._name = "CK_DXZ_IloscOsobWiekszaOdZera";
			// The operator is >=, so 0 passes and only negative amounts such as -1 fail. A row
			// that omits this column gets the default 0 and still passes.
			checkConstraint._text = @"([DXZ_IloscOsob]>=(0))";
			table.AddCheckConstraint(checkConstraint);
			#endregion
			#region Foreign Keys 
			DBForeignKey foreignKey = new DBForeignKey();
			foreignKey = new DBForeignKey();
			foreignKey._name = "FK_DXZ_DmnXZgz_POS_Posilki";
			foreignKey._parent_column = "DXZ_POSID";
			foreignKey._referenced_object = "POS_Posilki";
			foreignKey._referenced_column = "POS_ID";
			table.AddForeignKey(foreignKey);
			foreignKey = new DBForeignKey();
			foreignKey._name = "FK_DXZ_DmnXZgz_ZGZ_ZywienieGrupyZywieniowe";
			foreignKey._parent_column = "DXZ_ZGZID";
			foreignKey._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
			foreignKey._referenced_column = "ZGZ_ID";
			table.AddForeignKey(foreignKey);
			#endregion

			return table;
		}
    }
}
