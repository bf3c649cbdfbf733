/*
 * Builds and returns a new DBTable for LAL_LicznikiAlkoholi, with an INT key, a fixed-length
 * symbol, a name and a timestamp. Its only index is the clustered primary key on LAL_ID. No check
 * constraints or foreign keys are added.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_LAL
    {
        public static DBTable CreateTable(){
			DBTable table = new DBTable();
			#region Table attributes
			table._Name = "LAL_LicznikiAlkoholi";
			#endregion

			#region Columns
			DBColumn column = new DBColumn();
			column = new DBColumn();
			column._name = "LAL_ID";
			column._type = DBTypes.INT ;
			column._is_nullable = false;
			// Every column in this table sets _is_nullable to false, so none of the four may hold
			// null.
			column._column_prefix = DBColumnPrefixes.HIDE ;
			column._friendly_name = "Identyfikator licznika alkoholi";
			column._description = @"Identyfikator licznika alkoholi";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = "LAL_Skrot";
			// NCHAR_10_ is fixed length, so a two-letter symbol such as "PW" is stored padded with
			// spaces to ten characters.
			column._type = DBTypes.NCHAR_10_ ;
			column._is_nullable = false;
			column._friendly_name = "Symbol";
			column._description = @"Symbol (skrót nazwy) licznika alkoholi";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = "LAL_Nazwa";
			column._type = DBTypes.NVARCHAR_50_ ;
			column._is_nullable = false;
			column._friendly_name = "Nazwa";
			column._description = @"Nazwa licznika alkoholi";
			table.AddColumn(column);
			column = new DBColumn();
			column._name = "LAL_Timestamp";
			column._type = DBTypes.TIMESTAMP ;
			column._is_nullable = false;
			table.AddColumn(column);
			#endregion
			#region Primary Key and Indexes

			DBIndex index= new DBIndex();
			index = new DBIndex();
			// Nothing makes LAL_Skrot or LAL_Nazwa unique, so two rows may carry the same symbol.
			index._name = "PK_LAL_LicznikiAlkoholi";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "LAL_ID",false, false);
			table.AddIndex(index);
			#endregion
			#region Check Constraints
			DBCheckConstraint checkConstraint= new DBCheckConstraint();
			#endregion
			#region Foreign Keys 
			DBForeignKey foreignKey = new DBForeignKey();
			#endregion

			return table;
		}
    }
}
