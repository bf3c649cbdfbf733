namespace Narzedzia {
	/// <summary>
	/// Definicja predykatów dla typów wymagań Regulacji.
	/// </summary>
	public enum EnumPWR {
		/// <summary>
		/// Wartość zamówienia jest większa niż wartość zdefiniowana
		/// </summary>
		WartoscZamowieniaJestWiekszaNizWartoscZdefiniowana = 1,
		/// <summary>
		/// Wartość zamówienia jest wielokrotnością wartości zdefiniowanej
		/// </summary>
		WartoscZamowieniaJestWielokrotnosciaWartosciZdefiniowanej = 2,
		/// <summary>
		/// Kupiono określony artykuł
		/// </summary>
		KupionoOkreslonyArtykul = 3,
		/// <summary>
		/// Kupiono artykuł z kategorii
		/// </summary>
		KupionoArtykulZKategorii = 4,
		/// <summary>
		/// Kupiono artykuł z kategorii o określonej ilości składników
		/// </summary>
		KupionoArtykulZKategoriiOOkreslonejIlosciSkladnikow = 5,
		/// <summary>
		/// Skorzystano z określonej promocji
		/// </summary>
		SkorzystanoZOkreslonejPromocji = 6,
		/// <summary>
		/// Nie skorzystano z określonej promocji
		/// </summary>
		NieSkorzystanoZOkreslonejPromocji = 7,
		/// <summary>
		/// Klient zamawiał określoną ilość razy w okresie
		/// </summary>
		KlientZamawialOkreslonaIloscRazyWOkresie = 8,
		/// <summary>
		/// Klient zamawiał za określoną wartość w okresie
		/// </summary>
		KlientZamawialZaOkreslonaWartoscWOkresie = 9,
		/// <summary>
		/// Jest klientem krócej niż określona ilość dni
		/// </summary>
		JestKlientemKrocejNizOkreslonaIloscDni = 10,
		/// <summary>
		/// Jest klientem dłużej niż określona ilość dni
		/// </summary>
		JestKlientemDluzejNizOkreslonaIloscDni = 11,
		/// <summary>
		/// Klient posiada określoną cechę opisaną w określony sposób
		/// </summary>
		KlientPosiadaOkreslonaCecheOpisanaWOkreslonySposob = 12,
		/// <summary>
		/// Klient posiada określoną cechę o określonej wartości
		/// </summary>
		KlientPosiadaOkreslonaCecheOOkreslonejWartosci = 13,
		/// <summary>
		/// Klient posiada określoną cechę o określonej dacie
		/// </summary>
		KlientPosiadaOkreslonaCecheOOkreslonejDacie = 14,
		/// <summary>
		/// Klient posiada określoną cechę o określonej dacie stanowiącej rocznicę
		/// </summary>
		KlientPosiadaOkreslonaCecheOOkreslonejDacieStanowiacejRocznice = 15
	}
}
