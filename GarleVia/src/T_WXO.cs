/*
 * Builds and returns an in-memory DBTable description of the WXO_WiaXOpr table. Each row ties a
 * WIA_Wiadomosci row to an OPR_Operatorzy row and a KON_Kontrahenci row through foreign keys.
 * CreateTable adds the columns first, then a clustered primary key on WXO_ID and a unique
 * four-column index, then the three foreign keys. Indexes and keys name their columns only by
 * string, so renaming a column means updating every index field and foreign key that mentions it.
 */
using System;
using System.Windows;

namespace GarleVia
{
    public class T_WXO
    {
        public static DBTable CreateTable()
        {
            var DBT = new DBTable();


            DBT._Name = "WXO_WiaXOpr";

            #region PKcols

            var Col = new DBColumn();
            Col._name = "WXO_ID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "WXO_WIAID";
            Col._type = DBTypes.INT;
            Col._is_nullable = false;
            DBT.AddColumn(Col);


            // WXO_OPRID, WXO_KONID and WXO_Odebral never set _is_nullable, so their nullability is
            // whatever DBColumn uses by default, unlike the three columns that set it to false.
            Col = new DBColumn();
            Col._name = "WXO_OPRID";
            Col._type = DBTypes.INT;

            DBT.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "WXO_KONID";
            Col._type = DBTypes.INT;

            DBT.AddColumn(Col);

            Col = new DBColumn();
            Col._name = "WXO_Odebral";
            Col._type = DBTypes.SMALLDATETIME;

            DBT.AddColumn(Col);


            // A SQL Server TIMESTAMP column is filled by the server and changes on every update of
            // the row, so inserts and updates never supply it.
            Col = new DBColumn();
            Col._name = "WXO_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            Col._is_nullable = false;
            DBT.AddColumn(Col);


            #endregion


            #region rest of columns

            #endregion

            var Index = new DBIndex();

            #region Indexes



            Index = new DBIndex();
            Index._name = "PK_WXO_WiaXOpr";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "WXO_ID", false, false);
            DBT.AddIndex(Index);

            // Each combination of WXO_OPRID, WXO_KONID, WXO_Odebral and WXO_WIAID may appear only
            // once. For example, a second row with OPRID 3, KONID 7, the same Odebral value and
            // WIAID 12 is rejected. SQL Server unique indexes treat NULLs as equal, so this also
            // holds when KONID or Odebral is NULL.
            Index = new DBIndex();
            Index._name = "WXO_IndexDodatkowy";
            Index._is_unique = true;            
            Index.AddField(1, "WXO_OPRID", false, false);
            Index.AddField(2, "WXO_KONID", false, false);
            Index.AddField(3, "WXO_Odebral", false, false);
            Index.AddField(4, "WXO_WIAID", false, false);
            DBT.AddIndex(Index);

            var Check = new DBCheckConstraint();


            #endregion

            #region Relationships

            DBForeignKey RI = new DBForeignKey();


            RI = new DBForeignKey();
            RI._name = "FK_WXO_WiaXOpr_KON_Kontrahenci";
            RI._parent_column = "WXO_KONID";
            RI._referenced_object = "KON_Kontrahenci";
            RI._referenced_column = "KON_ID";

            DBT.AddForeignKey(RI);

            RI = new DBForeignKey();
            RI._name = "FK_WXO_WiaXOpr_OPR_Operatorzy";
            RI._parent_column = "WXO_OPRID";
            RI._referenced_object = "OPR_Operatorzy";
            RI._referenced_column = "OPR_ID";

            DBT.AddForeignKey(RI);

            RI = new DBForeignKey();
            RI._name = "FK_WXO_WiaXOpr_WIA_Wiadomosci";
            RI._parent_column = "WXO_WIAID";
            RI._referenced_object = "WIA_Wiadomosci";
            RI._referenced_column = "WIA_ID";
            DBT.AddForeignKey(RI);

            #endregion

            return DBT;
        }
    }
}
