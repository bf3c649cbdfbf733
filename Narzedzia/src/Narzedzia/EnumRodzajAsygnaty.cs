/*
 * Holds two kinds numbered 0 and 1; Teoretyczna is zero, so it is the enum's default value.
 */
namespace Narzedzia {
	public enum EnumRodzajAsygnaty {
		Teoretyczna = 0,
		Produkcyjna = 1
	}
}
