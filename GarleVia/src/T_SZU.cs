/*=============================================================================
Nazwa			: <Class>T_SZU</Class>
Tabela			: [dbo].[SZU_Szuflady]
Plik			: T_SZU.cs
Przedrostek		: <Prefix>SZU</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the SZU_Szuflady table as data. The class keeps no state.
	 /// </summary>
	 public class T_SZU {
		#region Struktura tabeli
		/// <summary>
		/// Klasa zawiera opis tabeli SZU_Szuflady w bazie danych.
		/// </summary>

		 public static DBTable CreateTable() {
            // Each call returns a new DBTable with four columns and a clustered primary key on
            // SZU_ID. No foreign keys are added, but SXS_StaXSzu refers to this table.
            DBTable _table = new DBTable();
			_table._Name = "SZU_Szuflady";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			// SZU_ID is INT, matching SXS_SZUID, as a foreign key pointing here requires.
			_column._name = "SZU_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = "ID";
			_column._description = " Identyfikator szuflady";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SZU_Skrot";
			// NCHAR_10_ is fixed length, so a short symbol such as AB is stored padded with eight
			// trailing spaces. Comparisons in code must allow for that padding.
			_column._type = DBTypes.NCHAR_10_;
			_column._is_nullable = false;
			_column._friendly_name = "Symbol";
			_column._description = " Symbol (skrót identyfikujący lub numer) szuflady";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SZU_Nazwa";
			// SZU_Nazwa is required and variable length, holding up to 50 characters.
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
			_column._friendly_name = "Nazwa";
			_column._description = " Nazwa szuflady ";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SZU_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			_index._name = "PK_SZU_Szuflady";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			// SZU_ID alone, at key position one, forms the clustered primary key.
			_index.AddField(1, "SZU_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();
			DBForeignKey _foreignKey = new DBForeignKey();
			return _table;
		 }
		#endregion
    }
}
