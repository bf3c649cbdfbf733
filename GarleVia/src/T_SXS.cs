/*=============================================================================
Nazwa			: <Class>T_SXS</Class>
Tabela			: [dbo].[SXS_StaXSzu]
Plik			: T_SXS.cs
Przedrostek		: <Prefix>SXS</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the SXS_StaXSzu link table as data, with no instance state.
	 /// </summary>
	 public class T_SXS {
		#region Struktura tabeli

		 /// <summary>
		 /// Each call returns a new DBTable with six columns, three indexes and three foreign keys.
		 /// </summary>
		 public static DBTable CreateTable() {
            DBTable _table = new DBTable();
			_table._Name = "SXS_StaXSzu";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "SXS_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = "Indeks";
			_column._description = "Identyfikator tabeli szuflad przypisanych do stanowisk";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// SXS_STAID and SXS_SZUID are both required, so each row ties one STA_Stanowiska row
			// to one SZU_Szuflady row. No unique index covers the pair, so the same pair may be
			// stored more than once.
			_column._name = "SXS_STAID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._friendly_name = "Stanowisko";
			_column._description = " Stanowisko komputerowe, do którego podłączona jest szuflada";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SXS_SZUID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._friendly_name = "Szuflada";
			_column._description = "Identyfikator szuflady dla którego ustalane są parametry podłączonia do stanowiska ";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SXS_SZTID";
			// TINYINT limits SXS_SZTID to 0 through 255, and SZT_ID in SZT_SzufladyTypy must be
			// TINYINT as well for the key below.
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_column._friendly_name = "Typ szuflady";
			_column._description = "Typ szuflady która jest podłączona do stanowiska";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SXS_Parametr";
			// One required text field of at most 50 characters carries whatever the described
			// parameter is. The table does not check its format against SXS_SZTID.
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
			_column._friendly_name = "Parametry";
			_column._description = " Wartość parametrów danego identyfikatora szuflady, dla szuflad RS232 będzie to numer portu, dla szuflad drukarkowych nazwa drukarki (taka jak jest widoczna na danym stanowisku)";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SXS_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			// Each link column gets its own single-column index, so lookups from either side can
			// seek. Neither index sets a unique flag.
			_index._name = "IX_SXS_STAID";
			_index.AddField(1, "SXS_STAID", false, false);
			_table.AddIndex(_index);

			_index = new DBIndex();
			_index._name = "IX_SXS_SZUID";
			_index.AddField(1, "SXS_SZUID", false, false);
			_table.AddIndex(_index);

			_index = new DBIndex();
			// SXS_ID alone forms the clustered primary key. It is added last, and nothing in this
			// method depends on that order.
			_index._name = "PK_SXS_StaXSzu";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "SXS_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();

			DBForeignKey _foreignKey = new DBForeignKey();
			_foreignKey = new DBForeignKey();
			// SXS_STAID must match an existing STA_ID. Because the column is required, a row can
			// only be inserted after its station row exists.
			_foreignKey._name = "FK_CD_SXS_StaXSzu_STA_Stanowiska";
			_foreignKey._parent_column = "SXS_STAID";
			_foreignKey._referenced_object = "STA_Stanowiska";
			_foreignKey._referenced_column = "STA_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			// SXS_SZTID always has to name an existing SZT_ID, since the column is required.
			_foreignKey._name = "FK_CD_SXS_StaXSzu_SZT_SzufladyTypy";
			_foreignKey._parent_column = "SXS_SZTID";
			_foreignKey._referenced_object = "SZT_SzufladyTypy";
			_foreignKey._referenced_column = "SZT_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			// SXS_SZUID is checked against SZU_Szuflady, which is built by T_SZU.CreateTable with
			// the INT key this column matches.
			_foreignKey._name = "FK_CD_SXS_StaXSzu_SZU_Szuflady";
			_foreignKey._parent_column = "SXS_SZUID";
			_foreignKey._referenced_object = "SZU_Szuflady";
			_foreignKey._referenced_column = "SZU_ID";
			_table.AddForeignKey(_foreignKey);

			return _table;
		 }
		#endregion
    }
}
