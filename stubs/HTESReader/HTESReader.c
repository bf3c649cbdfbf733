/* Stand-in for HTESReader.dll, the native driver of the E555 hotel door-lock card encoder (ZalveTo).
   A plain encoder simulator: the card lying on the encoder is the 24-byte file HTESReader.card in $TMPDIR
   (or /tmp). Each Write...Card call writes the card: bytes 0-2 system ID, byte 3 card kind (the program's
   numbers: 1 guest, 2 init, 3 clock, 4 address, 5 floor, 6 emergency, 10 gate, 11 semi-gate, 12 cancel-gate),
   then that card's data in the order it is given. ReadCard gives the 24 bytes back; it answers 1001 when no card
   lies on the encoder and 1002 for a card of another system. Built by ZalveTo/ZalveTo.csproj into
   libHTESReader.so next to the exe. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BLAD_BRAK_KARTY   1001
#define BLAD_INNY_SYSTEM  1002

typedef unsigned char u8;

static const char *plik(void)
{
    static char p[512];
    const char *t = getenv("TMPDIR");
    snprintf(p, sizeof p, "%s/HTESReader.card", t && *t ? t : "/tmp");
    return p;
}

static short zapisz(const u8 *sys, u8 rodzaj, const u8 *dane, int dl)
{
    u8 karta[24] = { 0 };
    FILE *f;
    memcpy(karta, sys, 3);
    karta[3] = rodzaj;
    memcpy(karta + 4, dane, dl);
    if (!(f = fopen(plik(), "wb"))) return BLAD_BRAK_KARTY;
    fwrite(karta, 1, 24, f);
    fclose(f);
    return 0;
}

short u_E555_New_ReadCard(u8 *ucSysID, u8 *ucCardInfo)
{
    u8 karta[24];
    FILE *f = fopen(plik(), "rb");
    size_t n = f ? fread(karta, 1, 24, f) : 0;
    if (f) fclose(f);
    if (n != 24) return BLAD_BRAK_KARTY;
    if (memcmp(karta, ucSysID, 3) != 0) return BLAD_INNY_SYSTEM;
    memcpy(ucCardInfo, karta, 24);
    return 0;
}

short u_E555_New_WriteGuestCard(const u8 *sys, u8 bud, u8 pietro, u8 pokoj, const u8 *wymeldowanie, const u8 *drzwi, u8 klucz)
{
    u8 d[17] = { bud, pietro, pokoj };
    memcpy(d + 3, wymeldowanie, 5);
    memcpy(d + 8, drzwi, 8);
    d[16] = klucz;
    return zapisz(sys, 1, d, 17);
}

short u_E555_New_WriteInitCard(const u8 *sys) { return zapisz(sys, 2, NULL, 0); }

short u_E555_New_WriteClkCard(const u8 *sys, const u8 *czas) { return zapisz(sys, 3, czas, 5); }

short u_E555_New_WriteAddrCard(const u8 *sys, u8 bud, u8 pietro, u8 pokoj)
{
    u8 d[3] = { bud, pietro, pokoj };
    return zapisz(sys, 4, d, 3);
}

short u_E555_New_WriteFlrCard(const u8 *sys, u8 bud, u8 karta, u8 odP, u8 doP, const u8 *dataOd, const u8 *dataDo,
                              const u8 *czasOd, const u8 *czasDo, u8 flaga, u8 odPok, u8 doPok)
{
    u8 d[17] = { bud, karta, odP, doP };
    memcpy(d + 4, dataOd, 3);
    memcpy(d + 7, dataDo, 3);
    memcpy(d + 10, czasOd, 2);
    memcpy(d + 12, czasDo, 2);
    d[14] = flaga; d[15] = odPok; d[16] = doPok;
    return zapisz(sys, 5, d, 17);
}

short u_E555_New_WriteEmgCard(const u8 *sys, u8 karta) { return zapisz(sys, 6, &karta, 1); }
short u_E555_New_WriteGateCard(const u8 *sys, u8 karta) { return zapisz(sys, 10, &karta, 1); }
short u_E555_New_WriteSemiGateCard(const u8 *sys, u8 karta) { return zapisz(sys, 11, &karta, 1); }
short u_E555_New_WriteCancelGateCard(const u8 *sys, u8 karta) { return zapisz(sys, 12, &karta, 1); }
