/* Stand-in for PosBridge.dll, the native library of the PEP card-payment terminal (TerminalPepAPI).
   A plain terminal simulator: it approves every transaction it is asked for and calls the transaction-end
   callback from its own thread, as a terminal answering later would. The terminal's state (last STAN and the
   card presented to it) lives in the file PosBridge.dat inside the storage folder given to Initialization:
   one line "<STAN> <PAN>"; without it the terminal starts at STAN 0 with its test card. Strings cross as UTF-16.
   Built by TerminalPepAPI/TerminalPepAPI.csproj into libPosBridge.so next to the exe. */
#include <stdio.h>
#include <stdint.h>
#include <string.h>
#include <stdlib.h>
#include <time.h>
#include <pthread.h>
#include <unistd.h>

typedef uint16_t wch;

enum { PB_FR_OK = 0, PB_FR_INCORRECT_PARAMS = 4, PB_FR_NOINIT = 10 };
enum { PB_TS_OK = 0 };
enum { PB_PT_SELL = 1, PB_PT_REVERSAL = 2, PB_PT_REFUND = 3, PB_PT_CASH = 4, PB_PT_PREAUTH = 5,
       PB_PT_PREAUTH_COMPLETION = 6, PB_PT_READ_CARD_DATA = 0x3C };

typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;
typedef struct { uint16_t tag; int32_t length; void *value; } PB_PAYAPP_ADDITIONAL_DATA;
typedef struct { int32_t is_dcc_transaction; uint32_t currency_amount, decimal_digits; wch currency_code[4];
                 float currency_rate; wch fee_description[21]; uint32_t decision_timeout, decision_id; } PB_PAYAPP_DCC_DATA;
typedef struct {
    int32_t trx_type; uint32_t amount; uint32_t STAN; wch authorization_code[13]; int32_t operator_code;
    wch tid[9]; SYSTEMTIME trx_datetime; wch masked_pan_number[20]; uint32_t amount_cb; wch card_name[33];
    int32_t card_holder_auth_method, card_holder_input_method, card_holder_auth_entity, auth_mode;
    int32_t additional_data_count; PB_PAYAPP_ADDITIONAL_DATA additional_data; PB_PAYAPP_DCC_DATA dcc_data;
} PB_PAYAPP_TRXEND;

typedef void (*FnPayAppTrxEnd)(int32_t trx_status, PB_PAYAPP_TRXEND trx_details);

static int zainicjowany;
static char katalog[512];
static char tid[9];

static void na_ascii(const wch *z, char *d, size_t n) { size_t i = 0; for (; z && z[i] && i + 1 < n; i++) d[i] = (char)z[i]; d[i] = 0; }
static void na_wch(const char *z, wch *d, size_t n) { size_t i = 0; for (; z[i] && i + 1 < n; i++) d[i] = (wch)z[i]; d[i] = 0; }

int Initialization(const wch *storage_path, const wch *connection_params, const wch *p_tid, void *info_cb,
                   uint32_t timeout, int32_t logging, uint32_t depth)
{
    char t[32];
    na_ascii(p_tid, t, sizeof t);
    if (!storage_path || !connection_params || t[0] == 0 || strlen(t) > 8) return PB_FR_INCORRECT_PARAMS;
    na_ascii(storage_path, katalog, sizeof katalog);
    strcpy(tid, t);
    zainicjowany = 1;
    return PB_FR_OK;
}

int Synchronize(void) { return zainicjowany ? PB_FR_OK : PB_FR_NOINIT; }
int Close(void) { zainicjowany = 0; return PB_FR_OK; }

typedef struct { FnPayAppTrxEnd cb; PB_PAYAPP_TRXEND d; } Zlecenie;

static void *odpowiedz(void *a)
{
    Zlecenie *z = a;
    usleep(200000);                       /* the cardholder taps the card */
    z->cb(PB_TS_OK, z->d);
    free(z);
    return NULL;
}

static int transakcja(FnPayAppTrxEnd cb, int typ, uint32_t kwota, int32_t oper)
{
    char plik[600], pan[32] = "4000001234567899", maska[20], kod[8];
    unsigned stan = 0;
    FILE *f;
    time_t teraz = time(NULL);
    struct tm *tm = localtime(&teraz);
    Zlecenie *z;
    pthread_t w;
    size_t i, n;

    if (!zainicjowany) return PB_FR_NOINIT;
    if (!cb) return PB_FR_INCORRECT_PARAMS;
    snprintf(plik, sizeof plik, "%s/PosBridge.dat", katalog);
    if ((f = fopen(plik, "r"))) { if (fscanf(f, "%u %31s", &stan, pan) < 1) stan = 0; fclose(f); }
    if (typ != PB_PT_READ_CARD_DATA) {
        stan++;
        if ((f = fopen(plik, "w"))) { fprintf(f, "%u %s\n", stan, pan); fclose(f); }
    }

    z = calloc(1, sizeof *z);
    z->cb = cb;
    z->d.trx_type = typ;
    z->d.amount = kwota;
    z->d.operator_code = oper;
    na_wch(tid, z->d.tid, 9);
    z->d.trx_datetime.wYear = tm->tm_year + 1900; z->d.trx_datetime.wMonth = tm->tm_mon + 1; z->d.trx_datetime.wDay = tm->tm_mday;
    z->d.trx_datetime.wDayOfWeek = tm->tm_wday; z->d.trx_datetime.wHour = tm->tm_hour; z->d.trx_datetime.wMinute = tm->tm_min;
    z->d.trx_datetime.wSecond = tm->tm_sec;
    n = strlen(pan);
    for (i = 0; i < n && i < 19; i++) maska[i] = (i < 6 || i + 4 >= n) ? pan[i] : '*';
    maska[i] = 0;
    na_wch(maska, z->d.masked_pan_number, 20);
    na_wch("SIMULATED CARD", z->d.card_name, 33);
    if (typ != PB_PT_READ_CARD_DATA) {
        z->d.STAN = stan;
        snprintf(kod, sizeof kod, "%06u", stan % 1000000);
        na_wch(kod, z->d.authorization_code, 13);
    }
    pthread_create(&w, NULL, odpowiedz, z);
    pthread_detach(w);
    return PB_FR_OK;
}

int PayAppSell(FnPayAppTrxEnd cb, uint32_t amount, uint32_t cb_amount, const wch *title, uint32_t flags, int32_t oper)
{ return transakcja(cb, PB_PT_SELL, amount, oper); }
int PayAppReversal(FnPayAppTrxEnd cb, uint32_t amount, uint32_t STAN, uint32_t flags, int32_t oper)
{ return transakcja(cb, PB_PT_REVERSAL, amount, oper); }
int PayAppRefund(FnPayAppTrxEnd cb, uint32_t amount, uint32_t flags, int32_t oper)
{ return transakcja(cb, PB_PT_REFUND, amount, oper); }
int PayAppCash(FnPayAppTrxEnd cb, uint32_t amount, uint32_t flags, int32_t oper)
{ return transakcja(cb, PB_PT_CASH, amount, oper); }
int PayAppPreAuth(FnPayAppTrxEnd cb, uint32_t amount, uint32_t flags, int32_t oper)
{ return transakcja(cb, PB_PT_PREAUTH, amount, oper); }
int PayAppPreAuthCompletion(FnPayAppTrxEnd cb, uint32_t amount, const wch *auth_code, uint32_t STAN, uint32_t flags, int32_t oper)
{ return transakcja(cb, PB_PT_PREAUTH_COMPLETION, amount, oper); }
int PayAppReadCardData(FnPayAppTrxEnd cb, uint32_t flags, int32_t oper)
{ return transakcja(cb, PB_PT_READ_CARD_DATA, 0, oper); }
