/*
 * Builds and returns the schema description of the FXO_FplXOpg table, which pairs a payment form
 * with an operator group and stores a limit amount and a minimum bill amount for each pair.
 * CreateTable fills a new DBTable with six columns, then a lookup index and the clustered primary
 * key, then two foreign keys. It keeps no state between calls, so each call returns a fresh
 * object.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_FXO
    {
        /// <summary>
        /// Columns are added first, so every column name that the indexes and keys below refer to
        /// is already on the table when they are added.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "FXO_FplXOpg";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "FXO_ID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks"; 
			column._description = "Identyfikator tabeli limitów kwot dla grup operatorów";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "FXO_FPLID"; 
			column._type = DBTypes.TINYINT; 
			column._is_nullable = false; 
			column._friendly_name = "Forma rabatowania"; 
			column._description = "Identyfikator tabeli form rabatowania";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "FXO_OPGID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			column._friendly_name = "Grupa operatorów"; 
			column._description = "Identyfikator tabeli grup operatorów";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "FXO_Kwota"; 
			column._type = DBTypes.DECIMAL_9_2_; 
			column._is_nullable = false; 
			column._friendly_name = "Kwota limitu"; 
			column._description = "Kwota limitu danej grupy operatorów dla danej formy płatności";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "FXO_MinimalnaKwota"; 
			column._type = DBTypes.DECIMAL_9_2_; 
			column._is_nullable = false; 
			// The default is the SQL Server expression for zero, so an insert that omits this
			// column gets a minimum amount of 0.00.
			column._default_value = "((0))"; 
			column._friendly_name = "Kwota minimalna"; 
			column._description = "Minimalna kwota rachunku dla danej grupy operatorów i formy płatności";
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "FXO_Timestamp"; 
			column._type = DBTypes.TIMESTAMP; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			// A lookup index on the operator group column alone, serving searches for all limits
			// of one group; FXO_OPGID is its only key column, at position 1.
			idx._name = "IX_FXO_OPGID"; 
			idx.AddField(1, "FXO_OPGID", false, false);
			tbl.AddIndex(idx);
			idx = new DBIndex();
			idx._name = "PK_FXO_FplXOpg"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "FXO_ID", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
			key = new DBForeignKey();
			// FXO_FPLID is TINYINT, so the FPL_ID column it references must have the same type.
			// The key matches the referenced table and column by their name strings.
			key._name = "FK_CD_FXO_FplXOpg_FPL_FormyPlatnosci"; 
			key._parent_column = "FXO_FPLID"; 
			key._referenced_object = "FPL_FormyPlatnosci"; 
			key._referenced_column = "FPL_ID";
			tbl.AddForeignKey(key);
			key = new DBForeignKey();
			key._name = "FK_CD_FXO_FplXOpg_OPG_OperatorzyGrupy"; 
			key._parent_column = "FXO_OPGID"; 
			key._referenced_object = "OPG_OperatorzyGrupy"; 
			key._referenced_column = "OPG_ID";
			tbl.AddForeignKey(key);
            return tbl;
        }
	}
}
