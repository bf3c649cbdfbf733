/*
 * Builds and returns the DBTable definition of PUK_PulpityKomendyObiektow, which attaches a PUF
 * function to a PUO object with optional parameters, an order value and an optional second object.
 * Besides the clustered primary key on PUK_ID it adds three foreign keys, two of which point at
 * PUO_PulpityObiekty.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_PUK
    {
/// <summary>
/// Tworzy obiekt tabeli PUK_PulpityKomendyObiektow.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "PUK_PulpityKomendyObiektow";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

column = new DBColumn();
column._name = "PUK_ID";
column._type = DBTypes.INT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "PUK_PUOID";
column._type = DBTypes.INT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "PUK_PUFID";
column._type = DBTypes.INT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "PUK_Parametry";
column._type = DBTypes.NVARCHAR_100_;
table.AddColumn(column);

// Defaults to 0 and has no unique index, so several commands of one object can share the same
// order value, and this definition breaks no ties.
column = new DBColumn();
column._name = "PUK_Kolejnosc";
column._type = DBTypes.INT;
column._is_nullable = false;
column._default_value = "((0))";
table.AddColumn(column);

column = new DBColumn();
column._name = "PUK_PUOIDZwiazanego";
column._type = DBTypes.INT;
table.AddColumn(column);

column = new DBColumn();
column._name = "PUK_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

index = new DBIndex();
index._name = "PK_PUK_PulpityKomendyObiektow";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "PUK_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;

fk = new DBForeignKey();
fk._name = "FK_PUK_PulpityKomendyObiektow_PUF_PulpityFunkcje";
fk._parent_column = "PUK_PUFID";
fk._referenced_object = "PUF_PulpityFunkcje";
fk._referenced_column = "PUF_ID";
table.AddForeignKey(fk);

// Two foreign keys reference PUO_ID from different columns. Their names differ only by the
// trailing 1, because constraint names must be distinct. A row needs its PUOID object to exist,
// and also the second object whenever PUK_PUOIDZwiazanego holds a value.
fk = new DBForeignKey();
fk._name = "FK_PUK_PulpityKomendyObiektow_PUO_PulpityObiekty";
fk._parent_column = "PUK_PUOID";
fk._referenced_object = "PUO_PulpityObiekty";
fk._referenced_column = "PUO_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_PUK_PulpityKomendyObiektow_PUO_PulpityObiekty1";
fk._parent_column = "PUK_PUOIDZwiazanego";
fk._referenced_object = "PUO_PulpityObiekty";
fk._referenced_column = "PUO_ID";
table.AddForeignKey(fk);



return table;
        }
    }
}
