/*
 * Builds and returns a new DBTable for IXU_IspXUdh. Each row links one
 * ISP_InternetoweSystemyRezerwacjiPolaczenia row to one UDH_UslugiDodatkoweHotel row and stores an
 * external index text for that pair. Each call creates five columns, a composite index, the
 * clustered primary key and two foreign keys, added in that order.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_IXU
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "IXU_IspXUdh";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "IXU_ID";
            column._type = DBTypes.INT ;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE ;
            column._friendly_name = "Indeks IXU";
            table.AddColumn(column);
            column = new DBColumn();
            // Both link columns are INT and not nullable, so every row must name both sides. The
            // INT type matches ISP_ID as T_ISP defines it.
            column._name = "IXU_ISPID";
            column._type = DBTypes.INT ;
            column._is_nullable = false;
            column._friendly_name = "Internetowy system rezerwacji";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "IXU_UDHID";
            column._type = DBTypes.INT ;
            column._is_nullable = false;
            column._friendly_name = "Usługa";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "IXU_IndeksZewnetrzny";
            column._type = DBTypes.NVARCHAR_50_ ;
            column._is_nullable = false;
            column._friendly_name = "Indeks w zewnętrznym systemie internetowym";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "IXU_Timestamp";
            column._type = DBTypes.TIMESTAMP ;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes
            DBIndex index= new DBIndex();
			index = new DBIndex();
			// IXU_ISPID is added as field 1 and IXU_UDHID as field 2. The index is not marked
			// unique, so the same pair may appear in more than one row.
			index._name = "IX_IXU_ISPIDUDHID";
			index.AddField(1, "IXU_ISPID",false, false);
			index.AddField(2, "IXU_UDHID",false, false);
			table.AddIndex(index);
			index = new DBIndex();
			index._name = "PK_IXU_IspXRoz";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "IXU_ID",false, false);
			table.AddIndex(index);
			#endregion
			#region Check Constraints
			DBCheckConstraint checkConstraint= new DBCheckConstraint();
			#endregion
			#region Foreign Keys 
			DBForeignKey foreignKey = new DBForeignKey();
			foreignKey = new DBForeignKey();
			foreignKey._name = "FK_IXU_IspXUdh_ISP_InternetoweSystemyRezerwacjiPolaczenia";
			foreignKey._parent_column = "IXU_ISPID";
			// Points at ISP_ID, the clustered primary key built by T_ISP. An ISP row must exist
			// before a link row can refer to it.
			foreignKey._referenced_object = "ISP_InternetoweSystemyRezerwacjiPolaczenia";
			foreignKey._referenced_column = "ISP_ID";
			table.AddForeignKey(foreignKey);
			foreignKey = new DBForeignKey();
			foreignKey._name = "FK_IXU_IspXUdh_UDH_UslugiDodatkoweHotel";
			foreignKey._parent_column = "IXU_UDHID";
			foreignKey._referenced_object = "UDH_UslugiDodatkoweHotel";
			foreignKey._referenced_column = "UDH_ID";
			table.AddForeignKey(foreignKey);
			#endregion

			return table;
		}
    }
}
