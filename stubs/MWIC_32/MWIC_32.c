/* Stand-in for MWIC_32.dll, the native driver of the Elnoro CR02 contact card encoder for SLE4442 cards, on a
   COM port or USB (Zamki, ZamekElnoroCr02). A plain encoder simulator: the card in the encoder is the file
   MWIC_32.card in $TMPDIR (or /tmp), the 24 bytes of card memory from address 48 that the encoder reads and
   writes (Zamki.CardStructData); no file means no card. The card's 3-byte security code is MWIC_32.psc beside
   it; a card without one has the factory code FF FF FF. As on the card, writing (memory or code) needs the
   code verified first on the open device. Calls answer 0 on success, a negative number otherwise; auto_init
   gives a device number above 0. Built by Zamki/Zamki.csproj into libMWIC_32.so, the name Mono looks up
   for "MWIC_32.dll". */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define POCZATEK 48
#define DLUGOSC  24
#define BLAD     -1
#define URZADZENIE 1

typedef unsigned char u8;

static int m_otwarte = 0;
static int m_zweryfikowane = 0;

static const char *plik(const char *p_rozszerzenie)
{
    static char p[512];
    const char *t = getenv("TMPDIR");
    snprintf(p, sizeof p, "%s/MWIC_32.%s", t && *t ? t : "/tmp", p_rozszerzenie);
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
    u8 karta[DLUGOSC];
    return czytaj(plik("card"), karta, DLUGOSC);
}

static int czyZakres(int p_offset, int p_le)
{
    return p_offset >= POCZATEK && p_le >= 0 && p_offset + p_le <= POCZATEK + DLUGOSC;
}

int auto_init(short port, int baud)
{
    m_otwarte = 1;
    m_zweryfikowane = 0;
    return URZADZENIE;
}

short get_status(int icdev, short *status)
{
    if (!m_otwarte || icdev != URZADZENIE) return BLAD;
    *status = (short)czyKarta();
    return 0;
}

void ic_exit(int icdev)
{
    m_otwarte = 0;
    m_zweryfikowane = 0;
}

short csc_4442(int icdev, short le, const u8 *btPsw)
{
    u8 kod[3] = { 0xff, 0xff, 0xff };
    if (!m_otwarte || icdev != URZADZENIE || le != 3 || !czyKarta()) return BLAD;
    czytaj(plik("psc"), kod, 3);
    m_zweryfikowane = memcmp(kod, btPsw, 3) == 0;
    return m_zweryfikowane ? 0 : BLAD;
}

short wsc_4442(int icdev, short le, const u8 *btPsw)
{
    if (!m_otwarte || icdev != URZADZENIE || le != 3 || !m_zweryfikowane || !czyKarta()) return BLAD;
    return zapisz(plik("psc"), btPsw, 3) ? 0 : BLAD;
}

short swr_4442(int icdev, int offset, int le, const u8 *btData)
{
    u8 karta[DLUGOSC];
    if (!m_otwarte || icdev != URZADZENIE || !m_zweryfikowane || !czyZakres(offset, le) || !czytaj(plik("card"), karta, DLUGOSC)) return BLAD;
    memcpy(karta + offset - POCZATEK, btData, le);
    return zapisz(plik("card"), karta, DLUGOSC) ? 0 : BLAD;
}

short srd_4442(int icdev, short offset, short le, u8 *btData)
{
    u8 karta[DLUGOSC];
    if (!m_otwarte || icdev != URZADZENIE || !czyZakres(offset, le) || !czytaj(plik("card"), karta, DLUGOSC)) return BLAD;
    memcpy(btData, karta + offset - POCZATEK, le);
    return 0;
}
