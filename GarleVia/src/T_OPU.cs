/*
 * Describes OPU_OperatorzyUprawnienia as a DBTable in which each row is identified both by OPU_ID
 * and by the number OPU_Nr. It also holds a symbol, a name, optional text and an optional link to
 * OGU_OperatorzyGrupyUprawnien. CreateTable adds the columns, a unique constraint on OPU_Nr, a
 * clustered primary key, a check that both numbers are positive, and one foreign key. Unlike the
 * other tables in this set, it declares no timestamp column.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace GarleVia
{
    public class T_OPU
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "OPU_OperatorzyUprawnienia";

			DBColumn column;
			
			column = new DBColumn();
			column._name = "OPU_ID";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Indeks";
			column._description = " Identyfikator uprawnienia operatora.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			// OPU_Nr defaults to ((0)), but the check below demands OPU_Nr > 0, so an insert that
			// omits it fails. Callers must always supply a positive number, e.g. 5.
			column._name = "OPU_Nr";
			column._type = DBTypes.INT;
			column._is_nullable = false;
			column._default_value = "((0))";
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Numer";
			column._description = " Numer uprawnienia (enumerator w aplikacji).";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OPU_Skrot";
			column._type = DBTypes.NCHAR_10_;
			column._is_nullable = false;
			column._column_prefix = DBColumnPrefixes.HIDE;
			column._friendly_name = "Symbol";
			column._description = " Skrót nazwy uprawnienia.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OPU_Nazwa";
			column._type = DBTypes.NVARCHAR_50_;
			column._is_nullable = false;
			column._friendly_name = "Nazwa";
			column._description = " Nazwa uprawnienia.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OPU_Opis";
			column._type = DBTypes.NVARCHAR_1000_;
			column._friendly_name = "Opis";
			column._description = " Opis uprawnienia.";
			
			table.AddColumn( column );
			
			column = new DBColumn();
			column._name = "OPU_OGUID";
			column._type = DBTypes.TINYINT;
			column._friendly_name = "Grupa uprawnień";
			column._description = "Kategoria, do której przypisane jest uprawnienie";
			
			table.AddColumn( column );
			
            DBIndex index;
			
			index = new DBIndex();
			// Makes OPU_Nr unique, so a second row with, say, OPU_Nr = 5 is rejected.
			index._name = "IX_OPU_Numer";
			index._is_unique = true;
			index._is_constraint = true;
			index.AddField( 1, "OPU_Nr", false, false );
				
			table.AddIndex( index );
			
			index = new DBIndex();
			index._name = "PK_OPU_OperatorzyUprawnienia";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField( 1, "OPU_ID", false, false );
				
			table.AddIndex( index );
			
			DBCheckConstraint check;
			
			check = new DBCheckConstraint();
			check._name = "CK_OPU_IDINRWiekszeOdZera";
			// The check text is passed as it stands. For example, a row with OPU_ID = 3 and OPU_Nr
			// = 0 is rejected, because both values must exceed zero.
			check._text = "([OPU_ID]>(0) AND [OPU_Nr]>(0))";
			
			table.AddCheckConstraint( check );
			
			DBForeignKey fgKey;
			
			fgKey = new DBForeignKey();
			fgKey._name = "FK_OPU_OperatorzyUprawnienia_OGU_OperatorzyGrupyUprawnien";
			// OPU_OGUID is TINYINT and sets no nullability, so the link to OGU_ID is filled only
			// where a value is given.
			fgKey._parent_column = "OPU_OGUID";
			fgKey._referenced_object = "OGU_OperatorzyGrupyUprawnien";
			fgKey._referenced_column = "OGU_ID";
			
			table.AddForeignKey( fgKey );
			

            return table;
        }

    }
}
