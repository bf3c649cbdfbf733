/*
 * Builds and returns an in-memory DBTable description of the ZDI_ZywienieDiety table: a diet list
 * with a short symbol, a name, a description, a rate and an individual flag. Its columns also
 * carry _friendly_name and _description display texts, and the key column is tagged
 * DBColumnPrefixes.HIDE. The only index is the clustered primary key on ZDI_ID, and no foreign
 * keys are declared.
 */
using System;
using System.Windows;

namespace GarleVia
{
    public class T_ZDI
    {

        public static DBTable CreateTable()
        {
            var DBT = new DBTable();

            DBT._Name = "ZDI_ZywienieDiety";

            #region PKcols


            // ZDI_ID is SMALLINT, so keys can go no higher than 32767. Any column that references
            // this key through a foreign key must also be SMALLINT, since SQL Server requires
            // matching types.
            var PKcol = new DBColumn();
            PKcol._name = "ZDI_ID";
            PKcol._type = DBTypes.SMALLINT;
            PKcol._is_nullable = false;
            PKcol._column_prefix = DBColumnPrefixes.HIDE;
            PKcol._friendly_name = "Indeks";
            PKcol._description = "Identyfikator tabeli z dietami.";
            DBT.AddColumn(PKcol);

            #endregion

            #region rest of columns


            DBColumn Col = new DBColumn();
            Col._name = "ZDI_Skrot";
            Col._type = DBTypes.NCHAR_10_;
            Col._is_nullable = false;
            Col._friendly_name = "Symbol";
            Col._description = "Skrót nazwy diety.";
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "ZDI_Nazwa";
            Col._type = DBTypes.NVARCHAR_50_;
            Col._is_nullable = false;
            Col._friendly_name = "Nazwa";
            Col._description = "Nazwa diety.";
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "ZDI_Opis";
            Col._type = DBTypes.NVARCHAR_1000_;
            Col._friendly_name = "Opis";
            Col._description = "Opis diety.";
            DBT.AddColumn(Col);

            // The default is SQL expression text. A row inserted without ZDI_Stawka gets 0.00, and
            // DECIMAL(9,2) holds at most 9999999.99.
            Col = new DBColumn();
            Col._name = "ZDI_Stawka";
            Col._type = DBTypes.DECIMAL_9_2_;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            Col._friendly_name = "Stawka żywieniowa";
            DBT.AddColumn(Col);

            // Same default text as ZDI_Stawka, so a row inserted without this flag is
            // non-individual (0).
            Col = new DBColumn();
            Col._name = "ZDI_CzyIndywidualna";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            Col._friendly_name = "Czy dieta indywidualna ?";
            DBT.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "ZDI_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            DBT.AddColumn(Col);

            #endregion

            var Index = new DBIndex();

            #region Indexes


            Index = new DBIndex();
            Index._name = "PK_ZDI_ZywienieDiety";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "ZDI_ID", false, false);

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
