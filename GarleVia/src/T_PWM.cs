/*
 * Builds and returns the DBTable definition of PWM_PrzedzialyWiekoweMiedzynarodoweOpisy, which
 * holds a name for an age range in a given language. Columns come first, then a clustered primary
 * key on PWM_ID. Foreign keys to KPW_KontrahenciPrzedzialyWiekowe and JEZ_Jezyki follow, so both
 * of those tables must be created first.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_PWM
    {
/// <summary>
/// Tworzy obiekt tabeli PWM_PrzedzialyWiekoweMiedzynarodoweOpisy.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "PWM_PrzedzialyWiekoweMiedzynarodoweOpisy";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

// Only PWM_ID uses its own column name as its friendly name; the other columns get Polish labels.
column = new DBColumn();
column._name = "PWM_ID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._column_prefix = DBColumnPrefixes.HIDE;
column._friendly_name = @"PWM_ID";
table.AddColumn(column);

// TINYINT limits both referencing columns, this one and PWM_JEZID, to values 0 through 255.
column = new DBColumn();
column._name = "PWM_KPWID";
column._type = DBTypes.TINYINT;
column._is_nullable = false;
column._friendly_name = @"Przedział wiekowy";
table.AddColumn(column);

column = new DBColumn();
column._name = "PWM_JEZID";
column._type = DBTypes.TINYINT;
column._is_nullable = false;
column._friendly_name = @"Język";
table.AddColumn(column);

column = new DBColumn();
column._name = "PWM_Nazwa";
column._type = DBTypes.NVARCHAR_50_;
column._is_nullable = false;
column._friendly_name = @"Nazwa";
table.AddColumn(column);

column = new DBColumn();
column._name = "PWM_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

// No unique index covers PWM_KPWID together with PWM_JEZID, so the definition allows two names for
// the same age range and language.
index = new DBIndex();
index._name = "PK_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "PWM_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;

fk = new DBForeignKey();
fk._name = "FK_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_JEZ_Jezyki";
fk._parent_column = "PWM_JEZID";
fk._referenced_object = "JEZ_Jezyki";
fk._referenced_column = "JEZ_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_KPW_KontrahenciPrzedzialyWiekowe";
fk._parent_column = "PWM_KPWID";
fk._referenced_object = "KPW_KontrahenciPrzedzialyWiekowe";
fk._referenced_column = "KPW_ID";
table.AddForeignKey(fk);



return table;
        }
    }
}
