/*
 * Describes OFE_Oferty, a table of offers that ties a KONID and an ARTID to a validity range, a
 * received date, a DECIMAL value, a three-character OFE_JMZ code, a description text and an OPRID.
 * CreateTable returns a new DBTable with eleven columns, each set non-nullable, and a clustered
 * primary key on OFE_ID. It adds no secondary indexes and no foreign keys.
 */
using System.Data.SqlClient;
using GarleVia;

namespace GarleVia
{
    public class T_OFE
    {
        public static DBTable CreateTable()
        {
            DBTable tbl = new GarleVia.DBTable();
            tbl._Name = "OFE_Oferty";
            //dodanie kolumn
            DBColumn column = new DBColumn();
            column = new DBColumn();
			column._name = "OFE_ID"; 
			// OFE_ID is BIGINT, while FXO, KOA, OBR and OUT use INT keys. No column in this table
			// sets a friendly name, a description or a column prefix.
			column._type = DBTypes.BIGINT; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_KONID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_ARTID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			// SMALLDATETIME keeps only minute precision for the offer period bounds and the
			// received date.
			column._name = "OFE_DataOd"; 
			column._type = DBTypes.SMALLDATETIME; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_DataDo"; 
			column._type = DBTypes.SMALLDATETIME; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_DataOtrzymania"; 
			column._type = DBTypes.SMALLDATETIME; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_Zawartosc"; 
			// DECIMAL(19,3) holds up to sixteen integer digits and three decimals, for example
			// 1.250.
			column._type = DBTypes.DECIMAL_19_3_; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_JMZ"; 
			column._type = DBTypes.CHAR_3_; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_Opis"; 
			// NVARCHAR(500) and non-nullable, so every row needs a text value of up to 500
			// characters.
			column._type = DBTypes.NVARCHAR_500_; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_OPRID"; 
			column._type = DBTypes.INT; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			column = new DBColumn();
			column._name = "OFE_Timestamp"; 
			column._type = DBTypes.TIMESTAMP; 
			column._is_nullable = false; 
			tbl.AddColumn(column);
			//dodanie indeksów
			DBIndex idx = new DBIndex();
			idx = new DBIndex();
			idx._name = "PK_OFE_Oferty"; 
			idx._is_unique = true; 
			idx._is_primary_key = true; 
			idx._is_clustered = true; 
			idx._is_constraint = true;
			idx.AddField(1, "OFE_ID", false, false);
			tbl.AddIndex(idx);
			//dodanie ograniczen
			DBCheckConstraint cc = new DBCheckConstraint();
            //dodanie kluczy obcych 
			DBForeignKey key = new DBForeignKey();
            return tbl;
        }
	}
}
