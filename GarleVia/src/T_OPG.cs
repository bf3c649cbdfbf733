/*
 * Builds and returns the DBTable definition of OPG_OperatorzyGrupy, the operator groups that
 * OXO_OpgXOpu links to permissions. It adds seven columns and a clustered primary key on OPG_ID.
 * No unique index, check constraint or foreign key is added, so this definition does not reject
 * duplicate symbols or names.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_OPG
    {
/// <summary>
/// Tworzy obiekt tabeli OPG_OperatorzyGrupy.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "OPG_OperatorzyGrupy";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

column = new DBColumn();
column._name = "OPG_ID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._column_prefix = DBColumnPrefixes.HIDE;
column._friendly_name = @"Indeks";
column._description = @"Identyfikator grupy operatorów.";
table.AddColumn(column);

// No check constraint ties this value to the group of the user who writes it, so the priority rule
// in the description is not enforced by this table definition; new rows start at 0.
column = new DBColumn();
column._name = "OPG_Nr";
column._type = DBTypes.INT;
column._is_nullable = false;
column._default_value = "((0))";
column._friendly_name = @"Numer grupy";
column._description = @"Priorytet. Użytkownik może ustawić lub zmienić numer grupy tylko na niższy lub równy temu który ma przypisany.";
table.AddColumn(column);

column = new DBColumn();
column._name = "OPG_Skrot";
column._type = DBTypes.NCHAR_10_;
column._is_nullable = false;
column._friendly_name = @"Symbol";
column._description = @"Symbol (skrót nazwy) grupy operatorów.";
table.AddColumn(column);

column = new DBColumn();
column._name = "OPG_Nazwa";
column._type = DBTypes.NVARCHAR_50_;
column._is_nullable = false;
column._friendly_name = @"Nazwa";
column._description = @" Nazwa grupy operatorów.";
table.AddColumn(column);

// An optional description of up to 1000 characters, the longest text column of this table.
column = new DBColumn();
column._name = "OPG_Opis";
column._type = DBTypes.NVARCHAR_1000_;
column._friendly_name = @"Opis";
column._description = @" Opis grupy operatorów.";
table.AddColumn(column);

// Defaults to 0 and has no foreign key, so this definition checks the stored value against no list
// of allowed kinds.
column = new DBColumn();
column._name = "OPG_RodzajOperatoraInternetowego";
column._type = DBTypes.INT;
column._is_nullable = false;
column._default_value = "((0))";
column._friendly_name = @"Rodzaj operatora internetowego";
table.AddColumn(column);

column = new DBColumn();
column._name = "OPG_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

index = new DBIndex();
index._name = "PK_OPG_OperatorzyGrupy";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "OPG_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;



return table;
        }
    }
}
