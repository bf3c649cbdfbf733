/*
 * Builds and returns an in-memory DBTable description of ZPD_ZamowieniaProdukcjiDostawy. Each row
 * holds a quantity for one ZPL_ZamowieniaProdukcjiLinijki line, plus two more BIGINT references,
 * ZPD_DMLID and ZPD_DSLID. All keys and references are BIGINT. Each of the three reference columns
 * gets its own nonclustered single-column index, added before the clustered primary key. Foreign
 * keys are declared for ZPD_ZPLID and ZPD_DSLID only.
 */
using System;
using System.Windows;

namespace GarleVia
{
    public class T_ZPD
    {

        public static DBTable CreateTable()
        {
            var DBT = new DBTable();

            DBT._Name = "ZPD_ZamowieniaProdukcjiDostawy";

            #region PKcols

            DBColumn Col = new DBColumn();
            Col._name = "ZPD_ID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "ZPD_ZPLID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            DBT.AddColumn(Col);

            // DECIMAL(9,3) keeps three decimal places, so quantities run up to 999999.999. An
            // insert that omits ZPD_Ilosc gets 0.
            Col = new DBColumn();
            Col._name = "ZPD_Ilosc";
            Col._type = DBTypes.DECIMAL_9_3_;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "ZPD_DMLID";
            Col._type = DBTypes.BIGINT;
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "ZPD_DSLID";
            Col._type = DBTypes.BIGINT;
            DBT.AddColumn(Col);




            Col = new DBColumn();
            Col._name = "ZPD_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            DBT.AddColumn(Col);

            // ZPD_CzyWyslane is non-nullable and, unlike ZPD_Ilosc, has no default, so every
            // insert must set the flag explicitly.
            Col = new DBColumn();
            Col._name = "ZPD_CzyWyslane";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            DBT.AddColumn(Col);

            #endregion

            var Index = new DBIndex();

            #region Indexes


            // This index is non-unique because many ZPD rows may point at the same ZPL line. It
            // supports lookups by ZPLID and the foreign key checks SQL Server runs when ZPL rows
            // are deleted.
            Index = new DBIndex();
            Index._name = "IX_ZPD_ZPLID";
            Index.AddField(1, "ZPD_ZPLID", false, false);
            DBT.AddIndex(Index);


            // ZPD_DMLID is indexed but, unlike the other two references, has no foreign key below,
            // so its values are not checked against any table.
            Index = new DBIndex();
            Index._name = "IX_ZPDDMLID";
            Index.AddField(1, "ZPD_DMLID", false, false);
            DBT.AddIndex(Index);


            Index = new DBIndex();
            Index._name = "IX_ZPDDSLID";
            Index.AddField(1, "ZPD_DSLID", false, false);
            DBT.AddIndex(Index);


            Index = new DBIndex();
            Index._name = "PK_ZPD_ZamowieniaProdukcjiDostawy";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "ZPD_ID", false, false);
            DBT.AddIndex(Index);


            var Check = new DBCheckConstraint();


            #endregion

            #region Relationships

            DBForeignKey RI = new DBForeignKey();

            RI = new DBForeignKey();
            RI._name = "FK_ZPD_ZamowieniaProdukcjiDostawy_DSL_DokumentySprzedazyLinijki";
            RI._parent_column = "ZPD_DSLID";
            RI._referenced_object = "DSL_DokumentySprzedazyLinijki";
            RI._referenced_column = "DSL_ID";
            DBT.AddForeignKey(RI);


            RI = new DBForeignKey();
            RI._name = "FK_ZPD_ZamowieniaProdukcjiDostawy_ZPL_ZamowieniaProdukcjiLinijki";
            RI._parent_column = "ZPD_ZPLID";
            RI._referenced_object = "ZPL_ZamowieniaProdukcjiLinijki";
            RI._referenced_column = "ZPL_ID";
            DBT.AddForeignKey(RI);


            #endregion

            return DBT;
        }
    }
}
