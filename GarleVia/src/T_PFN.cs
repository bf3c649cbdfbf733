/*
 * Builds the DBTable for PFN_ParagonyFiskalneNaglowki, the header rows of fiscal receipts. It
 * holds the print date, the printer's unique number, the receipt and full document numbers, a
 * status, NIP, the operator, payment forms, a year, a print number and a sent flag. All sixteen
 * columns are declared non-nullable, and PFN_NumerWydruku alone gets a default. Two indexes are
 * registered, a composite one on year plus printer number and the clustered primary key. No
 * foreign keys are added, so PFN_STAID, PFN_DFTID and PFN_OPRID are plain integers in this
 * description.
 */
namespace GarleVia
{
    public class T_PFN
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "PFN_ParagonyFiskalneNaglowki";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PFN_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_STAID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_DataWydruku";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // The printer's number is NVARCHAR_20_ text rather than a number, and it is the second
            // field of IX_PFN_ROK below.
            column._name = "PFN_NumerUnikatowyDrukarki";
            column._type = DBTypes.NVARCHAR_20_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // PFN_DFTID is a SMALLINT, narrower than the INT used for PFN_STAID and PFN_OPRID.
            column._name = "PFN_DFTID";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_NumerParagonu";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_PelnyNumerDokumentu";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // The friendly name doubles as the code list: 0 entered, 1 sent to DF, 2 printed, 3
            // cancelled for accounting. A TINYINT holds all four values.
            column._name = "PFN_Status";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "0 - wpisany 1 wysłany do DF 2- wydrukowany 3 - anulowany księgowo";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_NIP";
            column._type = DBTypes.NVARCHAR_20_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_OPRID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_FormyPlatnosci";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // The operator's name is kept as its own text column beside PFN_OPRID, and nothing in
            // this description links the two.
            column._name = "PFN_NazwiskoOperatora";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // PFN_Rok is stored as its own required INT, and no check here ties it to
            // PFN_DataWydruku.
            column._name = "PFN_Rok";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_NumerWydruku";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            // "((0))" makes 0 the value of PFN_NumerWydruku when an insert leaves it out.
            column._default_value = "((0))";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "PFN_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The year leads and the printer number follows. Rows with the same PFN_Rok are
            // therefore ordered by PFN_NumerUnikatowyDrukarki, so all receipts of one printer in
            // one year sit next to each other in the index.
            index._name = "IX_PFN_ROK";
            index.AddField(1, "PFN_Rok", false, false);
            index.AddField(2, "PFN_NumerUnikatowyDrukarki", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_PFN_ParagonyFiskalneNaglowki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PFN_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            return table;
        }
    }
}
