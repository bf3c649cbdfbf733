/*
 * Builds and returns the DBTable definition of OXO_OpgXOpu, which grants a permission to an
 * operator group with a chosen strength. It adds the link columns, a unique index over the group
 * and permission pair, and a clustered primary key. It then adds foreign keys to
 * OPG_OperatorzyGrupy, OPU_OperatorzyUprawnienia and OMU_OperatorzyMocUprawnien, so those three
 * tables must be created before these keys can be applied.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_OXO
    {
/// <summary>
/// Tworzy obiekt tabeli OXO_OpgXOpu.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "OXO_OpgXOpu";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

column = new DBColumn();
column._name = "OXO_ID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._column_prefix = DBColumnPrefixes.HIDE;
column._friendly_name = @"Indeks";
column._description = @"Identyfikator powiązania grup operatorów z uprawnieniami.";
table.AddColumn(column);

column = new DBColumn();
column._name = "OXO_OPGID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._friendly_name = @"Grupa operatorów";
column._description = @"Identyfikator grupy operatorów posiadających dane uprawnienie.";
table.AddColumn(column);

column = new DBColumn();
column._name = "OXO_OPUID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._friendly_name = @"Uprawnienie";
column._description = @"Identyfikator uprawnienia, które posiada dana grupa operatorów.";
table.AddColumn(column);

// TINYINT, the same type as OMU_ID. The default of 2 succeeds only if OMU_OperatorzyMocUprawnien
// already holds a row with id 2, because the foreign key below checks a defaulted value like any
// other.
column = new DBColumn();
column._name = "OXO_OMUID";
column._type = DBTypes.TINYINT;
column._is_nullable = false;
column._default_value = "((2))";
column._friendly_name = @"Moc uprawnienia";
column._description = @" Moc uprawnienia.";
table.AddColumn(column);

column = new DBColumn();
column._name = "OXO_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

// The index covers only the group and the permission, so a group holds each permission once with a
// single strength. Changing the strength means updating that row, because a second row for the
// same pair fails.
index = new DBIndex();
index._name = "IX_OXO_OpgXOpu";
index._is_unique = true;
index._is_constraint = true;
index.AddField(1, "OXO_OPGID", false);
index.AddField(2, "OXO_OPUID", false);
table.AddIndex(index);

index = new DBIndex();
index._name = "PK_OXO_OpgXOpu";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "OXO_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;

fk = new DBForeignKey();
fk._name = "FK_CD_OXO_OPGXOPU_OPG_OperatorzyGrupy";
fk._parent_column = "OXO_OPGID";
fk._referenced_object = "OPG_OperatorzyGrupy";
fk._referenced_column = "OPG_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_CD_OXO_OPGXOPU_OPU_OperatorzyUprawnienia";
fk._parent_column = "OXO_OPUID";
fk._referenced_object = "OPU_OperatorzyUprawnienia";
fk._referenced_column = "OPU_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_OXO_OpgXOpu_OMU_OperatorzyMocUprawnien";
fk._parent_column = "OXO_OMUID";
fk._referenced_object = "OMU_OperatorzyMocUprawnien";
fk._referenced_column = "OMU_ID";
table.AddForeignKey(fk);



return table;
        }
    }
}
