/*
 * Builds the in-memory definition of the LGR_LokaleGrupy table and returns it to the caller as a
 * DBTable. Columns are added first, then indexes and a check constraint. Those later objects name
 * columns only by string, so renaming a column means updating every string that mentions it. Each
 * call creates fresh DBTable, DBColumn and DBIndex objects, so callers never share state through
 * this method.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_LGR
    {
/// <summary>
/// Tworzy obiekt tabeli LGR_LokaleGrupy.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "LGR_LokaleGrupy";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

column = new DBColumn();
column._name = "LGR_ID";
column._type = DBTypes.SMALLINT;
column._is_nullable = false;
column._column_prefix = DBColumnPrefixes.HIDE;
column._friendly_name = @"Indeks";
column._description = @" Klucz główny tabeli grup lokali.";
table.AddColumn(column);

column = new DBColumn();
column._name = "LGR_Skrot";
column._type = DBTypes.NCHAR_10_;
column._is_nullable = false;
column._default_value = "('')";
column._friendly_name = @"Symbol";
column._description = @" Symbol grupy lokali.";
table.AddColumn(column);

column = new DBColumn();
column._name = "LGR_Nazwa";
column._type = DBTypes.NVARCHAR_50_;
column._is_nullable = false;
column._friendly_name = @"Nazwa";
column._description = @" Nazwa grupy lokali.";
table.AddColumn(column);

column = new DBColumn();
column._name = "LGR_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

// Together with the next index, this keeps the name and the symbol of a group unique on their own,
// so two groups may not share either value even when the other one differs.
index = new DBIndex();
index._name = "IX_LGR_LokaleGrupy";
index._is_unique = true;
index._is_constraint = true;
index.AddField(1, "LGR_Nazwa", false);
table.AddIndex(index);

index = new DBIndex();
index._name = "IX_LGR_LokaleGrupy_1";
index._is_unique = true;
index._is_constraint = true;
index.AddField(1, "LGR_Skrot", false);
table.AddIndex(index);

index = new DBIndex();
index._name = "PK_LOG_LokaleGrupy";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "LGR_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;

// LGR_ID is a SMALLINT, so this check narrows the key to 1 through 32767; inserting an id of 0 or
// a negative id fails.
check = new DBCheckConstraint();
check._name = "CK_LGR_IDwiekszeODzera";
check._text = "([LGR_ID]>(0))";
table.AddCheckConstraint(check);


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;



return table;
        }
    }
}
