/*=============================================================================
Nazwa			: <Class>T_STO</Class>
Tabela			: [dbo].[STO_Stoliki]
Plik			: T_STO.cs
Przedrostek		: <Prefix>STO</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the STO_Stoliki table as data. The static method below builds the whole
	 /// description, and the class keeps no state.
	 /// </summary>
	 public class T_STO {
		#region Struktura tabeli
		/// <summary>
		/// Klasa zawiera opis tabeli STO_Stoliki w bazie danych.
		/// </summary>

		 public static DBTable CreateTable() {
            // Each call returns a new DBTable with twenty-four columns, two indexes and three
            // foreign keys. Every column is added before the indexes and keys that name it.
            DBTable _table = new DBTable();
			_table._Name = "STO_Stoliki";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "STO_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			// STO_ID and STO_CzyUsuniety are the columns given DBColumnPrefixes.HIDE here. Both
			// also carry a friendly name and a description like the rest.
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = "Indeks";
			_column._description = "Identyfikator stolika";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// STO_Nr leaves _is_nullable unset, so it keeps DBColumn's default. SMALLINT caps the
			// number at 32767.
			_column._name = "STO_Nr";
			_column._type = DBTypes.SMALLINT;
			_column._friendly_name = "Numer porządkowy";
			_column._description = "Kolejność po jakiej będą sortowane rachunki na poszczególne stoliki na ekranie sprzedaży";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Skrot";
			// NVARCHAR_10_ allows at most ten characters. Unlike the fixed-length SZU_Skrot, a
			// short symbol is stored without trailing spaces.
			_column._type = DBTypes.NVARCHAR_10_;
			_column._is_nullable = false;
			_column._friendly_name = "Symbol stolika";
			_column._description = "Symbol stolika(numer, skrót nazwy).";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Nazwa";
			_column._type = DBTypes.NVARCHAR_50_;
			_column._friendly_name = "Nazwa stolika";
			_column._description = "Pełna nazwa stolika.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// The type is SMALLINT, so SSG_ID in SSG_StanowiskaSprzedazyGrupy must also be
			// SMALLINT for the foreign key below to be accepted.
			_column._name = "STO_SSGID";
			_column._type = DBTypes.SMALLINT;
			_column._is_nullable = false;
			_column._friendly_name = "Sala";
			_column._description = " Sala (grupa stanowisk sprzedazy) w której znajduje się dany stolik.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_CzyZablokowany";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			// STO_CzyZablokowany and STO_CzyUsuniety both default to 0. A new row is neither
			// blocked nor marked deleted unless the insert sets them.
			_column._default_value = "((0))";
			_column._friendly_name = "Zablokowany";
			_column._description = "Czy stolik jest zablokowany (czasowo nie pojawia się w danej sali).";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_CzyUsuniety";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			// Deletion is kept as a flag, so a row marked deleted stays in STO_Stoliki.
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = " Usunięty";
			_column._description = "Czy stolik jest usunięty.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_UKSID";
			// STO_UKSID leaves _is_nullable unset. When it holds a value, that value must exist as
			// UKS_ID.
			_column._type = DBTypes.INT;
			_column._friendly_name = "Układ sali";
			_column._description = "Układ sali, do którego stolik został przypisany.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Ksztalt";
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			// STO_Ksztalt defaults to 1, not 0, and TINYINT limits it to 0 through 255.
			_column._default_value = "((1))";
			_column._friendly_name = "Kształt";
			_column._description = "Kształt.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_LiczbaMiejsc";
			// STO_LiczbaMiejsc is a required INT defaulting to 0, so a row inserted without it
			// records zero seats.
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Liczba miejsc";
			_column._description = "Liczba miejsc przypisana do stolika.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// STO_X, STO_Y, STO_Wysokosc and STO_Szerokosc are required INT values defaulting to
			// 0. A row inserted with no layout data therefore starts at 0, 0 with zero height and
			// width.
			_column._name = "STO_X";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "X";
			_column._description = "Położenie w poziomie.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Y";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Y";
			_column._description = "Położenie w pionie.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_KAT";
			// STO_KAT uses three decimal places, unlike the whole-number INT layout columns, so
			// 45.5 is stored as 45.500.
			_column._type = DBTypes.DECIMAL_9_3_;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "KAT";
			_column._description = "KAT.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Wysokosc";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Wysokość";
			_column._description = "Wysokość.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Szerokosc";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Szerokość";
			_column._description = "Szerokość.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Kolor";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			// STO_Kolor defaults to -1, where the other layout columns default to 0.
			// STO_KolorKrzeselek uses the same -1 default.
			_column._default_value = "((-1))";
			_column._friendly_name = "Kolor";
			_column._description = "Kolor.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_OGTID";
			// STO_OGTID leaves _is_nullable unset, and any value it holds must match OGT_ID in
			// OGT_ObiektyGrafikaTypowe.
			_column._type = DBTypes.INT;
			_column._friendly_name = "Grafika";
			_column._description = "Identyfikator obiektu graficznego przypisanego do stolika.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_CzyRozmieszczenieReczne";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			// The flag defaults to 0, so a row inserted without it has STO_CzyRozmieszczenieReczne
			// off.
			_column._default_value = "((0))";
			_column._friendly_name = "Rozmieszczenie ręczne";
			_column._description = "Czy ułożenie stolika na grafice ma zostać dokonane ręcznie.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// STO_Gora, STO_Dol, STO_Lewo and STO_Prawo follow one pattern: required INT, default
			// 0.
			_column._name = "STO_Gora";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Góra";
			_column._description = "Góra.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Dol";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Dół";
			_column._description = "Dół.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Lewo";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Lewo";
			_column._description = "Lewo.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Prawo";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Prawo";
			_column._description = "Prawo.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_KolorKrzeselek";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((-1))";
			_column._friendly_name = "Kolor krzesełek";
			_column._description = "Kolor przypisany do krzesełek.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "STO_Timestamp";
			// SQL Server sets this timestamp column on each insert and update, so callers never
			// supply it.
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			_index._name = "PK_STO_Stoliki";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			// STO_ID alone forms the clustered primary key.
			_index.AddField(1, "STO_ID", false, false);
			_table.AddIndex(_index);

			// This second index sets no unique or primary-key flag, so it keeps DBIndex's
			// defaults. Its key is STO_SSGID, then STO_UKSID, then STO_OGTID, as given by the
			// position numbers 1, 2 and 3. A seek can use it for STO_SSGID alone, but not for
			// STO_OGTID alone.
			_index = new DBIndex();
			_index._name = "STO_SSGID_OGTID";
			_index.AddField(1, "STO_SSGID", false, false);
			_index.AddField(2, "STO_UKSID", false, false);
			_index.AddField(3, "STO_OGTID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();

			DBForeignKey _foreignKey = new DBForeignKey();
			_foreignKey = new DBForeignKey();
			// Every STO_SSGID must match an existing SSG_ID, and since the column is required,
			// each row belongs to exactly one such group.
			_foreignKey._name = "FK_CD_STO_Stoliki_SSG_StanowiskaSprzedazyGrupy";
			_foreignKey._parent_column = "STO_SSGID";
			_foreignKey._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
			_foreignKey._referenced_column = "SSG_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			// SQL Server checks this key only when STO_UKSID is non-null.
			_foreignKey._name = "FK_CD_STO_Stoliki_UKS_UkladySali";
			_foreignKey._parent_column = "STO_UKSID";
			_foreignKey._referenced_object = "UKS_UkladySali";
			_foreignKey._referenced_column = "UKS_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			// Like the key above, this one applies only to rows whose STO_OGTID is set.
			_foreignKey._name = "FK_STO_Stoliki_OGT_ObiektyGrafikaTypowe";
			_foreignKey._parent_column = "STO_OGTID";
			_foreignKey._referenced_object = "OGT_ObiektyGrafikaTypowe";
			_foreignKey._referenced_column = "OGT_ID";
			_table.AddForeignKey(_foreignKey);

			return _table;
		 }
		#endregion
    }
}
