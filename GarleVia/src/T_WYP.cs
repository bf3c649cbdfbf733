/*
 * Builds and returns an in-memory DBTable description of the WYP_WysylkiPolcard table. It holds a
 * message body as VARCHAR(MAX) text, two id columns, a read time, a sent flag and a TIMESTAMP.
 * Every column is marked non-nullable and none is given a default, so each insert must supply
 * every column except the TIMESTAMP. Only the clustered primary key on WYP_ID is added, and the
 * table declares no foreign keys, so WYP_STAID and WYP_DSNID are not checked against other tables.
 */
using System;
using System.Windows;

namespace GarleVia
{
    public class T_WYP
    {
        public static DBTable CreateTable()
        {
            var DBT = new DBTable();


            DBT._Name = "WYP_WysylkiPolcard";

            #region PKcols
            var Col = new DBColumn();
            Col._name = "WYP_ID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            DBT.AddColumn(Col);



            Col = new DBColumn();
            Col._name = "WYP_TrescKomunikatu";
            Col._type = DBTypes.VARCHAR_MAX_;
            Col._is_nullable = false;
            DBT.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WYP_STAID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;

            DBT.AddColumn(Col);

            // WYP_DSNID is the only BIGINT column; WYP_ID and WYP_STAID are INT.
            Col = new DBColumn();
            Col._name = "WYP_DSNID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;

            DBT.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WYP_CzasOdczytu";
            Col._type = DBTypes.SMALLDATETIME;
            Col._is_nullable = false;

            DBT.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WYP_CzyWyslane";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;

            DBT.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WYP_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            DBT.AddColumn(Col);


            #endregion


            #region rest of columns

            #endregion

            var Index = new DBIndex();

            #region Indexes



            // This clustered, unique primary key is the table's only index, so lookups by any
            // other column must scan the table.
            Index = new DBIndex();
            Index._name = "PK_WYP_WysylkiPolcard";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "WYP_ID", false, false);
            DBT.AddIndex(Index);


            var Check = new DBCheckConstraint();


            #endregion

            #region Relationships

            DBForeignKey RI = new DBForeignKey();


            #endregion

            return DBT;
        }
    }
}
