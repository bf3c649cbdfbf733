/*
 * Describes the CRX_CRMPowiazania table. Each row ties one CRM_CRMNaglowki row, through CRX_CRMID,
 * to rows of other tables via eight nullable BIGINT link columns, and also stores a description,
 * an operator, a date and a sent flag. CreateTable adds the columns, three indexes (one of them a
 * unique search index over every link column) and eight foreign keys, then returns the DBTable.
 */
namespace GarleVia
{
	public class T_CRX
	{
		public static DBTable CreateTable()
		{
			DBTable ret = new DBTable();
			ret._Name = @"CRX_CRMPowiazania";


			DBColumn col = new DBColumn();
			col = new DBColumn();
			col._name = @"CRX_ID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_CRMID";
			col._type = DBTypes.BIGINT;
			col._is_nullable = false;

			ret.AddColumn(col);


			// The link columns from CRX_FVNID to CRX_USTID are nullable, so a row fills only the
			// links that apply and leaves the rest NULL.
			col = new DBColumn();
			col._name = @"CRX_FVNID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_DSNID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_DMNID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_ZPNID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_RZNID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_DZNID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			// CRX_DKBID and CRX_USTID get no foreign key below, so this definition does not check
			// their values against any table.
			col = new DBColumn();
			col._name = @"CRX_DKBID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_USTID";
			col._type = DBTypes.BIGINT;

			ret.AddColumn(col);


			// No _default_value is assigned to this NOT NULL column, so every insert must supply a
			// description, even if it is an empty string.
			col = new DBColumn();
			col._name = @"CRX_Opis";
			col._type = DBTypes.NVARCHAR_1000_;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_OPRID";
			col._type = DBTypes.INT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_Data";
			col._type = DBTypes.SMALLDATETIME;
			col._is_nullable = false;

			ret.AddColumn(col);


			// Unlike the CzyWyslane columns in DSG and DZN, this flag has no ((0)) default, so
			// every insert must supply it.
			col = new DBColumn();
			col._name = @"CRX_CzyWyslane";
			col._type = DBTypes.BIT;
			col._is_nullable = false;

			ret.AddColumn(col);


			col = new DBColumn();
			col._name = @"CRX_Timestamp";
			col._type = DBTypes.TIMESTAMP;
			col._is_nullable = false;

			ret.AddColumn(col);



			DBIndex ind = new DBIndex();
			ind = new DBIndex();
			ind._name = @"IX_CRX_CRMID";
			ind.AddField(1, "CRX_CRMID", false, false);

			ret.AddIndex(ind);

			// SQL Server's unique index treats NULLs as equal. For example, two rows with
			// CRX_CRMID 5, CRX_FVNID 7 and all other links NULL collide, and the second insert
			// fails. Each combination of header and linked rows can therefore appear only once.
			ind = new DBIndex();
			ind._name = @"IX_CRX_Szukanie";
			ind._is_unique = true;
			ind.AddField(1, "CRX_CRMID", false, false);
			ind.AddField(2, "CRX_FVNID", false, false);
			ind.AddField(3, "CRX_DSNID", false, false);
			ind.AddField(4, "CRX_DMNID", false, false);
			ind.AddField(5, "CRX_ZPNID", false, false);
			ind.AddField(6, "CRX_RZNID", false, false);
			ind.AddField(7, "CRX_DZNID", false, false);
			ind.AddField(8, "CRX_DKBID", false, false);
			ind.AddField(9, "CRX_USTID", false, false);

			ret.AddIndex(ind);

			ind = new DBIndex();
			ind._name = @"PK_CRX_CRMPowiazania";
			ind._is_unique = true;
			ind._is_primary_key = true;
			ind._is_clustered = true;
			ind._is_constraint = true;
			ind.AddField(1, "CRX_ID", false, false);

			ret.AddIndex(ind);




			DBCheckConstraint ch = new DBCheckConstraint();

			// SQL Server requires a foreign key column to have the same type as the key it
			// references. Changing any of these BIGINT columns, or the INT CRX_OPRID, means
			// changing the referenced ID column as well.
			DBForeignKey fk = new DBForeignKey();
			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_CRM_CRMNaglowki";
			fk._parent_column = "CRX_CRMID";
			fk._referenced_object = "CRM_CRMNaglowki";
			fk._referenced_column = "CRM_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_DMN_DokumentyMagazynoweNaglowki";
			fk._parent_column = "CRX_DMNID";
			fk._referenced_object = "DMN_DokumentyMagazynoweNaglowki";
			fk._referenced_column = "DMN_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_DSN_DokumentySprzedazyNaglowki";
			fk._parent_column = "CRX_DSNID";
			fk._referenced_object = "DSN_DokumentySprzedazyNaglowki";
			fk._referenced_column = "DSN_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_DZN_DokumentyZamowienNaglowki";
			fk._parent_column = "CRX_DZNID";
			fk._referenced_object = "DZN_DokumentyZamowienNaglowki";
			fk._referenced_column = "DZN_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_FVN_FakturyVATNaglowki";
			fk._parent_column = "CRX_FVNID";
			fk._referenced_object = "FVN_FakturyVATNaglowki";
			fk._referenced_column = "FVN_ID";

			ret.AddForeignKey(fk);

			// CRX_OPRID is NOT NULL, so every link must name an existing OPR_Operatorzy row,
			// whereas the document links may stay empty.
			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_OPR_Operatorzy";
			fk._parent_column = "CRX_OPRID";
			fk._referenced_object = "OPR_Operatorzy";
			fk._referenced_column = "OPR_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_RZN_RezerwacjeNaglowki";
			fk._parent_column = "CRX_RZNID";
			fk._referenced_object = "RZN_RezerwacjeNaglowki";
			fk._referenced_column = "RZN_ID";

			ret.AddForeignKey(fk);

			fk = new DBForeignKey();
			fk._name = @"FK_CRX_CRMPowiazania_ZPN_ZamowieniaProdukcjiNaglowki";
			fk._parent_column = "CRX_ZPNID";
			fk._referenced_object = "ZPN_ZamowieniaProdukcjiNaglowki";
			fk._referenced_column = "ZPN_ID";

			ret.AddForeignKey(fk);
			return ret;
		}

	}
}
