/*
 * Stand-in for PlatanHotel.dll, the hotel interface library of a Platan telephone exchange.
 * The exchange's memory is a text file (PLATAN_STAN environment variable, else PlatanHotel.stan
 * beside this library), one record a line, values as the exchange keeps them:
 *   R|ab|dialled number|start stamp (packed u32)|duration (packed u16)|impulses|cost in grosze   call log, handed out once
 *   B|ab|blocking code            S|ab|service-tab status set            U|ab|alarm stamp (packed u32)|kind
 *   C|-|seconds                                        the exchange clock runs this many seconds ahead (negative: behind)
 * Only the functions the communicator calls are here.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define AB_SIZE 5
#define NUM_SIZE 21
#define MAX_REK 2000
enum { nFunErr = 0, nFunOK = 1 };

#pragma pack(push, 1)
typedef struct { char sNazwa[31]; uint16_t nCLiniiWewn; uint16_t nCLiniiZewn; char sWersjaProg[31]; char sWersjaHard[31]; } ST_CENTRALA_INFO;
typedef struct { char sNumKat[AB_SIZE]; uint32_t nDataBegt; uint16_t nTimeTrw; char sWybNum[NUM_SIZE]; uint32_t nCountImpl; uint32_t nCostGR; } ST_REKTAR;
typedef struct { char sNumKat[AB_SIZE]; uint8_t nBlokada; } ST_REKBL;
typedef struct { char sNumKat[AB_SIZE]; uint16_t nIdentyfikator; uint32_t nData; uint8_t nRodzaj; } ST_REKBU;
typedef struct { char sNumKat[AB_SIZE]; uint16_t nServiceTab; } ST_REKROOM;
#pragma pack(pop)

typedef struct { char typ; char ab[AB_SIZE + 1]; char num[NUM_SIZE + 1]; unsigned long a, b, c, d; } Rekord;

static Rekord stan[MAX_REK];
static int ile;

static void plik(char *path, size_t size)
{
    const char *env = getenv("PLATAN_STAN");
    Dl_info self;
    if (env && *env) { snprintf(path, size, "%s", env); return; }
    dladdr((void *)plik, &self);
    const char *slash = self.dli_fname ? strrchr(self.dli_fname, '/') : NULL;
    snprintf(path, size, "%.*s/PlatanHotel.stan", slash ? (int)(slash - self.dli_fname) : 1, slash ? self.dli_fname : ".");
}

static void wczytaj(void)
{
    char path[4096], linia[512];
    plik(path, sizeof path);
    ile = 0;
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (ile < MAX_REK && fgets(linia, sizeof linia, f)) {
        Rekord *r = &stan[ile];
        memset(r, 0, sizeof *r);
        char *pola[7] = { 0 };
        int n = 0;
        for (char *p = strtok(linia, "|\r\n"); p && n < 7; p = strtok(NULL, "|\r\n")) pola[n++] = p;
        if (n < 3) continue;
        r->typ = pola[0][0];
        snprintf(r->ab, sizeof r->ab, "%s", pola[1]);
        if (r->typ == 'R') {
            if (n < 7) continue;
            snprintf(r->num, sizeof r->num, "%s", pola[2]);
            r->a = strtoul(pola[3], 0, 10); r->b = strtoul(pola[4], 0, 10); r->c = strtoul(pola[5], 0, 10); r->d = strtoul(pola[6], 0, 10);
        } else {
            r->a = strtoul(pola[2], 0, 10);
            r->b = n > 3 ? strtoul(pola[3], 0, 10) : 0;
        }
        ile++;
    }
    fclose(f);
}

static void zapisz(void)
{
    char path[4096];
    plik(path, sizeof path);
    FILE *f = fopen(path, "w");
    if (!f) return;
    for (int i = 0; i < ile; i++) {
        Rekord *r = &stan[i];
        if (r->typ == 'R') fprintf(f, "R|%s|%s|%lu|%lu|%lu|%lu\n", r->ab, r->num, r->a, r->b, r->c, r->d);
        else if (r->typ == 'U') fprintf(f, "U|%s|%lu|%lu\n", r->ab, r->a, r->b);
        else fprintf(f, "%c|%s|%lu\n", r->typ, r->ab, r->a);
    }
    fclose(f);
}

static void ab(char *cel, const char *sNumKat)
{
    memcpy(cel, sNumKat, AB_SIZE);
    cel[AB_SIZE] = 0;
}

static Rekord *znajdz(char typ, const char *sNumKat)
{
    char szukany[AB_SIZE + 1];
    ab(szukany, sNumKat);
    for (int i = 0; i < ile; i++)
        if (stan[i].typ == typ && strcmp(stan[i].ab, szukany) == 0) return &stan[i];
    return NULL;
}

static void usun(Rekord *r)
{
    int i = (int)(r - stan);
    memmove(&stan[i], &stan[i + 1], (size_t)(ile - i - 1) * sizeof *r);
    ile--;
}

static Rekord *ustaw(char typ, const char *sNumKat)
{
    Rekord *r = znajdz(typ, sNumKat);
    if (r || ile >= MAX_REK) return r;
    r = &stan[ile++];
    memset(r, 0, sizeof *r);
    r->typ = typ;
    ab(r->ab, sNumKat);
    return r;
}

int centrala_info(ST_CENTRALA_INFO *info)
{
    memset(info, 0, sizeof *info);
    snprintf(info->sNazwa, sizeof info->sNazwa, "PlatanHotel stand-in");
    info->nCLiniiWewn = 0;
    info->nCLiniiZewn = 0;
    snprintf(info->sWersjaProg, sizeof info->sWersjaProg, "1.0");
    snprintf(info->sWersjaHard, sizeof info->sWersjaHard, "-");
    return nFunOK;
}

/* The exchange clock is this machine's (moved by a C record), in the DOS layout: seconds halved 0-4, minutes 5-10, hours 11-15, day 16-20, month 21-24, years since 1980 25-31. */
int odczyt_daty(uint32_t *nDataAndTime)
{
    char klucz[AB_SIZE] = "-";
    wczytaj();
    Rekord *zegar = znajdz('C', klucz);
    time_t t = time(NULL) + (zegar ? (long)zegar->a : 0);
    struct tm tm;
    localtime_r(&t, &tm);
    *nDataAndTime = ((uint32_t)(tm.tm_year + 1900 - 1980) << 25) | ((uint32_t)(tm.tm_mon + 1) << 21) | ((uint32_t)tm.tm_mday << 16)
        | ((uint32_t)tm.tm_hour << 11) | ((uint32_t)tm.tm_min << 5) | (uint32_t)(tm.tm_sec / 2);
    return nFunOK;
}

/* Hands out up to nCountRec call records, oldest first; handed-out records leave the exchange. */
int odczyt_rektar(ST_REKTAR *lpRecTable, uint16_t nCountRec, uint16_t *pReadRec)
{
    wczytaj();
    uint16_t n = 0;
    for (int i = 0; i < ile && n < nCountRec; ) {
        if (stan[i].typ != 'R') { i++; continue; }
        ST_REKTAR *t = &lpRecTable[n++];
        memset(t, 0, sizeof *t);
        strncpy(t->sNumKat, stan[i].ab, AB_SIZE);
        strncpy(t->sWybNum, stan[i].num, NUM_SIZE);
        t->nDataBegt = (uint32_t)stan[i].a;
        t->nTimeTrw = (uint16_t)stan[i].b;
        t->nCountImpl = (uint32_t)stan[i].c;
        t->nCostGR = (uint32_t)stan[i].d;
        usun(&stan[i]);
    }
    *pReadRec = n;
    zapisz();
    return nFunOK;
}

int statusy_pokoi(ST_REKROOM *lpRecTable, uint16_t nCountRec, uint16_t *pReadRec)
{
    wczytaj();
    uint16_t n = 0;
    for (int i = 0; i < ile && n < nCountRec; i++) {
        if (stan[i].typ != 'S') continue;
        memset(&lpRecTable[n], 0, sizeof lpRecTable[n]);
        strncpy(lpRecTable[n].sNumKat, stan[i].ab, AB_SIZE);
        lpRecTable[n++].nServiceTab = (uint16_t)stan[i].a;
    }
    *pReadRec = n;
    return nFunOK;
}

/* Reads the blocking of the extensions named in the table. */
int odczyt_blokad(ST_REKBL *lpRecTable, uint16_t nCountRec, uint16_t *pReadRec)
{
    wczytaj();
    for (int i = 0; i < nCountRec; i++) {
        Rekord *r = znajdz('B', lpRecTable[i].sNumKat);
        lpRecTable[i].nBlokada = r ? (uint8_t)r->a : 0;
    }
    *pReadRec = nCountRec;
    return nFunOK;
}

int zapis_blokad(ST_REKBL *lpRecTable, uint16_t nCountRec)
{
    wczytaj();
    for (int i = 0; i < nCountRec; i++) {
        Rekord *r = ustaw('B', lpRecTable[i].sNumKat);
        if (!r) return nFunErr;
        r->a = lpRecTable[i].nBlokada;
    }
    zapisz();
    return nFunOK;
}

/* Reads the alarm of the extensions named in the table; none gives stamp 0, kind 0. */
int odczyt_budzenia(ST_REKBU *lpRecTable, uint16_t nCountRec, uint16_t *pReadRec)
{
    wczytaj();
    for (int i = 0; i < nCountRec; i++) {
        Rekord *r = znajdz('U', lpRecTable[i].sNumKat);
        lpRecTable[i].nIdentyfikator = 0;
        lpRecTable[i].nData = r ? (uint32_t)r->a : 0;
        lpRecTable[i].nRodzaj = r ? (uint8_t)r->b : 0;
    }
    *pReadRec = nCountRec;
    return nFunOK;
}

/* Kind 0 (off) clears the extension's alarm. */
int zapis_budzenia(ST_REKBU *lpRecTable, uint16_t nCountRec)
{
    wczytaj();
    for (int i = 0; i < nCountRec; i++) {
        if (lpRecTable[i].nRodzaj == 0) {
            Rekord *r = znajdz('U', lpRecTable[i].sNumKat);
            if (r) usun(r);
            continue;
        }
        Rekord *r = ustaw('U', lpRecTable[i].sNumKat);
        if (!r) return nFunErr;
        r->a = lpRecTable[i].nData;
        r->b = lpRecTable[i].nRodzaj;
    }
    zapisz();
    return nFunOK;
}
