/*
 * Builds and returns the DBTable definition of OMU_OperatorzyMocUprawnien: a TINYINT id with a
 * required symbol and name, keyed by a clustered primary key. Unlike most tables here it has no
 * timestamp column.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_OMU
    {
/// <summary>
/// Tworzy obiekt tabeli OMU_OperatorzyMocUprawnien.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "OMU_OperatorzyMocUprawnien";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

// TINYINT caps ids at 0 through 255. OXO_OpgXOpu references this key and defaults its OXO_OMUID to
// 2, so a row with OMU_ID 2 has to exist before OXO rows relying on that default can be inserted.
column = new DBColumn();
column._name = "OMU_ID";
column._type = DBTypes.TINYINT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "OMU_Skrot";
column._type = DBTypes.NCHAR_10_;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "OMU_Nazwa";
column._type = DBTypes.NVARCHAR_50_;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

index = new DBIndex();
index._name = "PK_OMU_OperatorzyMocUprawnien";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "OMU_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;



return table;
        }
    }
}
