/*
 * Declares byte-backed enumerations of lock card kinds and lock kinds, plus two delegate
 * signatures: one takes a single text argument, the other takes a sender, a command and a string.
 */
namespace Zamki {

  /// <summary>
  /// Rodzaje kart dla zamków współpracujących z kartami (RF, IC)
  /// </summary>
  public enum EnumRodzajKartyZamka : byte {
     /// <summary>
     /// Values are set explicitly and skip 3 and 4, so casting either of those bytes to this type
     /// gives a value that no member names, without throwing.
     /// </summary>
     KartaGoscia = 1
   , KartaDostepuPietra = 2
   , KartaDostepuAwaryjnego = 5
   , KartaZastrzegajacaKarteGoscia = 6
   , KartaOdblokowujacaKarteGoscia = 7
   , KartaCzasu = 8
   , KartaAdresuPokoju = 9
   , KartaDanych = 10
   , KartaInicjalizacyjna = 11
   , KartaBramy = 12
   , KartaBramyCzesciowa = 13
   , KartaKasujacaBrame = 14
   , KartaMaster = 15
  };

  /// <summary>
  /// Rodzaje zamków
  /// </summary>
  public enum EnumRodzajZamka : byte {
     /// <summary>
     /// Every member has a fixed byte value, so renumbering one changes which lock a stored or cast
     /// byte maps to.
     /// </summary>
     OrbitaRf = 1
   , LobMfMifare = 2
   , ElnoroCr03 = 3
   , LobRfMifare = 4
   , LobIc = 5
   , SALTO = 6
   , AssaAbloyVisionline = 7
   , HTB = 8
   , ElnoroCr01 = 9
   , ElnoroCr02 = 10
   , ElnoroCr02Usb = 11
   , Base = 12
   , ElnoroCr01ES = 13
   , Kaba790 = 14
   , Roger = 15
   , HartmannTresoreRW21 = 16
   , HartmannTresoreRW26B = 17
   , HartmannTresoreRW33 = 18
   , HartmannTresoreRW41 = 19
   , SALTOINDUSTRY13 = 20
   , SportData = 21
   , ASSAABLOYTESA = 22
   , CISA = 23
   , Orbita = 24
   , RogerRACS5 = 25
   , BaseSystem = 26
   , KabaFduG4 = 27
   , QnityOnitel = 28
  };

  public delegate void ObslugaKoderowLog(string Tekst);
  public delegate void ObslugaKoderowSharedData(object sender, Narzedzia.EnumRozkazyPOZ command, string data);


}
