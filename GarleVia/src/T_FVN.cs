/*
 * Builds the definition of table FVN_FakturyVATNaglowki as a new DBTable and returns it. Columns
 * are added first, many of them with a _friendly_name and _description beside the SQL type. Then
 * come eight indexes, ending with the clustered primary key on FVN_ID, three check constraints and
 * fourteen foreign keys. Two of those keys point back into this same table and three point to
 * KON_Kontrahenci, so the order in which rows are inserted matters. Indexes, checks and keys name
 * columns only by string, so renaming a column means updating every string that repeats it.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
		public class T_FVN
		{
				/// <summary>
				/// Each call starts from an empty DBTable and returns it fully populated; no state
				/// is kept between calls.
				/// </summary>
				public static DBTable CreateTable()
				{
						DBTable tabela = new DBTable();
						tabela._Name = "FVN_FakturyVATNaglowki";
						DBColumn pole = new DBColumn();
						// FVN_ID has no identity flag, is non-null and must pass
						// CK_FVN_IDwiekszeODzera. Every insert therefore has to supply a positive
						// value itself.
						pole = new DBColumn();
						pole._name = "FVN_ID";
						pole._type = DBTypes.BIGINT;
						pole._is_nullable = false;
						pole._friendly_name = "Identyfikator nagłówka faktury VAT";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						// This column is not marked non-nullable, and three rules below use it: an
						// index, the self-reference check and a foreign key back to FVN_ID.
						pole._name = "FVN_FVNIDKorygowanej";
						pole._type = DBTypes.BIGINT;
						pole._friendly_name = "ID Korygowanej";
						pole._description = "Identyfikator faktury zaliczkowej wystawionej do danej faktury, relacja do tabeli FVN_FakturyVATNaglowki";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_FVGID";
						pole._type = DBTypes.BIGINT;
						pole._friendly_name = "ID grupy zaliczek";
						pole._description = "Identyfikator grupy faktur zaliczkowych do których została wystawiona faktura, relacja do FVG_FakturyVATGrupowaniaZaliczek";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_FVRID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						pole._friendly_name = "ID rejestru faktur";
						pole._description = "Identyfikator rejestru faktury VAT, do którego przypisana jest dana faktura, relacja do tabeli FVR_FakturyVATRejestry";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_KONID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						pole._friendly_name = "Kontrahent";
						pole._description = "Identyfikator kontrahenta, na którego wystawiona jest faktura, relacja do tabeli KON_Kontrahenci";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_KDDID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						pole._friendly_name = "Dane kontrahenta";
						pole._description = "Identyfikator kontrahenta zapisanego w tabeli przechowującej dane kontrahentów zapisane w dokumentach, " +
								"relacja do tabeli KDD_KontrahenciDoDokumentow";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_OPRID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						pole._friendly_name = "Wystawił";
						pole._description = "Identyfikator Operatora wystawiającego fakturę, relacja do tabeli OPR_Operatorzy";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_FPLID";
						// This TINYINT must stay the same type as FPL_ID, because SQL Server only
						// accepts a foreign key between columns of matching type. The same holds
						// for every other ...ID column given a foreign key below.
						pole._type = DBTypes.TINYINT;
						pole._friendly_name = "Forma płatności";
						pole._description = "Identyfikator formy płatności dla faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_SSPID";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						pole._friendly_name = "Stanowisko sprzedaży";
						pole._description = "Identyfikator stanowiska sprzedaży, na którym została wystawiona faktura";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_DOGID";
						pole._type = DBTypes.SMALLINT;
						// FVN_DOGID gets only a name and a type: no friendly name, index or
						// foreign key is declared for it here.
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_NrDokumentu";
						pole._type = DBTypes.INT;
						pole._is_nullable = false;
						// In this method both columns set to DBColumnPrefixes.HIDE,
						// FVN_DataModyfikacji and FVN_CzyWyslane, have a _friendly_name starting
						// with a semicolon; FVN_CzyWyslane's name is the semicolon alone. A newly
						// hidden column matches them only if it does the same.
						pole._column_prefix = DBColumnPrefixes.HIDE;
						pole._friendly_name = ";Numer faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_PelnyNrDokumentu";
						pole._type = DBTypes.NVARCHAR_50_;
						pole._is_nullable = false;
						pole._friendly_name = "Numer";
						pole._description = "Pełny numer faktury (do wydruku)";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_ProcentRabatu";
						pole._type = DBTypes.DECIMAL_9_3_;
						pole._friendly_name = "Rabat";
						pole._description = "Procentowy rabat do całej faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_KursWaluty";
						// FVN_KursWaluty and FVN_Waluta are both mandatory, so every header stores
						// a rate and a currency value.
						pole._type = DBTypes.DECIMAL_19_6_;
						pole._is_nullable = false;
						pole._friendly_name = "Kurs waluty";
						pole._description = "Kurs waluty faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_Waluta";
						// If CHAR_3_ maps to SQL char(3), the column is fixed width and shorter
						// values are padded with spaces when stored.
						pole._type = DBTypes.CHAR_3_;
						pole._is_nullable = false;
						pole._friendly_name = "Waluta";
						pole._description = "Waluta faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_DataUtworzenia";
						// The SMALLDATETIME dates keep time only to the minute, so 14:29:31 is
						// stored as 14:30.
						pole._type = DBTypes.SMALLDATETIME;
						pole._is_nullable = false;
						pole._friendly_name = "Data wyst.";
						pole._description = "Data wystawienia faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_DataModyfikacji";
						pole._type = DBTypes.SMALLDATETIME;
						pole._is_nullable = false;
						pole._column_prefix = DBColumnPrefixes.HIDE;
						pole._friendly_name = ";Data ostatniej modyfikacji faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_DataDokumentu";
						pole._type = DBTypes.SMALLDATETIME;
						pole._is_nullable = false;
						pole._friendly_name = "Data dok.";
						pole._description = "Data dokumentu";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_DataSprzedazy";
						pole._type = DBTypes.SMALLDATETIME;
						pole._is_nullable = false;
						pole._friendly_name = "Data sprzed.";
						pole._description = "Data sprzedaży";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_TerminPlatnosci";
						pole._type = DBTypes.SMALLDATETIME;
						pole._is_nullable = false;
						pole._friendly_name = "Termin płatn.";
						pole._description = "Termin płatności";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_CzyDoParagonu";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						// FVN_CzyDoParagonu and the other non-null BIT flags below default to 0,
						// so an insert that omits them stores false instead of failing.
						// FVN_CzyBrutto is the one flag whose default is 1.
						pole._default_value = "((0))";
						pole._friendly_name = "Do paragonu";
						pole._description = "Flaga informująca, czy faktura została wystawiona do paragonu";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_CzyWyslane";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						pole._default_value = "((0))";
						pole._column_prefix = DBColumnPrefixes.HIDE;
						pole._friendly_name = ";";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_CzyAnulowana";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						pole._default_value = "((0))";
						pole._friendly_name = "Anulowana";
						pole._description = "Flaga informująca, czy dana faktura została anulowana";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_OpisDokumentu";
						pole._type = DBTypes.NVARCHAR_1000_;
						pole._friendly_name = "Opis";
						pole._description = "Opis faktury";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_CzyZaliczkowa";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						pole._default_value = "((0))";
						pole._friendly_name = "Zaliczkowa";
						pole._description = "Flaga informująca, czy faktura jest fakturą zaliczkową";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_CzyBrutto";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						pole._default_value = "((1))";
						pole._friendly_name = "Czy brutto";
						pole._description = "Czy faktura wystawiona została w kwotach brutto";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_DataWplywu";
						pole._type = DBTypes.SMALLDATETIME;
						pole._friendly_name = "Data wpł.";
						pole._description = "Data wpływu dokumentu";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_NumeryRachunkow";
						pole._type = DBTypes.NVARCHAR_1000_;
						pole._friendly_name = "Numery rachunków na podstawie których wystawiono fakturę";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_FormyPlatnosciRachunkow";
						pole._type = DBTypes.NVARCHAR_200_;
						pole._friendly_name = "Formy płatności rachunków na podstawie których wystawiono fakturę";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_KontoBankowe";
						pole._type = DBTypes.NVARCHAR_50_;
						pole._friendly_name = "Konto bankowe kontrahenta do wysylki do FK";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						// FVN_KONIDPlatnika and FVN_KONIDOdbiorcy are not marked non-nullable.
						// Each gets its own foreign key to KON_Kontrahenci, beside the mandatory
						// FVN_KONID.
						pole._name = "FVN_KONIDPlatnika";
						pole._type = DBTypes.INT;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_RADIDWydruku";
						pole._type = DBTypes.INT;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_DSNIDZmiany";
						pole._type = DBTypes.BIGINT;
						pole._friendly_name = "ID zmiany na której wystawiono fakturę, dla potrzeb raportów finansowych";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_CENID";
						pole._type = DBTypes.INT;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_FVSID";
						pole._type = DBTypes.TINYINT;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_OpisTabeliKursowej";
						pole._type = DBTypes.NVARCHAR_100_;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_FRBID";
						pole._type = DBTypes.INT;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_FVNIDProformy";
						// FVN_FVNIDProformy refers to another row of this same table through a
						// foreign key below, so the referenced header must be inserted first.
						pole._type = DBTypes.BIGINT;
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_CzySplitPayment";
						pole._type = DBTypes.BIT;
						pole._is_nullable = false;
						pole._default_value = "((0))";
						pole._friendly_name = "Czy mechanizm podzielonej płatności";
						tabela.AddColumn(pole);
						pole = new DBColumn();
						pole._name = "FVN_KONIDOdbiorcy";
						pole._type = DBTypes.INT;
						pole._friendly_name = "Odbiorca";
						pole._description = "Identyfikator kontrahenta - odbiorcy przypisanego do faktury, relacja do tabeli KON_Kontrahenci";
						tabela.AddColumn(pole);
                        pole = new DBColumn();
                        pole._name = "FVN_KodyJPK";
                        pole._type = DBTypes.NVARCHAR_100_;
                        tabela.AddColumn(pole);
                        pole = new DBColumn();
                        pole._name = "FVN_Timestamp";
                        // SQL Server fills a TIMESTAMP column itself and changes it on every
                        // update of the row, so inserts and updates leave it out. Comparing it
                        // with a copy read earlier shows whether the row has changed since.
                        pole._type = DBTypes.TIMESTAMP;
                        pole._is_nullable = false;
                        tabela.AddColumn(pole);
						//indexy
						DBIndex index = new DBIndex();
						index = new DBIndex();
						// Apart from the primary key, every index here is non-unique and covers a
						// single column. The first is on FVN_DataDokumentu and the rest are on
						// columns that have foreign keys below.
						index._name = "IX_FVN_DATADOKUMENTU";
						index.AddField(1, "FVN_DataDokumentu", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_FVN_FakturyVATNaglowki";
						// Only this index sets a fill factor, 70, which leaves 30% of each leaf
						// page free when it is built or rebuilt. The other indexes keep whatever
						// DBIndex uses when the value is not set.
						index._index_fill_factor = 70;
						index.AddField(1, "FVN_FVNIDKorygowanej", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_FVN_FVGID";
						index.AddField(1, "FVN_FVGID", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_FVN_FVRID";
						index.AddField(1, "FVN_FVRID", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_FVN_KDDID";
						index.AddField(1, "FVN_KDDID", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_FVN_KONID";
						index.AddField(1, "FVN_KONID", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						index._name = "IX_FVNOPRID";
						index.AddField(1, "FVN_OPRID", false, false);
						tabela.AddIndex(index);

						index = new DBIndex();
						// The primary key is clustered, so SQL Server stores rows in FVN_ID order.
						// Since FVN_ID is not an identity, the IDs callers supply decide where new
						// rows fall in that order.
						index._name = "PK_FVN_FakturyVATNaglowki";
						index._is_unique = true;
						index._is_primary_key = true;
						index._is_clustered = true;
						index._is_constraint = true;
						index.AddField(1, "FVN_ID", false, false);
						tabela.AddIndex(index);

						//ograniczenia sprawdzajace
						DBCheckConstraint ograniczenie = new DBCheckConstraint();
						ograniczenie = new DBCheckConstraint();
						// This check rejects any row whose FVN_ID is 0 or negative: an ID of 0
						// fails and 1 passes.
						ograniczenie._name = "CK_FVN_IDwiekszeODzera";
						ograniczenie._text = "([FVN_ID]>(0))";
						tabela.AddCheckConstraint(ograniczenie);

						ograniczenie = new DBCheckConstraint();
						ograniczenie._name = "CK_FVN_NieMoznaWystawiacKorektDoSamychSiebie";
						// This check stops a header from naming itself as the one it corrects:
						// FVN_ID 5 with FVN_FVNIDKorygowanej 5 is rejected, while 5 with 3 passes.
						// A NULL FVN_FVNIDKorygowanej makes the comparison unknown, and SQL Server
						// rejects a CHECK only when it is false, so rows that correct nothing
						// pass.
						ograniczenie._text = "([FVN_ID]<>[FVN_FVNIDKorygowanej])";
						tabela.AddCheckConstraint(ograniczenie);

						ograniczenie = new DBCheckConstraint();
						ograniczenie._name = "CK_FVN_WpisanieDanychKontrahenta";
						ograniczenie._text = "([FVN_KDDID] IS NULL AND [FVN_KONID] IS NULL OR ([FVN_KDDID] IS " +
								"NOT NULL OR [FVN_KONID] IS NOT NULL))";
						tabela.AddCheckConstraint(ograniczenie);

						//klucze obce
						DBForeignKey klucz = new DBForeignKey();
						// Each referenced table and column must already exist when these
						// constraints are created. Constraint names must be unique, and keys to
						// the same target are told apart by the suffixes 1 and 2.
						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_CEN_Cenniki";
						klucz._parent_column = "FVN_CENID";
						klucz._referenced_object = "CEN_Cenniki";
						klucz._referenced_column = "CEN_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_FPL_FormyPlatnosci";
						klucz._parent_column = "FVN_FPLID";
						klucz._referenced_object = "FPL_FormyPlatnosci";
						klucz._referenced_column = "FPL_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_FRB_FormyRabatowania";
						klucz._parent_column = "FVN_FRBID";
						klucz._referenced_object = "FRB_FormyRabatowania";
						klucz._referenced_column = "FRB_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_FVG_FakturyVATGrupowaniaZaliczek";
						klucz._parent_column = "FVN_FVGID";
						klucz._referenced_object = "FVG_FakturyVATGrupowaniaZaliczek";
						klucz._referenced_column = "FVG_ID";
						tabela.AddForeignKey(klucz);

						// This key and the next both reference FVN_ID in this table, so one header
						// can point to another. The target row must already exist when the row
						// pointing to it is inserted.
						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_FVN_FakturyVATNaglowki";
						klucz._parent_column = "FVN_FVNIDProformy";
						klucz._referenced_object = "FVN_FakturyVATNaglowki";
						klucz._referenced_column = "FVN_ID";
						tabela.AddForeignKey(klucz);

						// Together with CK_FVN_NieMoznaWystawiacKorektDoSamychSiebie, this key
						// means a non-null FVN_FVNIDKorygowanej must name an existing header other
						// than the row itself.
						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_FVN_FakturyVATNaglowki1";
						klucz._parent_column = "FVN_FVNIDKorygowanej";
						klucz._referenced_object = "FVN_FakturyVATNaglowki";
						klucz._referenced_column = "FVN_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_FVR_FakturyVATRejestry";
						klucz._parent_column = "FVN_FVRID";
						klucz._referenced_object = "FVR_FakturyVATRejestry";
						klucz._referenced_column = "FVR_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_FVS_FakturyVATSprzedazyRodzaje";
						klucz._parent_column = "FVN_FVSID";
						klucz._referenced_object = "FVS_FakturyVATSprzedazyRodzaje";
						klucz._referenced_column = "FVS_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_KDD_KontrahenciDoDokumentow";
						klucz._parent_column = "FVN_KDDID";
						klucz._referenced_object = "KDD_KontrahenciDoDokumentow";
						klucz._referenced_column = "KDD_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_KON_Kontrahenci";
						klucz._parent_column = "FVN_KONID";
						klucz._referenced_object = "KON_Kontrahenci";
						klucz._referenced_column = "KON_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						// Three keys target KON_Kontrahenci: FVN_KONID, FVN_KONIDPlatnika and
						// FVN_KONIDOdbiorcy. Each is checked on its own, so one header may hold
						// three different or identical KON_ID values.
						klucz._name = "FK_FVN_FakturyVATNaglowki_KON_Kontrahenci1";
						klucz._parent_column = "FVN_KONIDPlatnika";
						klucz._referenced_object = "KON_Kontrahenci";
						klucz._referenced_column = "KON_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_KON_Kontrahenci2";
						klucz._parent_column = "FVN_KONIDOdbiorcy";
						klucz._referenced_object = "KON_Kontrahenci";
						klucz._referenced_column = "KON_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						klucz._name = "FK_FVN_FakturyVATNaglowki_OPR_Operatorzy";
						klucz._parent_column = "FVN_OPRID";
						klucz._referenced_object = "OPR_Operatorzy";
						klucz._referenced_column = "OPR_ID";
						tabela.AddForeignKey(klucz);

						klucz = new DBForeignKey();
						// T_DKE declares the same SSP_StanowiskaSprzedazy link for DKE_SSPID.
						klucz._name = "FK_FVN_FakturyVATNaglowki_SSP_StanowiskaSprzedazy";
						klucz._parent_column = "FVN_SSPID";
						klucz._referenced_object = "SSP_StanowiskaSprzedazy";
						klucz._referenced_column = "SSP_ID";
						tabela.AddForeignKey(klucz);

						return tabela;
				}
		}
}
