/*=============================================================================
Nazwa			: <Class>T_SWR</Class>
Tabela			: [dbo].[SWR_SposobyWycenyRezerwacji]
Plik			: T_SWR.cs
Przedrostek		: <Prefix>SWR</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the SWR_SposobyWycenyRezerwacji table as data, with no instance state.
	 /// </summary>
	 public class T_SWR {
		#region Struktura tabeli

		 /// <summary>
		 /// Each call returns a new DBTable with four columns and a clustered primary key on
		 /// SWR_ID. No foreign keys are added.
		 /// </summary>
		 public static DBTable CreateTable() {
            DBTable _table = new DBTable();
			_table._Name = "SWR_SposobyWycenyRezerwacji";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "SWR_ID";
			// A TINYINT key allows at most 256 distinct SWR_ID values, 0 through 255.
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SWR_Nazwa";
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			// SWR_CzyHotel and SWR_CzySPA are required BIT columns with no default set here, so
			// every insert must supply both.
			_column._name = "SWR_CzyHotel";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SWR_CzySPA";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			_index._name = "PK_SWR_SposobyWycenyRezerwacji";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			// SWR_ID at key position one is the whole clustered primary key.
			_index.AddField(1, "SWR_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();
			DBForeignKey _foreignKey = new DBForeignKey();
			return _table;
		 }
		#endregion
    }
}
