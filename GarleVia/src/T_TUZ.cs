/*
 * Builds the schema description of table TUZ_TuryZywieniowe. CreateTable adds eight columns with
 * friendly names and descriptions, a clustered primary key on TUZ_ID and a foreign key from
 * TUZ_POSID to POS_Posilki, then returns the DBTable. Going by the descriptions, each row is a
 * numbered, named serving turn with a count of tables and start and end hours, and it may be tied
 * to a meal.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_TUZ {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "TUZ_TuryZywieniowe";

            DBColumn Col;

            // TINYINT keys run from 0 to 255, so the table can hold at most 256 turns.
            Col = new DBColumn();
            Col._name = "TUZ_ID";
            Col._type = DBTypes.TINYINT;
            Col._is_nullable = false;
            Col._column_prefix = DBColumnPrefixes.HIDE;
            Col._friendly_name = "ID";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TUZ_Nr";
            Col._type = DBTypes.TINYINT;
            Col._is_nullable = false;
            Col._friendly_name = "Numer";
            Col._description = "Numer";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TUZ_Nazwa";
            Col._type = DBTypes.NVARCHAR_50_;
            Col._is_nullable = false;
            Col._friendly_name = "Nazwa";
            Col._description = "Nazwa tury żywienia";
            tbl.AddColumn(Col);


            // TUZ_POSID sets no nullability, unlike its neighbours. Because of the foreign key
            // below, POS_ID has to be TINYINT as well, since SQL Server requires matching types on
            // both sides of a foreign key.
            Col = new DBColumn();
            Col._name = "TUZ_POSID";
            Col._type = DBTypes.TINYINT;
            Col._friendly_name = "Posiłek";
            Col._description = "Do jakiego posiłku jest przypisana tura żywieniowa";
            tbl.AddColumn(Col);


            // TUZ_IloscStolikow is 0 when an insert omits it.
            Col = new DBColumn();
            Col._name = "TUZ_IloscStolikow";
            Col._type = DBTypes.TINYINT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            Col._friendly_name = "Ilość stolików";
            Col._description = "Ilość stolików dostęnych na zmianie";
            tbl.AddColumn(Col);


            // TUZ_GodzinaOd and TUZ_GodzianDo are SMALLINT, and this definition adds no range or
            // ordering check between them. The name TUZ_GodzianDo is used as spelled.
            Col = new DBColumn();
            Col._name = "TUZ_GodzinaOd";
            Col._type = DBTypes.SMALLINT;
            Col._friendly_name = "Godzina od";
            Col._description = " Godzina początku tury żywienia";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TUZ_GodzianDo";
            Col._type = DBTypes.SMALLINT;
            Col._friendly_name = "Godzina do";
            Col._description = " Godzina końca tury żywienia";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TUZ_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            tbl.AddColumn(Col);




            DBIndex Index;
            Index = new DBIndex();
            Index._name = "PK_TUZ_TuryZywieniowe";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "TUZ_ID", false, false);
            tbl.AddIndex(Index);



            DBForeignKey ForKey;

            // Once this key exists, writing a TUZ_POSID value with no matching POS_Posilki row
            // fails, and POS_Posilki must already exist when the constraint is created.
            ForKey = new DBForeignKey();
            ForKey._name = "FK_TUZ_TuryZywieniowe_POS_Posilki";
            ForKey._parent_column = "TUZ_POSID";
            ForKey._referenced_object = "POS_Posilki";
            ForKey._referenced_column = "POS_ID";
            tbl.AddForeignKey(ForKey);

            return tbl;
        }


    }
}
