/*
 * Produces the DBTable description of RPL_RozliczenieProdukcjiLinijki: 28 columns, two secondary
 * indexes plus a clustered primary key on RPL_ID, three check constraints and six foreign keys.
 * The main rule is CK_PoprawneRozliczenieProdukcji. It ties the quantity columns together once
 * RPL_CzyRozliczone is set. Each call builds fresh objects and keeps no state.
 */
namespace GarleVia {
	public class T_RPL {

		public static DBTable CreateTable()
		{
			DBTable tabela = new DBTable();
			tabela._Name = @"RPL_RozliczenieProdukcjiLinijki";

			// kolumny
			DBColumn kolumna = new DBColumn();

			// RPL_ID
			kolumna = new DBColumn();
			kolumna._name = @"RPL_ID";
			kolumna._type = DBTypes.BIGINT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_RPNID
			kolumna = new DBColumn();
			// RPL_RPNID is a required BIGINT with both an index and a foreign key to
			// RPN_RozliczenieProdukcjiNaglowki.RPN_ID. Every row must therefore reference an
			// existing RPN row.
			kolumna._name = @"RPL_RPNID";
			kolumna._type = DBTypes.BIGINT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_DSLID
			kolumna = new DBColumn();
			kolumna._name = @"RPL_DSLID";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// RPL_ARTID
			kolumna = new DBColumn();
			kolumna._name = @"RPL_ARTID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_RPGID
			kolumna = new DBColumn();
			kolumna._name = @"RPL_RPGID";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// RPL_RENID
			kolumna = new DBColumn();
			// RPL_RENID has no foreign key and no index in this method, unlike most of the ID
			// columns around it.
			kolumna._name = @"RPL_RENID";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// RPL_Koszt
			kolumna = new DBColumn();
			kolumna._name = @"RPL_Koszt";
			kolumna._type = DBTypes.DECIMAL_9_2_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_IloscPlanowana
			kolumna = new DBColumn();
			// RPL_IloscPlanowana is not part of the balance check below. It can differ from
			// RPL_IloscProdukowana without blocking RPL_CzyRozliczone.
			kolumna._name = @"RPL_IloscPlanowana";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_IloscProdukowana
			kolumna = new DBColumn();
			kolumna._name = @"RPL_IloscProdukowana";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_DMLIDPrzyjecia
			kolumna = new DBColumn();
			// None of the five RPL_DMLID columns has a foreign key or an index here, so their
			// values are not checked against another table.
			kolumna._name = @"RPL_DMLIDPrzyjecia";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// RPL_IloscPrzyjetaZTransferu
			kolumna = new DBColumn();
			kolumna._name = @"RPL_IloscPrzyjetaZTransferu";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_IloscSprzedana
			kolumna = new DBColumn();
			kolumna._name = @"RPL_IloscSprzedana";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_WartoscSprzedazy
			kolumna = new DBColumn();
			kolumna._name = @"RPL_WartoscSprzedazy";
			kolumna._type = DBTypes.DECIMAL_9_2_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_IloscWydanaTransferami
			kolumna = new DBColumn();
			kolumna._name = @"RPL_IloscWydanaTransferami";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_Ubytki
			kolumna = new DBColumn();
			kolumna._name = @"RPL_Ubytki";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_DMLIDUbytki
			kolumna = new DBColumn();
			kolumna._name = @"RPL_DMLIDUbytki";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// RPL_Straty
			kolumna = new DBColumn();
			kolumna._name = @"RPL_Straty";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_DMLIDStraty
			kolumna = new DBColumn();
			kolumna._name = @"RPL_DMLIDStraty";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// RPL_CzyRozliczone
			kolumna = new DBColumn();
			// RPL_CzyRozliczone has no default, so each insert must set it. Setting it to 1
			// switches on the balance rule in CK_PoprawneRozliczenieProdukcji.
			kolumna._name = @"RPL_CzyRozliczone";
			kolumna._type = DBTypes.BIT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_CzyWyslane
			kolumna = new DBColumn();
			kolumna._name = @"RPL_CzyWyslane";
			kolumna._type = DBTypes.BIT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_Timestamp
			kolumna = new DBColumn();
			// RPL_Timestamp is not the last column, because seven more are added after it. Code
			// that depends on column positions cannot assume it comes at the end.
			kolumna._name = @"RPL_Timestamp";
			kolumna._type = DBTypes.TIMESTAMP;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_POSID
			kolumna = new DBColumn();
			kolumna._name = @"RPL_POSID";
			kolumna._type = DBTypes.TINYINT;
			tabela.AddColumn(kolumna);

			// RPL_Wariant
			kolumna = new DBColumn();
			kolumna._name = @"RPL_Wariant";
			kolumna._type = DBTypes.TINYINT;
			tabela.AddColumn(kolumna);

			// RPL_Zawartosc
			kolumna = new DBColumn();
			kolumna._name = @"RPL_Zawartosc";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// RPL_IloscPrzerobiona
			kolumna = new DBColumn();
			// RPL_IloscPrzerobiona defaults to 0. Rows inserted without it can still satisfy the
			// balance rule, provided the other terms cancel out.
			kolumna._name = @"RPL_IloscPrzerobiona";
			kolumna._type = DBTypes.DECIMAL_9_3_;
			kolumna._is_nullable = false;
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// RPL_ARTIDPrzerobiona
			kolumna = new DBColumn();
			kolumna._name = @"RPL_ARTIDPrzerobiona";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// RPL_DMLIDPrzerobkaPlus
			kolumna = new DBColumn();
			kolumna._name = @"RPL_DMLIDPrzerobkaPlus";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// RPL_DMLIDPrzerobkaMinus
			kolumna = new DBColumn();
			kolumna._name = @"RPL_DMLIDPrzerobkaMinus";
			kolumna._type = DBTypes.BIGINT;
			tabela.AddColumn(kolumna);

			// Dodawanie indeksów

			DBIndex index = new DBIndex();

			// IX_RPL_DSLID
			index = new DBIndex();
			// Only RPL_DSLID and RPL_RPNID get secondary indexes. The other foreign-key columns
			// have none here.
			index._name = @"IX_RPL_DSLID";
			index.AddField(1, "RPL_DSLID", false, false);	// ASC
			tabela.AddIndex(index);

			// IX_RPL_RPNID
			index = new DBIndex();
			index._name = @"IX_RPL_RPNID";
			index.AddField(1, "RPL_RPNID", false, false);	// ASC
			tabela.AddIndex(index);

			// PK_RPL_RozliczenieProdukcjiLinijki
			index = new DBIndex();
			index._name = @"PK_RPL_RozliczenieProdukcjiLinijki";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "RPL_ID", false, false);	// ASC
			tabela.AddIndex(index);

			// Dodawanie ograniczeń

			DBCheckConstraint check = new DBCheckConstraint();

			// CK_IDWiekszeOdZera
			check = new DBCheckConstraint();
			// Rejects any row whose RPL_ID is 0 or below: RPL_ID = 0 fails and 1 passes. The
			// primary key alone would allow both.
			check._name = @"CK_IDWiekszeOdZera"; 
			check._text = @"([RPL_ID]>(0))";
			tabela.AddCheckConstraint(check);

			// CK_PoprawneRozliczenieProdukcji
			check = new DBCheckConstraint();
			check._name = @"CK_PoprawneRozliczenieProdukcji"; 
			// The sum Produkowana + PrzyjetaZTransferu − Sprzedana − WydanaTransferami − Ubytki −
			// Przerobiona − Straty must be 0 whenever RPL_CzyRozliczone is not 0. Example: 10 + 2
			// − 7 − 1 − 1 − 2 − 1 = 0 passes with the flag set. With Straty at 0 the total is 1,
			// so the row is rejected unless RPL_CzyRozliczone = 0. All seven terms are
			// non-nullable, so the sum is never NULL.
			check._text = @"((((((([RPL_ILoscProdukowana]+[RPL_IloscPrzyjetaZTransferu])-[RPL_ILoscSprzedana])-[RPL_IloscWydanaTransferami])-[RPL_Ubytki])-[RPL_IloscPrzerobiona])-[RPL_Straty])=(0) OR [RPL_CzyRozliczone]=(0))";
			tabela.AddCheckConstraint(check);

			// CK_ZawartoscWiekszaOdZera
			check = new DBCheckConstraint();
			check._name = @"CK_ZawartoscWiekszaOdZera"; 
			// RPL_Zawartosc must be strictly positive, so a row with 0 or a negative value is
			// rejected.
			check._text = @"([RPL_Zawartosc]>(0))";
			tabela.AddCheckConstraint(check);

			// Dodawanie kluczy obcych

			DBForeignKey fk = new DBForeignKey();

			// FK_RPL_RozliczenieProdukcjiLinijki_ART_Artykuly
			fk = new DBForeignKey();
			// Two foreign keys point at ART_Artykuly.ART_ID. This one comes from the required
			// RPL_ARTID, and the next comes from RPL_ARTIDPrzerobiona, whose nullability is unset.
			fk._name = @"FK_RPL_RozliczenieProdukcjiLinijki_ART_Artykuly";
			fk._parent_column = @"RPL_ARTID";
			fk._referenced_object = @"ART_Artykuly";
			fk._referenced_column = @"ART_ID";
			tabela.AddForeignKey(fk);

			// FK_RPL_RozliczenieProdukcjiLinijki_ART_Artykuly1
			fk = new DBForeignKey();
			fk._name = @"FK_RPL_RozliczenieProdukcjiLinijki_ART_Artykuly1";
			fk._parent_column = @"RPL_ARTIDPrzerobiona";
			fk._referenced_object = @"ART_Artykuly";
			fk._referenced_column = @"ART_ID";
			tabela.AddForeignKey(fk);

			// FK_RPL_RozliczenieProdukcjiLinijki_DSL_DokumentySprzedazyLinijki
			fk = new DBForeignKey();
			fk._name = @"FK_RPL_RozliczenieProdukcjiLinijki_DSL_DokumentySprzedazyLinijki";
			fk._parent_column = @"RPL_DSLID";
			fk._referenced_object = @"DSL_DokumentySprzedazyLinijki";
			fk._referenced_column = @"DSL_ID";
			tabela.AddForeignKey(fk);

			// FK_RPL_RozliczenieProdukcjiLinijki_POS_Posilki
			fk = new DBForeignKey();
			// RPL_POSID is a TINYINT, so the POS_Posilki.POS_ID it references must have the same
			// type for this key to be created.
			fk._name = @"FK_RPL_RozliczenieProdukcjiLinijki_POS_Posilki";
			fk._parent_column = @"RPL_POSID";
			fk._referenced_object = @"POS_Posilki";
			fk._referenced_column = @"POS_ID";
			tabela.AddForeignKey(fk);

			// FK_RPL_RozliczenieProdukcjiLinijki_RPG_RozliczenieProdukcjiGrupy
			fk = new DBForeignKey();
			fk._name = @"FK_RPL_RozliczenieProdukcjiLinijki_RPG_RozliczenieProdukcjiGrupy";
			fk._parent_column = @"RPL_RPGID";
			fk._referenced_object = @"RPG_RozliczenieProdukcjiGrupy";
			fk._referenced_column = @"RPG_ID";
			tabela.AddForeignKey(fk);

			// FK_RPL_RozliczenieProdukcjiLinijki_RPN_RozliczenieProdukcjiNaglowki
			fk = new DBForeignKey();
			fk._name = @"FK_RPL_RozliczenieProdukcjiLinijki_RPN_RozliczenieProdukcjiNaglowki";
			fk._parent_column = @"RPL_RPNID";
			fk._referenced_object = @"RPN_RozliczenieProdukcjiNaglowki";
			fk._referenced_column = @"RPN_ID";
			tabela.AddForeignKey(fk);

			return tabela;
		}
	}
}
