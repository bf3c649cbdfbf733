/*
 * Builds a DBTable for PUS_PulpitySterowania with seventeen columns, a clustered primary key on
 * PUS_ID and eleven foreign keys. Seven of the INT columns each point at PUL_Pulpity.PUL_ID. The
 * remaining keys reference FRB_FormyRabatowania, NAP_RodzajeNapiwkow, TOR_TypyOtwarciaRachunku and
 * UKS_UkladySali. Nothing is shared between calls; each call returns a new description.
 */
namespace GarleVia {
	public class T_PUS {

		public static DBTable CreateTable()
		{
			DBTable tabela = new DBTable();
			tabela._Name = @"PUS_PulpitySterowania";

			// kolumny
			DBColumn kolumna = new DBColumn();

			// PUS_ID
			kolumna = new DBColumn();
			kolumna._name = @"PUS_ID";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PUS_Nazwa
			kolumna = new DBColumn();
			kolumna._name = @"PUS_Nazwa";
			kolumna._type = DBTypes.NVARCHAR_50_;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PUS_Nr
			kolumna = new DBColumn();
			// PUS_Nr is required but has no unique index. As far as this description goes, two
			// rows may carry the same number.
			kolumna._name = @"PUS_Nr";
			kolumna._type = DBTypes.INT;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// PUS_PULIDPoZalogowaniu
			kolumna = new DBColumn();
			// The seven PUS_PULID columns leave nullability unset. Each gets its own foreign key
			// below, and the key names carry suffixes that follow the order in which the columns
			// are added here.
			kolumna._name = @"PUS_PULIDPoZalogowaniu";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_PULIDDomyslnyEkranSprzedazy
			kolumna = new DBColumn();
			kolumna._name = @"PUS_PULIDDomyslnyEkranSprzedazy";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_PULIDPoOdlozeniuRachunku
			kolumna = new DBColumn();
			kolumna._name = @"PUS_PULIDPoOdlozeniuRachunku";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_PULIDEkranListyRachunkow
			kolumna = new DBColumn();
			kolumna._name = @"PUS_PULIDEkranListyRachunkow";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_PULIDEkranPoZamknieciuRachunku
			kolumna = new DBColumn();
			kolumna._name = @"PUS_PULIDEkranPoZamknieciuRachunku";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_CzyPytanieOIloscGosci
			kolumna = new DBColumn();
			kolumna._name = @"PUS_CzyPytanieOIloscGosci";
			// PUS_CzyPytanieOIloscGosci is a TINYINT rather than a BIT. It is required and
			// defaults to 0, and it can hold values from 0 to 255, not just 0 and 1.
			kolumna._type = DBTypes.TINYINT;
			kolumna._is_nullable = false;
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PUS_PULIDPulpitBezLogowania
			kolumna = new DBColumn();
			kolumna._name = @"PUS_PULIDPulpitBezLogowania";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_TORIDDomyslny
			kolumna = new DBColumn();
			kolumna._name = @"PUS_TORIDDomyslny";
			// PUS_TORIDDomyslny and PUS_NAPIDDomyslny are TINYINT, while the other default-choice
			// columns are INT. Each must share the type of the key it references, TOR_ID or
			// NAP_ID.
			kolumna._type = DBTypes.TINYINT;
			tabela.AddColumn(kolumna);

			// PUS_UKSIDDomyslny
			kolumna = new DBColumn();
			kolumna._name = @"PUS_UKSIDDomyslny";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_FRBIDDomyslny
			kolumna = new DBColumn();
			kolumna._name = @"PUS_FRBIDDomyslny";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_NAPIDDomyslny
			kolumna = new DBColumn();
			kolumna._name = @"PUS_NAPIDDomyslny";
			kolumna._type = DBTypes.TINYINT;
			// This column defaults to 0 and has a foreign key to NAP_RodzajeNapiwkow.NAP_ID. An
			// insert that omits it therefore succeeds only if a NAP row with ID 0 exists.
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PUS_PULIDPoWydrukowaniuRachunkuWstepnego
			kolumna = new DBColumn();
			kolumna._name = @"PUS_PULIDPoWydrukowaniuRachunkuWstepnego";
			kolumna._type = DBTypes.INT;
			tabela.AddColumn(kolumna);

			// PUS_SposobWylogowaniaAutomatycznego
			kolumna = new DBColumn();
			kolumna._name = @"PUS_SposobWylogowaniaAutomatycznego";
			kolumna._type = DBTypes.TINYINT;
			// PUS_SposobWylogowaniaAutomatycznego also defaults to 0, but it has no foreign key,
			// so its values are not checked against any table here.
			kolumna._default_value= @"((0))";
			tabela.AddColumn(kolumna);

			// PUS_Timestamp
			kolumna = new DBColumn();
			kolumna._name = @"PUS_Timestamp";
			kolumna._type = DBTypes.TIMESTAMP;
			kolumna._is_nullable = false;
			tabela.AddColumn(kolumna);

			// Dodawanie indeksów

			DBIndex index = new DBIndex();

			// PK_PUS_PulpitySterowania
			index = new DBIndex();
			index._name = @"PK_PUS_PulpitySterowania";
			index._is_unique = true;
			index._is_primary_key = true;
			index._is_clustered = true;
			index._is_constraint = true;
			index.AddField(1, "PUS_ID", false, false);	// ASC
			tabela.AddIndex(index);

			// Dodawanie ograniczeń

			DBCheckConstraint check = new DBCheckConstraint();


			// Dodawanie kluczy obcych

			DBForeignKey fk = new DBForeignKey();

			// FK_PUS_PulpitySterowania_FRB_FormyRabatowania
			fk = new DBForeignKey();
			// Foreign keys are added in alphabetical order of name. The PUL_Pulpity suffixes, from
			// none through 6, follow the order in which the PULID columns were added above.
			fk._name = @"FK_PUS_PulpitySterowania_FRB_FormyRabatowania";
			fk._parent_column = @"PUS_FRBIDDomyslny";
			fk._referenced_object = @"FRB_FormyRabatowania";
			fk._referenced_column = @"FRB_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_NAP_RodzajeNapiwkow
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_NAP_RodzajeNapiwkow";
			fk._parent_column = @"PUS_NAPIDDomyslny";
			fk._referenced_object = @"NAP_RodzajeNapiwkow";
			fk._referenced_column = @"NAP_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_PUL_Pulpity
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_PUL_Pulpity";
			fk._parent_column = @"PUS_PULIDPoZalogowaniu";
			fk._referenced_object = @"PUL_Pulpity";
			fk._referenced_column = @"PUL_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_PUL_Pulpity1
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_PUL_Pulpity1";
			fk._parent_column = @"PUS_PULIDDomyslnyEkranSprzedazy";
			fk._referenced_object = @"PUL_Pulpity";
			fk._referenced_column = @"PUL_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_PUL_Pulpity2
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_PUL_Pulpity2";
			fk._parent_column = @"PUS_PULIDPoOdlozeniuRachunku";
			fk._referenced_object = @"PUL_Pulpity";
			fk._referenced_column = @"PUL_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_PUL_Pulpity3
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_PUL_Pulpity3";
			fk._parent_column = @"PUS_PULIDEkranListyRachunkow";
			fk._referenced_object = @"PUL_Pulpity";
			fk._referenced_column = @"PUL_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_PUL_Pulpity4
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_PUL_Pulpity4";
			fk._parent_column = @"PUS_PULIDEkranPoZamknieciuRachunku";
			fk._referenced_object = @"PUL_Pulpity";
			fk._referenced_column = @"PUL_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_PUL_Pulpity5
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_PUL_Pulpity5";
			fk._parent_column = @"PUS_PULIDPulpitBezLogowania";
			fk._referenced_object = @"PUL_Pulpity";
			fk._referenced_column = @"PUL_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_PUL_Pulpity6
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_PUL_Pulpity6";
			fk._parent_column = @"PUS_PULIDPoWydrukowaniuRachunkuWstepnego";
			fk._referenced_object = @"PUL_Pulpity";
			fk._referenced_column = @"PUL_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_TOR_TypyOtwarciaRachunku
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_TOR_TypyOtwarciaRachunku";
			fk._parent_column = @"PUS_TORIDDomyslny";
			fk._referenced_object = @"TOR_TypyOtwarciaRachunku";
			fk._referenced_column = @"TOR_ID";
			tabela.AddForeignKey(fk);

			// FK_PUS_PulpitySterowania_UKS_UkladySali
			fk = new DBForeignKey();
			fk._name = @"FK_PUS_PulpitySterowania_UKS_UkladySali";
			fk._parent_column = @"PUS_UKSIDDomyslny";
			fk._referenced_object = @"UKS_UkladySali";
			fk._referenced_column = @"UKS_ID";
			tabela.AddForeignKey(fk);

			return tabela;
		}
	}
}
