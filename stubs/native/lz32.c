/* Stand-in for lz32.dll (LZOpenFile, LZCopy, LZClose) for Mono on Linux: mapped as
 * lz32 -> liblz32.so by dllmap. LZCopy expands MS "COMPRESS" SZDD files and copies any
 * other file through unchanged. Handles are file descriptors; '\' in names becomes '/'.
 * The OFSTRUCT argument is left untouched (the managed one is laid out differently). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <fcntl.h>
#include <unistd.h>

#define OF_CREATE 0x1000
#define LZERROR_BADINHANDLE (-1)
#define LZERROR_BADOUTHANDLE (-2)
#define LZERROR_READ (-3)
#define LZERROR_WRITE (-4)
#define LZERROR_UNKNOWNALG (-8)

static const unsigned char szdd_magic[8] = { 'S', 'Z', 'D', 'D', 0x88, 0xF0, 0x27, 0x33 };

intptr_t LZOpenFile(const char *name, void *reopenBuf, int style)
{
    char *path, *c;
    int fd;
    (void)reopenBuf;
    if (name == NULL)
        return LZERROR_BADINHANDLE;
    path = strdup(name);
    for (c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    if (style & OF_CREATE)
        fd = open(path, O_RDWR | O_CREAT | O_TRUNC, 0666);
    else
        fd = open(path, O_RDONLY);
    free(path);
    return fd < 0 ? LZERROR_BADINHANDLE : fd;
}

/* Bytes written to dest, or a negative LZERROR code. */
int LZCopy(intptr_t src, intptr_t dest)
{
    unsigned char head[14], ring[4096];
    FILE *in, *out;
    size_t got;
    long written = 0;
    int c, err = 0;

    if (src < 0)
        return LZERROR_BADINHANDLE;
    if (dest < 0)
        return LZERROR_BADOUTHANDLE;
    in = fdopen(dup((int)src), "rb");
    if (!in)
        return LZERROR_BADINHANDLE;
    out = fdopen(dup((int)dest), "wb");
    if (!out) {
        fclose(in);
        return LZERROR_BADOUTHANDLE;
    }

    got = fread(head, 1, sizeof head, in);
    if (got == sizeof head && memcmp(head, szdd_magic, 8) == 0) {
        /* SZDD: magic, mode 'A', missing last name character, 4-byte expanded size */
        unsigned pos = 4096 - 16;
        if (head[8] != 'A') {
            err = LZERROR_UNKNOWNALG;
            goto done;
        }
        memset(ring, ' ', sizeof ring);
        while ((c = getc(in)) != EOF) {
            int bit;
            for (bit = 0; bit < 8; bit++) {
                if (c & (1 << bit)) {               /* literal byte */
                    int b = getc(in);
                    if (b == EOF)
                        goto done;
                    putc(b, out);
                    written++;
                    ring[pos] = (unsigned char)b;
                    pos = (pos + 1) & 4095;
                } else {                            /* match: offset and length */
                    int b0 = getc(in), b1, i, len;
                    unsigned off;
                    if (b0 == EOF || (b1 = getc(in)) == EOF)
                        goto done;
                    off = (unsigned)b0 | ((unsigned)(b1 & 0xF0) << 4);
                    len = (b1 & 0x0F) + 3;
                    for (i = 0; i < len; i++) {
                        unsigned char b = ring[(off + i) & 4095];
                        putc(b, out);
                        written++;
                        ring[pos] = b;
                        pos = (pos + 1) & 4095;
                    }
                }
            }
        }
    } else {
        /* not compressed: copy through */
        unsigned char chunk[8192];
        size_t n;
        fwrite(head, 1, got, out);
        written += (long)got;
        while ((n = fread(chunk, 1, sizeof chunk, in)) > 0) {
            fwrite(chunk, 1, n, out);
            written += (long)n;
        }
    }
done:
    if (!err && ferror(in))
        err = LZERROR_READ;
    if (!err && ferror(out))
        err = LZERROR_WRITE;
    if (fclose(out) != 0 && !err)
        err = LZERROR_WRITE;
    fclose(in);
    return err ? err : (int)written;
}

void LZClose(intptr_t h)
{
    if (h >= 0)
        close((int)h);
}
