/*=============================================================================
Nazwa			: <Class>T_ZDH</Class>
Tabela			: [dbo].[ZDH_ZywienieDodatkoweHotel]
Plik			: T_ZDH.cs
Przedrostek		: <Prefix>ZDH</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the ZDH_ZywienieDodatkoweHotel table as data. Everything is built in the static
	 /// method below, and the class keeps no state.
	 /// </summary>
	 public class T_ZDH {
		#region Struktura tabeli

		 /// <summary>
		 /// Each call returns a new DBTable with fifteen columns, a clustered primary key on
		 /// ZDH_ID, and five foreign keys.
		 /// </summary>
		 public static DBTable CreateTable() {
            DBTable _table = new DBTable();
			_table._Name = "ZDH_ZywienieDodatkoweHotel";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "ZDH_ID";
			// ZDH_ID is BIGINT, the only 64-bit key among the tables built in these classes.
			_column._type = DBTypes.BIGINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_Data";
			// SMALLDATETIME keeps only whole minutes, so a time written as 08:15:40 is stored as
			// 08:16.
			_column._type = DBTypes.SMALLDATETIME;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_POSID";
			// The key columns use three different widths: TINYINT for ZDH_POSID (0 through 255),
			// SMALLINT for ZDH_ZDIID, and INT for ZDH_ZGZID. Each must equal the type of the key
			// it references.
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_ZDIID";
			_column._type = DBTypes.SMALLINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_ZGZID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_IloscPosilkow";
			// ZDH_IloscPosilkow and ZDH_IloscPolowek are required, keep three decimal places and
			// have no default. Every insert must supply both, for example 2.000 and 0.500.
			_column._type = DBTypes.DECIMAL_9_3_;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_IloscPolowek";
			_column._type = DBTypes.DECIMAL_9_3_;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			// ZDH_KPWID sets neither nullability nor a default, so it keeps DBColumn's defaults.
			// When it holds a value, that value must exist as KPW_ID.
			_column._name = "ZDH_KPWID";
			_column._type = DBTypes.TINYINT;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_Opis";
			// ZDH_Opis is required and may hold up to 200 characters.
			_column._type = DBTypes.NVARCHAR_200_;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_CzyWyslane";
			// ZDH_CzyWyslane is required but has no default, unlike ZDH_CzyWykorzystane below,
			// which defaults to 0.
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_LOKID";
			// ZDH_LOKID is required, so every row must point at an existing LOK_Lokale row.
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_CzyWykorzystane";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_ZapisNaKarcie";
			// ZDH_ZapisNaKarcie and ZDH_NrSerii leave _is_nullable unset and keep DBColumn's
			// default. Neither has a foreign key.
			_column._type = DBTypes.NVARCHAR_50_;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_NrSerii";
			_column._type = DBTypes.INT;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "ZDH_Timestamp";
			// SQL Server sets this timestamp column on each insert and update.
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			_index._name = "PK_ZDH_ZywienieDodatkoweHotel";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			// The single-column primary key on ZDH_ID is clustered.
			_index.AddField(1, "ZDH_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();

			DBForeignKey _foreignKey = new DBForeignKey();
			_foreignKey = new DBForeignKey();
			// This key is checked only for rows where ZDH_KPWID is non-null. The other four keys
			// cover required columns and are always checked.
			_foreignKey._name = "FK_ZDH_ZywienieDodatkoweHotel_KPW_KontrahenciPrzedzialyWiekowe";
			_foreignKey._parent_column = "ZDH_KPWID";
			_foreignKey._referenced_object = "KPW_KontrahenciPrzedzialyWiekowe";
			_foreignKey._referenced_column = "KPW_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_ZDH_ZywienieDodatkoweHotel_LOK_Lokale";
			_foreignKey._parent_column = "ZDH_LOKID";
			_foreignKey._referenced_object = "LOK_Lokale";
			_foreignKey._referenced_column = "LOK_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			// A POS_Posilki row must exist before any row here can name it. The same holds for
			// ZDI_ZywienieDiety, ZGZ_ZywienieGrupyZywieniowe and LOK_Lokale.
			_foreignKey._name = "FK_ZDH_ZywienieDodatkoweHotel_POS_Posilki";
			_foreignKey._parent_column = "ZDH_POSID";
			_foreignKey._referenced_object = "POS_Posilki";
			_foreignKey._referenced_column = "POS_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_ZDH_ZywienieDodatkoweHotel_ZDI_ZywienieDiety";
			_foreignKey._parent_column = "ZDH_ZDIID";
			_foreignKey._referenced_object = "ZDI_ZywienieDiety";
			_foreignKey._referenced_column = "ZDI_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_ZDH_ZywienieDodatkoweHotel_ZGZ_ZywienieGrupyZywieniowe";
			_foreignKey._parent_column = "ZDH_ZGZID";
			_foreignKey._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
			_foreignKey._referenced_column = "ZGZ_ID";
			_table.AddForeignKey(_foreignKey);

			return _table;
		 }
		#endregion
    }
}
