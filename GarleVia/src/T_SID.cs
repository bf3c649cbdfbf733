/*=============================================================================
Nazwa			: <Class>T_SID</Class>
Tabela			: [dbo].[SID_SimpromDefinicje]
Plik			: T_SID.cs
Przedrostek		: <Prefix>SID</Prefix>
=============================================================================*/

namespace GarleVia {
	 public class T_SID {
		#region Struktura tabeli

		 /// <summary>
		 /// Each call returns a new DBTable holding eight columns, a clustered primary key on
		 /// SID_ID, and foreign keys to ART_Artykuly and LOK_Lokale.
		 /// </summary>
		 public static DBTable CreateTable() {
            DBTable _table = new DBTable();
			_table._Name = "SID_SimpromDefinicje";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "SID_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			// SID_LOKID and SID_ARTID are both required INT columns. Every row must point at one
			// LOK_Lokale row and one ART_Artykuly row, and nothing here forbids two rows with the
			// same pair.
			_column._name = "SID_LOKID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SID_Godzina";
			// SMALLDATETIME keeps time only to the minute, so a value such as 12:34:45 is rounded
			// to 12:35.
			_column._type = DBTypes.SMALLDATETIME;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SID_Oferta";
			// The column is required and holds at most 50 characters.
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SID_ARTID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SID_Ilosc";
			// Both quantity columns keep three decimal places and default to 1. An insert that
			// omits them stores 1.000 in each.
			_column._type = DBTypes.DECIMAL_9_3_;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SID_Zawartosc";
			_column._type = DBTypes.DECIMAL_9_3_;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SID_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			_index._name = "PK_SID_SimpromDefinicje";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "SID_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();

			DBForeignKey _foreignKey = new DBForeignKey();
			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_SID_SimpromDefinicje_ART_Artykuly";
			// Foreign keys are added after the primary key index. Both reference INT keys, which
			// must match the INT type of SID_ARTID and SID_LOKID.
			_foreignKey._parent_column = "SID_ARTID";
			_foreignKey._referenced_object = "ART_Artykuly";
			_foreignKey._referenced_column = "ART_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_SID_SimpromDefinicje_LOK_Lokale";
			_foreignKey._parent_column = "SID_LOKID";
			_foreignKey._referenced_object = "LOK_Lokale";
			_foreignKey._referenced_column = "LOK_ID";
			_table.AddForeignKey(_foreignKey);

			return _table;
		 }
		#endregion
    }
}
