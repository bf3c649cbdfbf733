/*
 * Builds the schema description of table TMR_TransakcjeMiedzyobiektoweRekordy. CreateTable fills a
 * new DBTable with eleven columns and a clustered primary key on TMR_ID, then returns it. Each row
 * pairs a BIGINT TMR_TMOID with one row of another table, named by TMR_TabelaNazwa and
 * TMR_TabelaID. It also carries a three-character status, four BIT flags and a BIGINT counter, all
 * of which default to 0 except the status.
 */
namespace GarleVia {
    using System;
    using System.Data.SqlClient;

    public class T_TMR {

        public static DBTable CreateTable() {
            DBTable tbl = new DBTable();

            tbl._Name = "TMR_TransakcjeMiedzyobiektoweRekordy";

            DBColumn Col;

            Col = new DBColumn();
            Col._name = "TMR_ID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            // TMR_TMOID is required, but this definition declares no foreign key for it, so the
            // database does not check its value against another table.
            Col._name = "TMR_TMOID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TMR_Status";
            Col._type = DBTypes.CHAR_3_;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TMR_TabelaNazwa";
            Col._type = DBTypes.NVARCHAR_250_;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            // TMR_TabelaNazwa and TMR_TabelaID together point at one row of any table by name, so
            // no single foreign key can be declared for them. BIGINT also holds INT, SMALLINT and
            // TINYINT key values.
            Col = new DBColumn();
            Col._name = "TMR_TabelaID";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TMR_Usuniety";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            // TMR_RekordTS is a plain BIGINT, not a rowversion, and is 0 when an insert omits it.
            // The server-maintained version column is TMR_Timestamp below.
            Col = new DBColumn();
            Col._name = "TMR_RekordTS";
            Col._type = DBTypes.BIGINT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TMR_LokalnyAktualny";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TMR_ZdalnyAktualny";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            Col = new DBColumn();
            Col._name = "TMR_CzyWyslane";
            Col._type = DBTypes.BIT;
            Col._is_nullable = false;
            Col._default_value = "((0))";
            tbl.AddColumn(Col);


            // TIMESTAMP is the SQL Server rowversion type: the server fills it and changes it on
            // every insert and update, so inserts never supply it. Unlike the other columns here,
            // nullability is left unset.
            Col = new DBColumn();
            Col._name = "TMR_Timestamp";
            Col._type = DBTypes.TIMESTAMP;
            tbl.AddColumn(Col);




            DBIndex Index;
            Index = new DBIndex();
            Index._name = "PK_TMR_TransakcjeMiedzyobiektoweRekordy";
            Index._is_unique = true;
            Index._is_primary_key = true;
            Index._is_clustered = true;
            Index._is_constraint = true;
            Index.AddField(1, "TMR_ID", false, false);
            tbl.AddIndex(Index);



            return tbl;
        }


    }
}
