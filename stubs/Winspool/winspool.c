/*
 * Stand-in for the raw-printing calls of the Windows spooler, winspool.drv (Narzedzia.PrintDirect of Narzedzia):
 * OpenPrinterW, StartDocPrinterW, StartPagePrinter, WritePrinter, EndPagePrinter, EndDocPrinter, ClosePrinter and
 * GetPrinterA (level 2). The printers are the subfolders of the folder named by the environment variable
 * WINSPOOL_KATALOG (a printer name's '\' and '/' become '_'); a printer without its folder can't be opened. Each
 * document goes to a file <folder>/<printer>/<job number>_<document name>.prn, written as it comes and closed by
 * EndDocPrinter; the job number counts the files already there. Jobs are printed at once, so the queue (cJobs) is
 * empty. Mono passes WritePrinter's text (CharSet.Ansi) as UTF-8, where a character above 127 takes more bytes than
 * the count the caller gives: the job gets the bytes up to the first NUL at or after that count, and the count
 * written is the caller's.
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef uint16_t wch;
typedef struct { const wch *pDocName, *pOutputFile, *pDatatype; } DOC_INFO_1W;
typedef struct {
    char *pServerName, *pPrinterName, *pShareName, *pPortName, *pDriverName, *pComment, *pLocation;
    void *pDevMode;
    char *pSepFile, *pPrintProcessor, *pDatatype, *pParameters;
    void *pSecurityDescriptor;
    uint32_t Attributes, Priority, DefaultPriority, StartTime, UntilTime, Status, cJobs, AveragePPM;
} PRINTER_INFO_2A;
typedef struct { char nazwa[256]; char katalog[4096]; FILE *plik; int strona; } DRUKARKA;

/* UTF-16 to UTF-8, with '\' and '/' as '_' when p_bNazwaPliku */
static void Utf8(const wch *p_Tekst, char *p_Wynik, size_t p_Rozmiar, int p_bNazwaPliku)
{
    size_t n = 0;
    for (; p_Tekst && *p_Tekst && n + 4 < p_Rozmiar; p_Tekst++) {
        uint32_t c = *p_Tekst;
        if (c >= 0xD800 && c < 0xDC00 && p_Tekst[1] >= 0xDC00 && p_Tekst[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++p_Tekst - 0xDC00);
        if (p_bNazwaPliku && (c == '\\' || c == '/')) c = '_';
        if (c < 0x80) p_Wynik[n++] = (char)c;
        else if (c < 0x800) { p_Wynik[n++] = 0xC0 | (c >> 6); p_Wynik[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { p_Wynik[n++] = 0xE0 | (c >> 12); p_Wynik[n++] = 0x80 | ((c >> 6) & 0x3F); p_Wynik[n++] = 0x80 | (c & 0x3F); }
        else { p_Wynik[n++] = 0xF0 | (c >> 18); p_Wynik[n++] = 0x80 | ((c >> 12) & 0x3F); p_Wynik[n++] = 0x80 | ((c >> 6) & 0x3F); p_Wynik[n++] = 0x80 | (c & 0x3F); }
    }
    p_Wynik[n] = 0;
}

int OpenPrinterW(const wch *pPrinterName, void **phPrinter, void *pDefault)
{
    const char *folder = getenv("WINSPOOL_KATALOG");
    struct stat st;
    DRUKARKA *d;
    if (!folder || !pPrinterName || !phPrinter) return 0;
    d = calloc(1, sizeof(DRUKARKA));
    Utf8(pPrinterName, d->nazwa, sizeof d->nazwa, 0);
    Utf8(pPrinterName, d->katalog, sizeof d->katalog, 1);
    char sciezka[8192];
    snprintf(sciezka, sizeof sciezka, "%s/%s", folder, d->katalog);
    if (d->nazwa[0] == 0 || stat(sciezka, &st) != 0 || !S_ISDIR(st.st_mode)) { free(d); return 0; }
    strcpy(d->katalog, sciezka);
    *phPrinter = d;
    return 1;
}

int32_t StartDocPrinterW(void *hPrinter, int32_t Level, DOC_INFO_1W *pDocInfo)
{
    DRUKARKA *d = hPrinter;
    char dokument[1024], sciezka[4096 + 1100];
    int numer = 1;
    DIR *katalog;
    struct dirent *plik;
    if (!d || d->plik || Level != 1 || !pDocInfo) return 0;
    if ((katalog = opendir(d->katalog)) != NULL) {
        while ((plik = readdir(katalog)) != NULL) if (plik->d_name[0] != '.') numer++;
        closedir(katalog);
    }
    Utf8(pDocInfo->pDocName, dokument, sizeof dokument, 1);
    snprintf(sciezka, sizeof sciezka, "%s/%04d_%s.prn", d->katalog, numer, dokument);
    d->plik = fopen(sciezka, "wb");
    return d->plik ? numer : 0;
}

int StartPagePrinter(void *hPrinter)
{
    DRUKARKA *d = hPrinter;
    if (!d || !d->plik || d->strona) return 0;
    d->strona = 1;
    return 1;
}

int WritePrinter(void *hPrinter, const char *pBuf, uint32_t cbBuf, uint32_t *pcWritten)
{
    DRUKARKA *d = hPrinter;
    size_t n = cbBuf;
    if (pcWritten) *pcWritten = 0;
    if (!d || !d->plik || !pBuf) return 0;
    while (pBuf[n] != 0) n++;
    if (fwrite(pBuf, 1, n, d->plik) != n) return 0;
    if (pcWritten) *pcWritten = cbBuf;
    return 1;
}

int EndPagePrinter(void *hPrinter)
{
    DRUKARKA *d = hPrinter;
    if (!d || !d->strona) return 0;
    d->strona = 0;
    return 1;
}

int EndDocPrinter(void *hPrinter)
{
    DRUKARKA *d = hPrinter;
    if (!d || !d->plik) return 0;
    fclose(d->plik);
    d->plik = NULL;
    d->strona = 0;
    return 1;
}

int ClosePrinter(void *hPrinter)
{
    DRUKARKA *d = hPrinter;
    if (!d) return 0;
    if (d->plik) fclose(d->plik);
    free(d);
    return 1;
}

/* Level 2 only: a first call with too small a buffer gives the size needed (pcbNeeded) and fails, as Windows does. */
int GetPrinterA(void *hPrinter, int32_t Level, uint8_t *pPrinter, int32_t cbBuf, int32_t *pcbNeeded)
{
    DRUKARKA *d = hPrinter;
    static const char port[] = "FILE:", sterownik[] = "Generic / Text Only", procesor[] = "winprint", typ[] = "RAW";
    size_t dl = strlen(d ? d->nazwa : "") + 1;
    int32_t potrzeba = (int32_t)(sizeof(PRINTER_INFO_2A) + dl + sizeof port + sizeof sterownik + sizeof procesor + sizeof typ + 1);
    if (!d || Level != 2) return 0;
    if (pcbNeeded) *pcbNeeded = potrzeba;
    if (!pPrinter || cbBuf < potrzeba) return 0;
    memset(pPrinter, 0, potrzeba);
    PRINTER_INFO_2A *info = (PRINTER_INFO_2A *)pPrinter;
    char *tekst = (char *)(info + 1);
    info->pPrinterName = info->pShareName = memcpy(tekst, d->nazwa, dl); tekst += dl;
    info->pPortName = memcpy(tekst, port, sizeof port); tekst += sizeof port;
    info->pDriverName = memcpy(tekst, sterownik, sizeof sterownik); tekst += sizeof sterownik;
    info->pPrintProcessor = memcpy(tekst, procesor, sizeof procesor); tekst += sizeof procesor;
    info->pDatatype = memcpy(tekst, typ, sizeof typ); tekst += sizeof typ;
    info->pServerName = info->pComment = info->pLocation = info->pSepFile = info->pParameters = tekst; /* "" */
    info->Priority = info->DefaultPriority = 1;
    return 1;
}
