/*
 * Builds and returns a new DBTable for ISP_InternetoweSystemyRezerwacjiPolaczenia, with columns
 * for a name, server address, port, user name, password and extra parameters. Besides a type, most
 * columns get a display label through _friendly_name. Three get a _column_prefix marker: HIDE on
 * the key, PASSWORD on ISP_Haslo and READ_ONLY on the last-read date. After the columns it adds
 * the clustered primary key on ISP_ID and two foreign keys. The table gets no check constraints.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_ISP
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "ISP_InternetoweSystemyRezerwacjiPolaczenia";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "ISP_ID";
            column._type = DBTypes.INT ;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE ;
            column._friendly_name = "ID";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_ISRID";
            // TINYINT holds 0 to 255, so the foreign key below can only point at
            // ISR_InternetoweSystemyRezerwacji rows whose ISR_ID lies in that range.
            column._type = DBTypes.TINYINT ;
            column._is_nullable = false;
            column._friendly_name = "Rodzaj systemu";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_Nazwa";
            column._type = DBTypes.NVARCHAR_50_ ;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_Adres";
            column._type = DBTypes.NVARCHAR_200_ ;
            column._is_nullable = false;
            column._friendly_name = "Adres serwera";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_Port";
            column._type = DBTypes.BIGINT ;
            column._is_nullable = false;
            column._friendly_name = "Port serwera";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_UserID";
            column._type = DBTypes.NVARCHAR_200_ ;
            column._is_nullable = false;
            column._friendly_name = "Nazwa użytkownika";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_Haslo";
            column._type = DBTypes.NVARCHAR_200_ ;
            column._is_nullable = false;
            // The PASSWORD marker is the only thing that sets this column apart; its type is
            // NVARCHAR_200_, the same as the user name. Any special handling of the marker happens
            // in the code that reads this DBTable.
            column._column_prefix = DBColumnPrefixes.PASSWORD ;
            column._friendly_name = "Hasło użytkownika";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_ParametryPolaczenia";
            column._type = DBTypes.NVARCHAR_50_ ;
            column._is_nullable = false;
            column._friendly_name = "Dodatkowe parametry";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_RodzajSystemuPosredniczacego";
            column._type = DBTypes.TINYINT ;
            column._is_nullable = false;
            // A row inserted without this value gets 0, because the column is not nullable.
            column._default_value = "((0))";
            column._friendly_name = "Rodzaj systemu pośredniczącego";
            table.AddColumn(column);
            column = new DBColumn();
            // Three columns leave _is_nullable unset and keep DBColumn's own default: ISP_OPRID,
            // ISP_DataOstatniegoOdczytuDanych and ISP_Timestamp. Every other column here sets it
            // to false.
            column._name = "ISP_OPRID";
            column._type = DBTypes.INT ;
            column._friendly_name = "Operator przypisany";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_CzyZablokowany";
            column._type = DBTypes.BIT ;
            column._is_nullable = false;
            column._default_value = "((0))";
            column._friendly_name = "Czy zablokowany";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_DataOstatniegoOdczytuDanych";
            column._type = DBTypes.SMALLDATETIME ;
            column._column_prefix = DBColumnPrefixes.READ_ONLY ;
            column._friendly_name = "Data ostatniego odczytu danych";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ISP_Timestamp";
            column._type = DBTypes.TIMESTAMP ;
            column._friendly_name = "Timestamp";
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            DBIndex index= new DBIndex();
			index = new DBIndex();
			// The primary key is the only index, so this description gives no separate index for
			// lookups by ISP_ISRID or ISP_OPRID.
			index._name = "PK_ISP_InternetoweSystemyRezerwacjiPolaczenia";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "ISP_ID",false, false);
			table.AddIndex(index);
			#endregion
			#region Check Constraints
			DBCheckConstraint checkConstraint= new DBCheckConstraint();
			#endregion
			#region Foreign Keys 
			DBForeignKey foreignKey = new DBForeignKey();
			foreignKey = new DBForeignKey();
			// The name is built from FK_, this table's name and the referenced table's name, the
			// same pattern as the second foreign key.
			foreignKey._name = "FK_ISP_InternetoweSystemyRezerwacjiPolaczenia_ISR_InternetoweSystemyRezerwacji";
			foreignKey._parent_column = "ISP_ISRID";
			foreignKey._referenced_object = "ISR_InternetoweSystemyRezerwacji";
			foreignKey._referenced_column = "ISR_ID";
			table.AddForeignKey(foreignKey);
			foreignKey = new DBForeignKey();
			foreignKey._name = "FK_ISP_InternetoweSystemyRezerwacjiPolaczenia_OPR_Operatorzy";
			foreignKey._parent_column = "ISP_OPRID";
			foreignKey._referenced_object = "OPR_Operatorzy";
			foreignKey._referenced_column = "OPR_ID";
			table.AddForeignKey(foreignKey);
			#endregion

			return table;
		}
    }
}
