/*=============================================================================
Nazwa			: <Class>T_SSN</Class>
Tabela			: [dbo].[SSN_SchematySurowcowNaglowki]
Plik			: T_SSN.cs
Przedrostek		: <Prefix>SSN</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the SSN_SchematySurowcowNaglowki table as data. The class holds no state, and
	 /// everything is built inside the static method below.
	 /// </summary>
	 public class T_SSN {
		#region Struktura tabeli
		/// <summary>
		/// Nagłówki schematów (przepisów) surowcowych
		/// </summary>

		 public static DBTable CreateTable() {
            // Each call returns a new DBTable with seven columns, a clustered primary key on
            // SSN_ID, and one foreign key to KON_Kontrahenci.
            DBTable _table = new DBTable();
			_table._Name = "SSN_SchematySurowcowNaglowki";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "SSN_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			// SSN_ID and SSN_Timestamp are the two columns given DBColumnPrefixes.HIDE in this
			// table. The other columns set only a friendly name.
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = " IDrekordu";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SSN_Nazwa";
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
			_column._friendly_name = "Nazwa schematu";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// SSN_WaznyOd and SSN_WaznyDo are both required SMALLDATETIME values. The table adds
			// no check between them, so any rule about their order has to be kept by the code that
			// writes them.
			_column._name = "SSN_WaznyOd";
			_column._type = DBTypes.SMALLDATETIME;
			_column._is_nullable = false;
			_column._friendly_name = "Obowiązuje od dnia";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SSN_WaznyDo";
			_column._type = DBTypes.SMALLDATETIME;
			_column._is_nullable = false;
			_column._friendly_name = "Obowiązuje do dnia";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SSN_Opis";
			// SSN_Opis is non-null, but non-null does not forbid a zero-length string.
			_column._type = DBTypes.NVARCHAR_1000_;
			_column._is_nullable = false;
			_column._friendly_name = "Opis";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// Unlike the other columns, this one leaves _is_nullable unset, so it keeps DBColumn's
			// default. If a null is stored, SQL Server skips the foreign-key check for that row.
			_column._name = "SSN_KONID";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Powiązany kontrahent";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SSN_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = " TImestamp";
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			_index._name = "PK_SSN_SchematySurowcowNaglowki";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			// SSN_ID alone, at key position one, forms the clustered primary key.
			_index.AddField(1, "SSN_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();
			DBForeignKey _foreignKey = new DBForeignKey();
			_foreignKey = new DBForeignKey();
			// Any non-null SSN_KONID must exist as KON_ID in KON_Kontrahenci, and both sides must
			// share the INT type.
			_foreignKey._name = "FK_SSN_SchematySurowcowNaglowki_KON_Kontrahenci";
			_foreignKey._parent_column = "SSN_KONID";
			_foreignKey._referenced_object = "KON_Kontrahenci";
			_foreignKey._referenced_column = "KON_ID";
			_table.AddForeignKey(_foreignKey);

			return _table;
		 }
		#endregion
    }
}
