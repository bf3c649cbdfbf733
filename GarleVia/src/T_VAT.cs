/*
 * Describes the VAT_VAT table as a DBTable. It is the most constrained table in this set: a
 * clustered primary key, two more unique indexes, two lookup indexes, and three check constraints
 * tying the rate flags to the percent. Columns are added before every index and check that names
 * them.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GarleVia
{
    public class T_VAT
    {
        public static DBTable CreateTable()
        {
            DBTable _tbl = new DBTable();
            _tbl._Name = @"VAT_VAT";

            // ---- Columns ----
            DBColumn _col = new DBColumn();
            _col = new DBColumn(); _col._name = @"VAT_ID";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._column_prefix = DBColumnPrefixes.HIDE;
            _col._friendly_name = "Indeks";
		    _col._description = "Identyfikator stawki VAT.";
            _tbl.AddColumn(_col);
            
            // VAT_Okres must be above 0 under the first check below. It is also the leading key of
            // the unique index on Okres and Symbol.
            _col = new DBColumn(); _col._name = @"VAT_Okres";  _col._type = DBTypes.INT;  _col._is_nullable = false;
            _col._friendly_name = "Okres";
		    _col._description = "Okres w którym dana stawka VAT jest aktywna";
            _tbl.AddColumn(_col);
            // TINYINT holds 0 to 255. VAT_Nr is the first key of both the unique IX_VAT_VAT and
            // IX_VATSZUKANIE.
            _col = new DBColumn(); _col._name = @"VAT_Nr";  _col._type = DBTypes.TINYINT;  _col._is_nullable = false;
            _col._friendly_name = "Numer";
		    _col._description = "Numer stawki VAT na urządzeniu fiskalnym.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"VAT_Symbol";  _col._type = DBTypes.CHAR_3_;  _col._is_nullable = false;
            _col._friendly_name = "Symbol";
		    _col._description = "Symbol stawki VAT (np. 22%, zw.)";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"VAT_Procent";  _col._type = DBTypes.DECIMAL_9_3_;  _col._is_nullable = false;
            _col._friendly_name = "Procent";
		    _col._description = "Procent stawki VAT.";
            _tbl.AddColumn(_col);
            // VAT_DataOd is NOT NULL and part of a unique key. VAT_DataDo below leaves nullability
            // at DBColumn's default.
            _col = new DBColumn(); _col._name = @"VAT_DataOd";  _col._type = DBTypes.SMALLDATETIME;  _col._is_nullable = false;
            _col._friendly_name = "Data od";
		    _col._description = "Data od jakiej dana stawka VAT obowiązuje.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"VAT_DataDo";  _col._type = DBTypes.SMALLDATETIME;
            _col._friendly_name = "Data do";
		    _col._description = "Data do jakiej dana stawka VAT obowiązuje.";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"VAT_CzyZwolniona";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _col._friendly_name = "Zwolniona";
		    _col._description = "Określa czy dana stawka jest zwolniona";
            _tbl.AddColumn(_col);
            
            _col = new DBColumn(); _col._name = @"VAT_CzyNiePodlega";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _col._friendly_name = "Nie podlega opodatkowaniu";
		    _col._description = "Określa czy dana stawka nie podlega opodatkowaniu";
            _tbl.AddColumn(_col);
            
            _col = new DBColumn(); _col._name = @"VAT_CzyStawkaDlaRolnika";  _col._type = DBTypes.BIT;  _col._is_nullable = false;
            _col._default_value = @"((0))";
            _col._friendly_name = "Czy stawka RR";
            _tbl.AddColumn(_col);
            // An insert that omits VAT_PANID stores 1.
            _col = new DBColumn(); _col._name = @"VAT_PANID";  _col._type = DBTypes.SMALLINT;  _col._is_nullable = false;
            _col._default_value = @"((1))";
            _tbl.AddColumn(_col);
            _col = new DBColumn(); _col._name = @"VAT_Timestamp";  _col._type = DBTypes.TIMESTAMP;  _col._is_nullable = false;
            _tbl.AddColumn(_col);

            // ---- Indexes ----
            DBIndex _idx = new DBIndex();
            // This index is unique on number, start date and VAT_PANID together. Two rows with
            // VAT_Nr 1, VAT_PANID 1 and the same VAT_DataOd collide, but a different start date
            // makes a new key.
            _idx = new DBIndex(); _idx._name = "IX_VAT_VAT";  _idx._is_unique = true;
            _idx.AddField(1, "VAT_Nr", false, false);
            _idx.AddField(2, "VAT_DataOd", false, false);
            _idx.AddField(3, "VAT_PANID", false, false);
            _tbl.AddIndex(_idx);
            // VAT_PANID sits last in the composite keys, so those indexes cannot seek on it alone.
            // This single-column index covers that case.
            _idx = new DBIndex(); _idx._name = "IX_VATPANID";
            _idx.AddField(1, "VAT_PANID", false, false);
            _tbl.AddIndex(_idx);
            // This index is non-unique and adds VAT_DataDo after VAT_DataOd. A search on number,
            // both dates and VAT_PANID can be answered from the index keys.
            _idx = new DBIndex(); _idx._name = "IX_VATSZUKANIE";
            _idx.AddField(1, "VAT_Nr", false, false);
            _idx.AddField(2, "VAT_DataOd", false, false);
            _idx.AddField(3, "VAT_DataDo", false, false);
            _idx.AddField(4, "VAT_PANID", false, false);
            _tbl.AddIndex(_idx);
            _idx = new DBIndex(); _idx._name = "PK_VAT_VAT";  _idx._is_unique = true;  _idx._is_primary_key = true;  _idx._is_clustered = true;  _idx._is_constraint = true;
            _idx.AddField(1, "VAT_ID", false, false);
            _tbl.AddIndex(_idx);
            // The symbol must be unique within one VAT_Okres. Okres 1 can hold a given symbol
            // once, while Okres 2 may reuse it.
            _idx = new DBIndex(); _idx._name = "VAT_IdxSymbol";  _idx._is_unique = true;
            _idx.AddField(1, "VAT_Okres", false, false);
            _idx.AddField(2, "VAT_Symbol", false, false);
            _tbl.AddIndex(_idx);

            // ---- Check constraints ----
            DBCheckConstraint _ck = new DBCheckConstraint();
            // Both values must be positive. A row with VAT_ID 5 and VAT_Okres 0 is rejected.
            _ck = new DBCheckConstraint(); _ck._name = "CK_VAT_IDWiekszeOdZera";  _ck._text = @"([VAT_ID]>(0) AND [VAT_Okres]>(0))";
            _tbl.AddCheckConstraint(_ck);
            // A rate flagged VAT_CzyNiePodlega must have a percent of 0. Procent 0 with the flag 1
            // passes, Procent 8 with the flag 1 fails, and any percent passes when the flag is 0.
            _ck = new DBCheckConstraint(); _ck._name = "CK_VAT_ProcentRownyZeroDlaNiePodlega";  _ck._text = @"([VAT_Procent]=(0) OR [VAT_CzyNiePodlega]=(0))";
            _tbl.AddCheckConstraint(_ck);
            // The same rule applies to the exempt flag. A nonzero VAT_Procent is allowed only
            // while VAT_CzyZwolniona is 0, so Procent 5 with the flag 1 is rejected.
            _ck = new DBCheckConstraint(); _ck._name = "CK_VAT_ProcentRownyZeroDlaZwolnionej";  _ck._text = @"([VAT_Procent]=(0) OR [VAT_CZyZwolniona]=(0))";
            _tbl.AddCheckConstraint(_ck);

            // ---- Foreign keys ----
            DBForeignKey _fk = new DBForeignKey();

            return _tbl;
        }
    }
}
