/*
 * Builds and returns the DBTable definition of LXA_LalXArt, which links an alcohol counter to an
 * article, with content, portion size and channel number. The columns come first, then a clustered
 * primary key on LXA_ID. Three foreign keys follow, to ART_Artykuly, LAL_LicznikiAlkoholi and
 * LAW_LicznikiAlkoholiWielkosciPorcji. Those referenced tables must exist before the foreign keys
 * can be created in a database.
 */
using System;
using TortaDor;

namespace GarleVia
{
    public class T_LXA
    {
/// <summary>
/// Tworzy obiekt tabeli LXA_LalXArt.
/// </summary>
		public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "LXA_LalXArt";
        
//kolumny---------------------------------------------------------------------
DBColumn column;

column = new DBColumn();
column._name = "LXA_ID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._column_prefix = DBColumnPrefixes.HIDE;
column._friendly_name = @"Indeks";
column._description = @"Identyfikator powiązania liczników alkoholi z artykułami";
table.AddColumn(column);

column = new DBColumn();
column._name = "LXA_LALID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._friendly_name = @"Licznik alkoholi";
column._description = @"Identyfikator licznika alkoholi, który obsługuje artykuł";
table.AddColumn(column);

column = new DBColumn();
column._name = "LXA_ARTID";
column._type = DBTypes.INT;
column._is_nullable = false;
column._friendly_name = @"Artykuł";
column._description = @"Identyfikator artykułu który jest obsłuiwany przez licznik alkoholi";
table.AddColumn(column);

// DECIMAL(9,3) keeps three digits after the point and six before it, so values go up to
// 999999.999; a value such as 0.7 is stored as 0.700.
column = new DBColumn();
column._name = "LXA_Zawartosc";
column._type = DBTypes.DECIMAL_9_3_;
column._friendly_name = @"Zawartość";
column._description = @"Zawartość artykułu obsługiwanego przez licznik alkoholi";
table.AddColumn(column);

// TINYINT limits the portion-size id to 0 through 255, and the foreign key below requires any id
// stored here to exist in LAW_ID.
column = new DBColumn();
column._name = "LXA_LAWID";
column._type = DBTypes.TINYINT;
column._friendly_name = @"Wielkość porcji";
column._description = @"Wielkość porcji lanego artykułu";
table.AddColumn(column);

// The channel number has no foreign key or range check here, so any INT value is accepted.
column = new DBColumn();
column._name = "LXA_NrKanalu";
column._type = DBTypes.INT;
column._friendly_name = @"Numer kanału";
column._description = @"Numer kanału z którego nalewany jest artykuł";
table.AddColumn(column);

column = new DBColumn();
column._name = "LXA_Timestamp";
column._type = DBTypes.TIMESTAMP;
column._is_nullable = false;
table.AddColumn(column);


//Index tabeli---------------------------------------------------------------------
DBIndex index;

// No unique index covers LXA_LALID and LXA_ARTID together, so this definition allows the same
// counter and article to be linked more than once.
index = new DBIndex();
index._name = "PK_LXA_LalXArt";
index._is_unique = true;
index._is_primary_key = true;
index._is_clustered = true;
index._is_constraint = true;
index.AddField(1, "LXA_ID", false);
table.AddIndex(index);


//Ograniczenia-------------------------------------------------------------------
DBCheckConstraint check;


//Klucze obce-------------------------------------------------------------------
DBForeignKey fk;

fk = new DBForeignKey();
fk._name = "FK_CD_LXA_LalXArt_ART_Artykuly";
fk._parent_column = "LXA_ARTID";
fk._referenced_object = "ART_Artykuly";
fk._referenced_column = "ART_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_CD_LXA_LalXArt_LAL_LicznikiAlkoholi";
fk._parent_column = "LXA_LALID";
fk._referenced_object = "LAL_LicznikiAlkoholi";
fk._referenced_column = "LAL_ID";
table.AddForeignKey(fk);

fk = new DBForeignKey();
fk._name = "FK_LXA_LalXArt_LAW_LicznikiAlkoholiWielkosciPorcji";
fk._parent_column = "LXA_LAWID";
fk._referenced_object = "LAW_LicznikiAlkoholiWielkosciPorcji";
fk._referenced_column = "LAW_ID";
table.AddForeignKey(fk);



return table;
        }
    }
}
