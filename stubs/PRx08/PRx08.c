/*
 * Stand-in for PRx08.dll, the Parsec proximity reader library, built as libPRx08.so (which Mono
 * loads for "PRx08.dll"). There is one virtual reader while the file $BRAROVO_DEVICES/prx08
 * (default ./devices/prx08) exists; a card is put on it by writing the card's bytes in hex into
 * the file. A read takes the card away (empties the file), so each card put is read once.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { Ok = 0, NoCardError = 1, ErrInvalidHandle = 2 };

static const char *card_file(void)
{
    static char path[4096];
    const char *folder = getenv("BRAROVO_DEVICES");
    snprintf(path, sizeof path, "%s/prx08", folder ? folder : "devices");
    return path;
}

/* Reads and removes the card lying on the reader; returns its length in bytes, 0 if none. */
static int take_card(unsigned char *bytes, int size)
{
    char hex[512] = "";
    int length = 0;
    FILE *file = fopen(card_file(), "r+");
    if (!file)
        return 0;
    if (fscanf(file, "%511s", hex) == 1)
        for (; length < size && sscanf(hex + 2 * length, "%2hhx", &bytes[length]) == 1; length++)
            ;
    fclose(file);
    if (length > 0)
        fclose(fopen(card_file(), "w"));
    return length;
}

static int reader_exists(short num)
{
    FILE *file = num == 0 ? fopen(card_file(), "r") : NULL;
    if (file)
        fclose(file);
    return file != NULL;
}

short Enumerate(void)
{
    return reader_exists(0) ? 1 : 0;
}

short OpenReader(short num)
{
    return reader_exists(num) ? Ok : ErrInvalidHandle;
}

short CloseReader(short num)
{
    return Ok;
}

short ReadCardNumberRaw(short num, short *ctype, unsigned char *cserial, short *clen)
{
    int length = reader_exists(num) ? take_card(cserial, 256) : 0;
    *ctype = (short)(length * 8);
    *clen = (short)length;
    return length > 0 ? Ok : NoCardError;
}

short ReadCardNumber(short num, unsigned long long *cod)
{
    unsigned char bytes[8];
    int i, length = reader_exists(num) ? take_card(bytes, 8) : 0;
    *cod = 0;
    for (i = 0; i < length; i++)
        *cod = *cod << 8 | bytes[i];
    return length > 0 ? Ok : NoCardError;
}
