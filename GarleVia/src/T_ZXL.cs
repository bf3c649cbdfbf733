/*
 * Builds and returns an in-memory DBTable description of ZXL_ZsnXKonXLok, which links a
 * ZSN_ZamowieniaSzablonyNaglowki header to a KON_Kontrahenci row and a LOK_Lokale row. ZXL_ID and
 * ZXL_ZSNID are non-nullable and tagged DBColumnPrefixes.HIDE. The KON and LOK columns leave
 * nullability at the DBColumn default. Each reference column gets a single-column nonclustered
 * index and a matching foreign key, and ZXL_ID is the clustered primary key.
 */
using System;
using System.Windows;

namespace GarleVia
{
    public class T_ZXL
    {

        public static DBTable CreateTable()
        {
            var DBT = new DBTable();

            DBT._Name = "ZXL_ZsnXKonXLok";

            #region PKcols

            var PKcol = new DBColumn();
            PKcol._name = "ZXL_ID";
            PKcol._type = DBTypes.INT;
            PKcol._is_nullable = false;
            PKcol._column_prefix = DBColumnPrefixes.HIDE;
            PKcol._friendly_name = " ID";
            DBT.AddColumn(PKcol);

            #endregion

            #region rest of columns
            var Col = new DBColumn();

            Col = new DBColumn();
            Col._name = "ZXL_ZSNID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            Col._column_prefix = DBColumnPrefixes.HIDE;
            Col._friendly_name = "Szablon";
            DBT.AddColumn(Col);

            // Only ZXL_ID and ZXL_ZSNID set _is_nullable; ZXL_KONID and ZXL_LOKID fall back to the
            // DBColumn default.
            Col = new DBColumn();
            Col._name = "ZXL_KONID";
            Col._type = DBTypes.INT;
            Col._friendly_name = "Kontrahent";
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "ZXL_LOKID";
            Col._type = DBTypes.INT;
            Col._friendly_name = "Lokal";
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "ZXL_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            DBT.AddColumn(Col);

            #endregion

            var Index = new DBIndex();

            #region Indexes


            // No unique index spans the three reference columns, so the same ZSNID, KONID and
            // LOKID combination may be stored more than once.
            Index = new DBIndex();
            Index._name = "IX_ZXL_KONID";
            Index.AddField(1, "ZXL_KONID", false, false);
            DBT.AddIndex(Index);


            Index = new DBIndex();
            Index._name = "IX_ZXL_LOKID";
            Index.AddField(1, "ZXL_LOKID", false, false);
            DBT.AddIndex(Index);


            Index = new DBIndex();
            Index._name = "IX_ZXL_ZSNID";
            Index.AddField(1, "ZXL_ZSNID", false, false);
            DBT.AddIndex(Index);


            Index = new DBIndex();
            Index._name = "PK_ZXL_ZsnXKonXLok";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "ZXL_ID", false, false);
            DBT.AddIndex(Index);


            var Check = new DBCheckConstraint();


            #endregion

            #region Relationships

            DBForeignKey RI = new DBForeignKey();

            // Each foreign key pairs with one of the indexes above. When renaming a column, update
            // the column strings in both places.
            RI = new DBForeignKey();
            RI._name = "FK_ZXL_ZsnXKonXLok_KON_Kontrahenci";
            RI._parent_column = "ZXL_KONID";
            RI._referenced_object = "KON_Kontrahenci";
            RI._referenced_column = "KON_ID";
            DBT.AddForeignKey(RI);

            RI = new DBForeignKey();
            RI._name = "FK_ZXL_ZsnXKonXLok_LOK_Lokale";
            RI._parent_column = "ZXL_LOKID";
            RI._referenced_object = "LOK_Lokale";
            RI._referenced_column = "LOK_ID";
            DBT.AddForeignKey(RI);

            RI = new DBForeignKey();
            RI._name = "FK_ZXL_ZsnXKonXLok_ZSN_ZamowieniaSzablonyNaglowki";
            RI._parent_column = "ZXL_ZSNID";
            RI._referenced_object = "ZSN_ZamowieniaSzablonyNaglowki";
            RI._referenced_column = "ZSN_ID";
            DBT.AddForeignKey(RI);


            #endregion

            return DBT;
        }
    }
}
