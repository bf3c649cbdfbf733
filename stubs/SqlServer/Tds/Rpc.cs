// Stand-in for Microsoft SQL Server's TDS endpoint: RPC requests (a procedure by name or by ProcID, e.g.
// sp_executesql, with typed parameters and OUTPUT flags; several RPCs in one message).
using System.Collections.Generic;

namespace SqlServerZastepczy.Tds
{
    internal static class Rpc
    {
        /// <summary>Names of the well-known procedures that a client may call by ProcID.</summary>
        private static readonly string[] s_procedury =
        {
            "", "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute", "sp_cursorprepexec",
            "sp_cursorunprepare", "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql",
            "sp_prepare", "sp_execute", "sp_prepexec", "sp_prepexecrpc", "sp_unprepare",
        };

        public static void Wykonaj(byte[] p_dane, Sesja p_sesja, Odbiorca p_odbiorca)
        {
            Bufor b = new Bufor(p_dane);
            bool pierwsza = true, wiecej = true;
            while (wiecej)
            {
                string nazwa = null;
                bool przeczytano = false;
                List<ParametrRpc> parametry = new List<ParametrRpc>();
                p_odbiorca.Wykonaj(() =>
                {
                    if (pierwsza) b.PominNaglowki();
                    pierwsza = false;
                    int dlugosc = b.UShort();
                    if (dlugosc == 0xFFFF)
                    {
                        int id = b.UShort();
                        if (id <= 0 || id >= s_procedury.Length) throw new BladSql(2812, "Could not find stored procedure with ProcID " + id + ".");
                        nazwa = s_procedury[id];
                    }
                    else nazwa = b.Unicode(dlugosc);
                    b.UShort();     // option flags (WITH RECOMPILE, no metadata): nothing to do here
                    while (!b.Koniec && !Separator(b.Podglad())) parametry.Add(CzytajParametr(b));
                    if (!b.Koniec) b.Bajt();
                    wiecej = !b.Koniec;
                    przeczytano = true;
                });
                if (!przeczytano)
                {
                    // The request couldn't be read: its error ends the message.
                    p_odbiorca.ZakonczWsad();
                    return;
                }
                p_odbiorca.ZacznijProcedure(parametry);
                p_odbiorca.Wykonaj(() => p_sesja.WykonajRpc(nazwa, parametry, p_odbiorca));
                p_odbiorca.ZakonczProcedure(wiecej);
            }
        }

        /// <summary>BatchFlag between RPCs (0x80 before TDS 7.2, 0xFF after) or NoExecFlag (0xFE).</summary>
        private static bool Separator(byte p_bajt)
        {
            return p_bajt == 0x80 || p_bajt == 0xFF || p_bajt == 0xFE;
        }

        private static ParametrRpc CzytajParametr(Bufor b)
        {
            ParametrRpc p = new ParametrRpc { Nazwa = b.BVarChar() };
            p.Wyjsciowy = (b.Bajt() & 0x01) != 0;
            OpisTypu o = Typy.CzytajTypInfo(b);
            p.Wartosc = Typy.CzytajWartosc(b, o);
            p.Typ = Typy.TypSql(o);
            p.Rozmiar = Typy.Rozmiar(o);
            p.Precyzja = o.Precyzja;
            p.Skala = o.Skala;
            return p;
        }
    }
}
