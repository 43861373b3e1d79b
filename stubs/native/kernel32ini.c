/* Stand-in for kernel32.dll's INI functions GetPrivateProfileString / WritePrivateProfileString
 * (ANSI forms), for Mono on Linux: mapped as kernel32.dll -> libkernel32ini.so by dllmap.
 * Strings are bytes as Mono marshals them (UTF-8); '\' in file names becomes '/'.
 * Section and key names compare case-insensitively, values are trimmed. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>

static char *unix_path(const char *name)
{
    char *p = strdup(name), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* Whole file, NUL-terminated; NULL when it cannot be read. */
static char *read_file(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *buf = NULL;
    size_t cap = 0, n = 0, r;
    if (!f)
        return NULL;
    do {
        if (n + 4096 + 1 > cap) {
            cap = (n + 4096 + 1) * 2;
            buf = realloc(buf, cap);
        }
        r = fread(buf + n, 1, 4096, f);
        n += r;
    } while (r > 0);
    fclose(f);
    buf[n] = 0;
    *len = n;
    return buf;
}

static int blank(char c) { return c == ' ' || c == '\t' || c == '\r'; }

static void trim(const char **s, const char **e)
{
    while (*s < *e && blank(**s)) (*s)++;
    while (*e > *s && blank((*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/* Where a section and a key sit in the file text. */
struct place {
    int section;              /* section found */
    size_t section_end;       /* just after the section's last non-blank line */
    int key;                  /* key found in that section */
    size_t key_start, key_end;/* the key line, without its line end */
    size_t val_start, val_end;/* the trimmed value */
};

static void find(const char *buf, size_t len, const char *app, const char *keyname, struct place *pl)
{
    size_t ls = 0;
    int in = 0;
    memset(pl, 0, sizeof *pl);
    /* A UTF-8 byte order mark is not part of the first line. */
    if (len >= 3 && memcmp(buf, "\xEF\xBB\xBF", 3) == 0)
        ls = 3;
    while (ls < len) {
        size_t le = ls, next;
        const char *s, *e, *eq;
        while (le < len && buf[le] != '\n') le++;
        next = le < len ? le + 1 : le;
        s = buf + ls; e = buf + le;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *ns = s + 1, *ne = memchr(ns, ']', e - ns);
            if (!ne) ne = e;
            if (pl->section)
                return;               /* end of the first matching section */
            trim(&ns, &ne);
            in = same(ns, ne, app);
            if (in) {
                pl->section = 1;
                pl->section_end = next;
            }
        } else if (in && s < e) {
            pl->section_end = next;
            if (!pl->key && *s != ';' && (eq = memchr(s, '=', e - s)) != NULL) {
                const char *ks = s, *ke = eq, *vs = eq + 1, *ve = e;
                trim(&ks, &ke);
                if (same(ks, ke, keyname)) {
                    trim(&vs, &ve);
                    pl->key = 1;
                    pl->key_start = ls;
                    pl->key_end = le > ls && buf[le - 1] == '\r' ? le - 1 : le;
                    pl->val_start = vs - buf;
                    pl->val_end = ve - buf;
                }
            }
        }
        ls = next;
    }
}

uint32_t GetPrivateProfileString(const char *appName, const char *keyName, const char *def,
                                 char *ret, uint32_t size, const char *fileName)
{
    const char *src, *end;
    char *path, *buf = NULL;
    size_t len = 0, n;
    struct place pl;

    if (size == 0 || ret == NULL)
        return 0;
    ret[0] = 0;
    if (appName == NULL || keyName == NULL || fileName == NULL)
        return 0;                     /* enumeration forms: not used */

    path = unix_path(fileName);
    buf = read_file(path, &len);
    free(path);
    if (buf)
        find(buf, len, appName, keyName, &pl);
    if (buf && pl.key) {
        src = buf + pl.val_start;
        end = buf + pl.val_end;
    } else {
        src = def ? def : "";
        end = src + strlen(src);
        while (end > src && blank(end[-1])) end--;
    }
    n = (size_t)(end - src);
    if (n > size - 1) {
        n = size - 1;
        /* do not cut a UTF-8 character in two */
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80) n--;
    }
    memcpy(ret, src, n);
    ret[n] = 0;
    free(buf);
    return (uint32_t)n;
}

uint32_t WritePrivateProfileString(const char *appName, const char *keyName, const char *string,
                                   const char *fileName)
{
    char *path, *buf, *line;
    size_t len = 0, at, cut;
    const char *pre = "";
    struct place pl;
    FILE *f;
    int ok;

    if (appName == NULL || keyName == NULL || string == NULL || fileName == NULL)
        return 0;                     /* deleting keys or sections: not used */

    path = unix_path(fileName);
    buf = read_file(path, &len);
    if (!buf) {
        buf = strdup("");
        len = 0;
    }
    find(buf, len, appName, keyName, &pl);

    line = malloc(strlen(appName) + strlen(keyName) + strlen(string) + 16);
    if (pl.key) {                     /* replace the key line, keep its line end */
        sprintf(line, "%s=%s", keyName, string);
        at = pl.key_start;
        cut = pl.key_end;
    } else if (pl.section) {          /* add the key after the section's last line */
        sprintf(line, "%s=%s\r\n", keyName, string);
        at = cut = pl.section_end;
    } else {                          /* add the section at the end */
        sprintf(line, "[%s]\r\n%s=%s\r\n", appName, keyName, string);
        at = cut = len;
    }
    if (!pl.key && at > 0 && buf[at - 1] != '\n')
        pre = "\r\n";

    f = fopen(path, "wb");
    ok = f != NULL;
    if (ok) {
        fwrite(buf, 1, at, f);
        fputs(pre, f);
        fputs(line, f);
        fwrite(buf + cut, 1, len - cut, f);
        ok = !ferror(f);
        ok = (fclose(f) == 0) && ok;
    }
    free(line);
    free(buf);
    free(path);
    return ok ? 1 : 0;
}
