/* Stand-in for HTReader.dll, the native driver of the Elnoro CR01 RF card encoder on a COM port (Zamki,
   ZamekElnoroCr01). A plain encoder simulator: the card lying on the encoder is the file HTReader.card in
   $TMPDIR (or /tmp), its 24 bytes in the order of Zamki.CardStructData; no file means no card. The card's
   3-byte password is HTReader.psw beside it; a card without one has the factory password FF FF FF.
   The calls answer 'S' on success as the driver does, 'E' otherwise. Built by Zamki/Zamki.csproj into
   libHTReader.so, the name Mono looks up for "HTReader.dll". */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define OK  'S'
#define BLAD 'E'

typedef unsigned char u8;

/* COMDATA of ZamekElnoroCr01: the port and a 24-byte buffer for the card read */
typedef struct
{
    short sComport;
    u8 ucReturn[24];
} COMDATA;

static const char *plik(const char *p_rozszerzenie)
{
    static char p[512];
    const char *t = getenv("TMPDIR");
    snprintf(p, sizeof p, "%s/HTReader.%s", t && *t ? t : "/tmp", p_rozszerzenie);
    return p;
}

static int czytaj(const char *p_plik, u8 *p_bufor, size_t p_dl)
{
    FILE *f = fopen(p_plik, "rb");
    size_t n;
    if (!f) return 0;
    n = fread(p_bufor, 1, p_dl, f);
    fclose(f);
    return n == p_dl;
}

static int zapisz(const char *p_plik, const u8 *p_bufor, size_t p_dl)
{
    FILE *f = fopen(p_plik, "wb");
    if (!f) return 0;
    fwrite(p_bufor, 1, p_dl, f);
    fclose(f);
    return 1;
}

static int czyKarta(void)
{
    u8 karta[24];
    return czytaj(plik("card"), karta, 24);
}

short u_ComSet(short sComport, int lBaudRate) { return OK; }

short u_ComClose(int sComport) { return OK; }

short u_CheckReader(COMDATA *comData) { return OK; }

short u_E555_CheckPsw(COMDATA *comData, u8 btMode, const u8 *btPs)
{
    u8 haslo[3] = { 0xff, 0xff, 0xff };
    if (!czyKarta()) return BLAD;
    czytaj(plik("psw"), haslo, 3);
    return memcmp(haslo, btPs, 3) == 0 ? OK : BLAD;
}

short u_E555_SetPsw(COMDATA *comData, u8 mode, const u8 *btPsw)
{
    if (!czyKarta()) return BLAD;
    return zapisz(plik("psw"), btPsw, 3) ? OK : BLAD;
}

short u_E555_Read24(COMDATA *comData)
{
    return czytaj(plik("card"), comData->ucReturn, 24) ? OK : BLAD;
}

short u_E555_Write24(COMDATA *comData, const u8 *btData)
{
    if (!czyKarta()) return BLAD;
    return zapisz(plik("card"), btData, 24) ? OK : BLAD;
}
