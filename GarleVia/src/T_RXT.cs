/*=============================================================================
Nazwa			: <Class>T_RXT</Class>
Tabela			: [dbo].[RXT_RzlXTuz]
Plik			: T_RXT.cs
Przedrostek		: <Prefix>RXT</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the RXT_RzlXTuz table as data rather than behaviour: the class holds no state,
	 /// and its one static method is the whole description.
	 /// </summary>
	 public class T_RXT {
		#region Struktura tabeli

		 /// <summary>
		 /// Each call builds and returns a new DBTable. Columns go in first, in the order listed.
		 /// The index and the foreign keys that follow name only columns that were already added.
		 /// </summary>
		 public static DBTable CreateTable() {
            DBTable _table = new DBTable();
			_table._Name = "RXT_RzlXTuz";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "RXT_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			// BIGINT here has to match the type of RZL_ID in RZL_RezerwacjeLinijki. SQL Server
			// accepts a foreign key only when the column type equals the type of the referenced
			// key.
			_column._name = "RXT_RZLID";
			_column._type = DBTypes.BIGINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "RXT_POSID";
			// TINYINT holds 0 to 255, so only POS_Posilki rows whose POS_ID falls in that range
			// can be referenced. RXT_TUZID below has the same limit against TUZ_ID.
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "RXT_TUZID";
			_column._type = DBTypes.TINYINT;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "RXT_IloscStolikow";
			// DECIMAL_9_2_ keeps two places after the point, so a value of 3.5 is stored as 3.50.
			_column._type = DBTypes.DECIMAL_9_2_;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "RXT_CzyWyslane";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			// The default is written in the doubled-parenthesis form SQL Server uses for default
			// expressions. An insert that leaves RXT_CzyWyslane out stores 0.
			_column._default_value = "((0))";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "RXT_Timestamp";
			// SQL Server fills a timestamp (rowversion) column itself on every insert and update,
			// and callers cannot write to it.
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			_index._name = "PK_RXT_RZLXTUZ";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			// The first argument is the column's position in the key. RXT_ID alone forms the
			// clustered primary key.
			_index.AddField(1, "RXT_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();

			DBForeignKey _foreignKey = new DBForeignKey();
			_foreignKey = new DBForeignKey();
			// Once this key exists, every RXT_POSID must match a POS_ID already in POS_Posilki.
			// The referenced rows therefore have to be inserted before rows here.
			_foreignKey._name = "FK_RXT_RZLXTUZ_POS_Posilki";
			_foreignKey._parent_column = "RXT_POSID";
			_foreignKey._referenced_object = "POS_Posilki";
			_foreignKey._referenced_column = "POS_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_RXT_RZLXTUZ_RZL_RezerwacjeLinijki";
			_foreignKey._parent_column = "RXT_RZLID";
			_foreignKey._referenced_object = "RZL_RezerwacjeLinijki";
			_foreignKey._referenced_column = "RZL_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_RXT_RZLXTUZ_TUZ_TuryZywieniowe";
			_foreignKey._parent_column = "RXT_TUZID";
			_foreignKey._referenced_object = "TUZ_TuryZywieniowe";
			_foreignKey._referenced_column = "TUZ_ID";
			_table.AddForeignKey(_foreignKey);

			return _table;
		 }
		#endregion
    }
}
