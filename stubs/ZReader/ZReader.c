/*
 * Stand-in for ZReader.dll, the Z-reader (Z-2 USB) library, built as libZReader.so (which Mono
 * loads for "ZReader.dll"), with the functions and layouts declared in ZReaderApi.cs. There is
 * one virtual reader while the file $BRAROVO_DEVICES/zreader (default ./devices/zreader) exists;
 * a card lies on it while the file holds the card number in hex. Once notifications are set, a
 * thread watches the file and calls back with ZR_RN_CARD_INSERT (the card's ZR_CARD_INFO: type,
 * then the number's length and its bytes, lowest first) and ZR_RN_CARD_REMOVE.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define S_OK 0
#define E_FAIL ((int)0x80004005)
#define ZR_RN_CARD_INSERT 1
#define ZR_RN_CARD_REMOVE 2

#pragma pack(push, 1)
typedef struct { unsigned nTypeId, nModel, nSn, nVersion; } ZP_DEVICE_INFO;
typedef struct { ZP_DEVICE_INFO rBase; int nType; } ZR_RD_INFO;
typedef struct { int nType; unsigned short szName[64]; unsigned short szFriendly[128]; unsigned nDevTypes; } ZP_PORT_INFO;
typedef struct { int nType; const unsigned short *pName; } ZP_PORT_ADDR;
typedef int (*ZP_NOTIFYPROC)(unsigned nMsg, void *nMsgParam, void *pUserData);
typedef int (*ZR_ENUMRDSPROC)(ZR_RD_INFO *pInfo, ZP_PORT_INFO *pPort, void *pUserData);
typedef struct {
    unsigned nNMask; ZP_NOTIFYPROC pfnCallback; void *pUserData;
    unsigned nSDevTypes, nIpDevTypes; void *hSvcStatus; unsigned nCheckUsbPeriod, nCheckIpPeriod;
} ZP_NOTIFY_SETTINGS;
typedef struct { int nType; unsigned char nNum[16]; } ZR_CARD_INFO;
#pragma pack(pop)

typedef struct { pthread_t thread; volatile int running; ZP_NOTIFY_SETTINGS settings; } READER;

static const char *card_file(void)
{
    static char path[4096];
    const char *folder = getenv("BRAROVO_DEVICES");
    snprintf(path, sizeof path, "%s/zreader", folder ? folder : "devices");
    return path;
}

static int reader_exists(void)
{
    FILE *file = fopen(card_file(), "r");
    if (file)
        fclose(file);
    return file != NULL;
}

/* The card number in hex from the file, "" when no card lies on the reader. */
static void read_card(char *hex, int size)
{
    FILE *file = fopen(card_file(), "r");
    hex[0] = 0;
    if (file) {
        if (fscanf(file, "%32s", hex) != 1)
            hex[0] = 0;
        fclose(file);
    }
}

static void *watch(void *arg)
{
    READER *reader = arg;
    char last[40] = "", now[40];
    while (reader->running) {
        read_card(now, sizeof now);
        if (strcmp(now, last) != 0) {
            if (now[0]) {
                ZR_CARD_INFO info = { 1 /* ZR_CD_EM */ };
                int length = (int)strlen(now) / 2, i;
                info.nNum[0] = (unsigned char)(length > 15 ? 15 : length);
                for (i = 0; i < info.nNum[0]; i++)
                    sscanf(now + 2 * (length - 1 - i), "%2hhx", &info.nNum[1 + i]);
                reader->settings.pfnCallback(ZR_RN_CARD_INSERT, &info, reader->settings.pUserData);
            } else {
                reader->settings.pfnCallback(ZR_RN_CARD_REMOVE, NULL, reader->settings.pUserData);
            }
            strcpy(last, now);
        }
        usleep(100000);
    }
    return NULL;
}

int ZR_Initialize(unsigned flags)
{
    return S_OK;
}

int ZR_EnumReaders(ZR_ENUMRDSPROC enumProc, void *userData)
{
    const char *name = "ZREADER";
    ZR_RD_INFO info = { { 0, 1, 1, 0x0100 }, 1 /* ZR_RD_Z2U */ };
    ZP_PORT_INFO port = { 2 /* ZP_PORT_FT */ };
    int i;
    if (!reader_exists())
        return S_OK;
    for (i = 0; name[i]; i++)
        port.szName[i] = port.szFriendly[i] = (unsigned short)name[i];
    enumProc(&info, &port, userData);
    return S_OK;
}

int ZR_Rd_Open(void **handle, ZP_PORT_ADDR *address)
{
    if (!reader_exists())
        return E_FAIL;
    *handle = calloc(1, sizeof(READER));
    return S_OK;
}

int ZR_Rd_SetNotification(void *handle, ZP_NOTIFY_SETTINGS *settings)
{
    READER *reader = handle;
    if (reader->running)
        return E_FAIL;
    reader->settings = *settings;
    reader->running = 1;
    return pthread_create(&reader->thread, NULL, watch, reader) == 0 ? S_OK : E_FAIL;
}

int ZR_CloseHandle(void *handle)
{
    READER *reader = handle;
    if (reader->running) {
        reader->running = 0;
        pthread_join(reader->thread, NULL);
    }
    free(reader);
    return S_OK;
}
