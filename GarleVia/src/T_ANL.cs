/*
 * Builds a DBTable description of ANL_AnkietyLinijki in one static call: seven columns, a
 * non-unique index on ANL_ANNID, a clustered primary key on ANL_ID and one foreign key to
 * ANN_AnkietyNaglowki. Each call creates and returns a new DBTable, so no state is shared between
 * calls. Columns are added first, then indexes, then the key, and the index and key refer to
 * columns by the same name strings used above, so renaming a column means editing every string
 * that repeats it.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using TortaDor;

namespace GarleVia
{
    public class T_ANL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "ANL_AnkietyLinijki";

            DBColumn column = new DBColumn();

            //ANL_ID
            column = new DBColumn();
            column._name = "ANL_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "ID";
            table.AddColumn(column);

            //ANL_ANNID
            column = new DBColumn();
            column._name = "ANL_ANNID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "ID nagłówka";
            table.AddColumn(column);

            //ANL_Pytanie
            column = new DBColumn();
            column._name = "ANL_Pytanie";
            column._type = DBTypes.NVARCHAR_200_;
            column._is_nullable = false;
            column._friendly_name = "Treść pytania";
            table.AddColumn(column);

            //ANL_ZakresOdpowiedziOd
            column = new DBColumn();
            // ANL_ZakresOdpowiedziOd and ANL_ZakresOdpowiedziDo are both non-null TINYINT, so each
            // holds a whole number from 0 to 255.
            column._name = "ANL_ZakresOdpowiedziOd";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Zakres odpowiedzi od";
            table.AddColumn(column);

            //ANL_ZakresOdpowiedziDo
            column = new DBColumn();
            column._name = "ANL_ZakresOdpowiedziDo";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Zakres odpowiedzi do";
            table.AddColumn(column);

            //ANL_CzyOdpowiedzOpisowa
            column = new DBColumn();
            column._name = "ANL_CzyOdpowiedzOpisowa";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._friendly_name = "Czy możliwe pole opisowe ?";
            table.AddColumn(column);

            //ANL_Timestamp
            column = new DBColumn();
            // In SQL Server a timestamp column is a rowversion the server sets on every insert and
            // update, so it gets no default and cannot be written by the caller.
            column._name = "ANL_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);

            //INDEXES--------------
            //IX_ANL_ANNID
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_ANL_ANNID";
            // Not marked unique, so many ANL rows may share one ANL_ANNID.
            index.AddField(DBIndexColumnType.ASC, "ANL_ANNID", false, false);
            table.AddIndex(index);

            //PK_ANL_AnkietyLinijki
            index = new DBIndex();
            index._name = "PK_ANL_AnkietyLinijki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(DBIndexColumnType.ASC, "ANL_ID", false, false);
            table.AddIndex(index);

            DBCheckConstraint check = new DBCheckConstraint();

            //FK--------------
            DBForeignKey key = new DBForeignKey();

            //FK_CD_ANL_AnkietyLinijki_ANN_AnkietyNaglowki
            key = new DBForeignKey();
            // Once created, the database rejects an ANL row whose ANL_ANNID matches no ANN_ID, and
            // ANN_AnkietyNaglowki must already exist.
            key._name = "FK_CD_ANL_AnkietyLinijki_ANN_AnkietyNaglowki";
            key._parent_column = "ANL_ANNID";
            key._referenced_object = "ANN_AnkietyNaglowki";
            key._referenced_column = "ANN_ID";
            table.AddForeignKey(key);

            return table;
        }
    }
}
