/* Stand-in for CUSTOMDLL.dll, the native driver of the Renritec (AUC ECR / mada) payment terminal that
   CSHARPDLL wraps for TerminalRenritec. A plain terminal simulator: a terminal answers on every port
   or address except 0; it takes a purchase (PUR) from the card's balance, declining with code 051 when the
   balance is short, and puts a refund (REF) back. The card presented and the terminal's counter live in the
   file CUSTOMDLL.dat in the current folder, one line "<PAN> <balance> <sequence>"; without it the terminal
   starts with its test card holding 100000. Built by TerminalRenritec/TerminalRenritec.csproj into
   libCUSTOMDLL.so next to the exe. */
#include <stdio.h>
#include <string.h>
#include <ctype.h>
#include <unistd.h>

static char ekran[64] = "IDLE";

int checkDevice(int portno) { return portno != 0; }

const char *fnMirrorMsg(void) { return ekran; }

static void pole(unsigned char *arr, int od, int dl, const char *txt)
{
    int n = (int)strlen(txt);
    memset(arr + od, ' ', dl);
    memcpy(arr + od, txt, n < dl ? n : dl);
}

int Start_Send(const unsigned char *Txn, const unsigned char *Msg, const unsigned char *Rcpt, const unsigned char *S1,
               const unsigned char *A1, const unsigned char *A2, const unsigned char *A3, const unsigned char *A4,
               const unsigned char *A5, int port, int log, unsigned char *arr)
{
    char pan[32] = "5888000011112222", maska[32], buf[32];
    long saldo = 100000, kwota = 0;
    unsigned nr = 0;
    int i, n, zwrot = memcmp(Txn, "REF", 3) == 0;
    FILE *f;

    if (port == 0) return -1;
    for (i = 0; i < 12 && isdigit(S1[i]); i++) kwota = kwota * 10 + (S1[i] - '0');
    if ((f = fopen("CUSTOMDLL.dat", "r"))) { if (fscanf(f, "%31s %ld %u", pan, &saldo, &nr) < 2) nr = 0; fclose(f); }

    strcpy(ekran, "PLEASE PRESENT CARD");
    usleep(300000);

    memset(arr, ' ', 120);
    if (!zwrot && kwota > saldo) {
        pole(arr, 27, 3, "051");
        strcpy(ekran, "DECLINED");
        return 0;
    }
    saldo += zwrot ? kwota : -kwota;
    nr++;
    if ((f = fopen("CUSTOMDLL.dat", "w"))) { fprintf(f, "%s %ld %u\n", pan, saldo, nr); fclose(f); }

    n = (int)strlen(pan);
    for (i = 0; i < n; i++) maska[i] = (i < 6 || i + 4 >= n) ? pan[i] : '*';
    maska[n] = 0;
    pole(arr, 0, 3, zwrot ? "REF" : "PUR");
    pole(arr, 27, 3, "000");
    sprintf(buf, "%012u", nr);            pole(arr, 30, 20, buf);
    sprintf(buf, "%06u", nr);            pole(arr, 54, 10, buf);
    sprintf(buf, "%ld", saldo);           pole(arr, 64, 6, buf);
    pole(arr, 92, 16, maska);
    strcpy(ekran, "APPROVED");
    return 0;
}
