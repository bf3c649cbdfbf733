/*
 * Builds and returns the DBTable definition of LXR_LokXRad, which pairs a LOKID with a RADID and
 * carries a default flag and a hidden flag for that pair. Besides the clustered primary key on
 * LXR_ID, a composite unique index keeps each pair to one row. No foreign keys are added, so the
 * ids are not checked against other tables here.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_LXR
    {
/// <summary>
/// Tworzy obiekt tabeli LXR_LokXRad.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "LXR_LokXRad";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

column = new DBColumn();
column._name = "LXR_ID";
column._type = DBTypes.INT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "LXR_LOKID";
column._type = DBTypes.INT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "LXR_RADID";
column._type = DBTypes.INT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "LXR_CzyDomyslny";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((0))";
table.AddColumn(column);

column = new DBColumn();
column._name = "LXR_CzyUkryty";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((0))";
table.AddColumn(column);

column = new DBColumn();
column._name = "LXR_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

// The fields are numbered 1 and 2, so the index is ordered by LXR_LOKID and then LXR_RADID.
// Inserting the same LOKID and RADID twice fails even when the flags differ. Unlike the other
// unique indexes in these tables, this one is not marked as a constraint.
index = new DBIndex();
index._name = "IX_LXR_Unikalny";
index._is_unique = true;
index.AddField(1, "LXR_LOKID", false);
index.AddField(2, "LXR_RADID", false);
table.AddIndex(index);

index = new DBIndex();
index._name = "PK_LXR_LokXRad";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "LXR_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;



return table;
        }
    }
}
