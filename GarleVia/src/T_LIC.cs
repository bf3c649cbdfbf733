/*
 * Builds and returns the DBTable definition of LIC_Licencje, adding eight columns in order and
 * then a clustered primary key on LIC_ID. No check constraint or foreign key is added, so nothing
 * in this definition ties a licence to an existing location.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_LIC
    {
/// <summary>
/// Tworzy obiekt tabeli LIC_Licencje.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "LIC_Licencje";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

column = new DBColumn();
column._name = "LIC_ID";
column._type = DBTypes.INT;
column._is_nullable = false;
table.AddColumn(column);

column = new DBColumn();
column._name = "LIC_Nr";
column._type = DBTypes.BIGINT;
column._friendly_name = @"Nr";
column._description = @"Numer licencji";
table.AddColumn(column);

// Holds a location id, but this method adds no foreign key for it, so the table built from it does
// not reject ids that match no location.
column = new DBColumn();
column._name = "LIC_LOKID";
column._type = DBTypes.INT;
column._friendly_name = @"Lokal";
column._description = @"Lokal do którego przypisana jest licencja";
table.AddColumn(column);

column = new DBColumn();
column._name = "LIC_DataWaznosci";
column._type = DBTypes.SMALLDATETIME;
column._friendly_name = @"Data ważności";
column._description = @"Dodatkowa data ważności licencji";
table.AddColumn(column);

// Stored as VARCHAR(MAX), whereas the other text columns in these tables use N-types, so the
// licence content is kept as single-byte characters.
column = new DBColumn();
column._name = "LIC_Tresc";
column._type = DBTypes.VARCHAR_MAX_;
column._is_nullable = false;
column._friendly_name = @"Licencja";
column._description = @"Plik licencji";
table.AddColumn(column);

column = new DBColumn();
column._name = "LIC_Klucz";
column._type = DBTypes.NVARCHAR_50_;
column._friendly_name = @"Klucz";
column._description = @"Klucz kontrolny licencji";
table.AddColumn(column);

// The default of 1 makes a newly inserted licence active unless the insert sets this column to 0.
column = new DBColumn();
column._name = "LIC_CzyAktywna";
column._type = DBTypes.BIT;
column._is_nullable = false;
column._default_value = "((1))";
column._friendly_name = @"Czy aktywna";
column._description = @"Czy odczytywać licencję";
table.AddColumn(column);

column = new DBColumn();
column._name = "LIC_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

index = new DBIndex();
index._name = "PK_LIC_licencje";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "LIC_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;



return table;
        }
    }
}
