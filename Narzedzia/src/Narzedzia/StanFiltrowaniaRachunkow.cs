/*
 * Three filter states numbered from 1. The default value zero matches no member.
 */
namespace Narzedzia
{
   public enum StanFiltrowaniaRachunkow
    {
        Wszystkie = 1,
        Wlasne = 2, 
        Obce = 3
    }
}
