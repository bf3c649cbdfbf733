namespace Narzedzia {
	/// <summary>
	/// Definicja predykatów dla typów nagród: Towar
	/// </summary>
	public enum EnumPNR {
		/// <summary>
		/// Otrzymasz zamówione produkty
		/// </summary>
		OtrzymaZamowioneProdukty = 1,
		/// <summary>
		/// Otrzymasz produkt, który wymagałeś
		/// </summary>
		OtrzymaProduktZWymagania = 2,
		/// <summary>
		/// Otrzymasz określone artykuły
		/// </summary>
		OtrzymaArtykuly = 3,
		/// <summary>
		/// Otrzymasz towar z kategorii
		/// </summary>
		OtrzymaTowarZKategorii = 4,
		/// <summary>
		/// Otrzymasz towar z kategorii o określonej ilości składników
		/// </summary>
		OtrzymaTowarZKategoriiOOkreslonejIlosciSkladnikow = 5,
		/// <summary>
		/// Otrzymasz towar z kategorii o określonej cenie
		/// </summary>
		OtrzymaTowarZKategoriiOOkreslonejCenie = 6,
		/// <summary>
		/// Otrzymasz towar z kategorii o tej samej ilości składników co w wymaganiu
		/// </summary>
		OtrzymaTowarZKategoriiOTejSamejIlosciSkladnikowCoWWymaganiu = 7,
	}
}
