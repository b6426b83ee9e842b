/* Stand-in for the two Windows kernel32 profile (.ini) functions that IniManager
 * (TELRAREX/src/iniManager.cs) imports with [DllImport("kernel32")]:
 * GetPrivateProfileString and WritePrivateProfileString.
 *
 * Mono loads libkernel32.so from the exe's folder for that import and looks the plain names up
 * first. The imports set no CharSet (Ansi), so Mono passes every string as a UTF-8 char* and the
 * StringBuilder as a UTF-8 buffer of at least capacity+1 bytes; nSize is counted in bytes here and
 * a value is never cut inside a UTF-8 sequence (Mono would drop the whole reply).
 *
 * File names: with MONO_IOMAP set to drive, case or all, Mono's file APIs read '\' as '/', so
 * the C# side's File.Exists/File.Create on Environment.CurrentDirectory + "\\initial.ini" touch
 * <cwd>/initial.ini; this does the same then, and takes the name as written otherwise, so both
 * sides always name the same file.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static pthread_mutex_t profile_lock = PTHREAD_MUTEX_INITIALIZER;

static char *map_path(const char *name)
{
    const char *env = getenv("MONO_IOMAP");
    char *path = strdup(name), *opt, *save = NULL;
    int on = 0;
    if (env && path) {
        char *opts = strdup(env);
        for (opt = opts ? strtok_r(opts, ":", &save) : NULL; opt; opt = strtok_r(NULL, ":", &save))
            if (!strncasecmp(opt, "drive", 5) || !strncasecmp(opt, "case", 4) || !strncasecmp(opt, "all", 3))
                on = 1;
        free(opts);
    }
    if (on)
        for (opt = path; *opt; opt++)
            if (*opt == '\\')
                *opt = '/';
    return path;
}

/* Whole file as a NUL-terminated string ("" when missing), *len its size. */
static char *read_all(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *data = NULL;
    size_t n = 0, cap = 0, got;
    if (f) {
        do {
            if (n + 4096 + 1 > cap) {
                char *more = realloc(data, cap = n + 4096 + 1);
                if (!more) break;
                data = more;
            }
            got = fread(data + n, 1, 4096, f);
            n += got;
        } while (got > 0);
        fclose(f);
    }
    if (!data && !(data = malloc(1))) return NULL;
    data[n] = 0;
    *len = n;
    return data;
}

static int is_blank(char c) { return c == ' ' || c == '\t' || c == '\r'; }

/* Trimmed span [*s, *e) of [s, e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && is_blank(**s)) (*s)++;
    while (*e > *s && is_blank((*e)[-1])) (*e)--;
}

/* Case-insensitive compare of span [s, e) with the trimmed C string name. */
static int same_name(const char *s, const char *e, const char *name)
{
    const char *ne = name + strlen(name);
    trim(&name, &ne);
    return (size_t)(e - s) == (size_t)(ne - name) && !strncasecmp(s, name, e - s);
}

/* One line of [p, end): returns the start of the next line, sets the content span (no line end). */
static const char *next_line(const char *p, const char *end, const char **ls, const char **le)
{
    const char *nl = memchr(p, '\n', end - p);
    *ls = p;
    *le = nl ? nl : end;
    if (*le > *ls && (*le)[-1] == '\r') (*le)--;
    return nl ? nl + 1 : end;
}

/* If the line is a [section] header, sets its trimmed name span and returns 1. */
static int section_header(const char *ls, const char *le, const char **ns, const char **ne)
{
    const char *close;
    trim(&ls, &le);
    if (ls == le || *ls != '[') return 0;
    close = memchr(ls, ']', le - ls);
    *ns = ls + 1;
    *ne = close ? close : le;
    trim(ns, ne);
    return 1;
}

/* If the line is a key line, sets its trimmed key span and value span (after '=') and returns 1. */
static int key_line(const char *ls, const char *le, const char **ks, const char **ke, const char **vs, const char **ve)
{
    const char *eq;
    trim(&ls, &le);
    if (ls == le || *ls == ';' || *ls == '[') return 0;
    eq = memchr(ls, '=', le - ls);
    *ks = ls;
    *ke = eq ? eq : le;
    *vs = eq ? eq + 1 : le;
    *ve = le;
    trim(ks, ke);
    trim(vs, ve);
    return 1;
}

/* Finds the first [section] and, inside it, the first key. Offsets into data; -1 when absent.
 * sec_last_end: end of the section's last non-blank line (where a new key goes). */
struct found { long sec_end_header, sec_last_end, key_start, key_end; const char *ks, *ke, *vs, *ve; };

static void find_key(const char *data, size_t len, const char *section, const char *key, struct found *f)
{
    const char *p = data, *end = data + len, *ls, *le, *ns, *ne, *ks, *ke, *vs, *ve, *next;
    int in = 0;
    f->sec_end_header = f->sec_last_end = f->key_start = f->key_end = -1;
    if (len >= 3 && !memcmp(p, "\xEF\xBB\xBF", 3)) p += 3;
    while (p < end) {
        next = next_line(p, end, &ls, &le);
        if (section_header(ls, le, &ns, &ne)) {
            if (in) return;
            if (same_name(ns, ne, section)) {
                in = 1;
                f->sec_end_header = f->sec_last_end = le - data;
            }
        } else if (in) {
            const char *ts = ls, *te = le;
            trim(&ts, &te);
            if (ts < te) f->sec_last_end = le - data;
            if (key && key_line(ls, le, &ks, &ke, &vs, &ve) && same_name(ks, ke, key)) {
                f->key_start = ls - data;
                f->key_end = le - data;
                f->ks = ks; f->ke = ke; f->vs = vs; f->ve = ve;
                return;
            }
        }
        p = next;
    }
}

/* Copies at most size-1 bytes, not cutting a UTF-8 sequence; returns the bytes copied. */
static int copy_out(char *buf, int size, const char *s, size_t n)
{
    if (!buf || size <= 0) return 0;
    if (n > (size_t)size - 1) {
        n = size - 1;
        while (n > 0 && ((unsigned char)s[n] & 0xC0) == 0x80) n--;
    }
    memcpy(buf, s, n);
    buf[n] = 0;
    return (int)n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    char *path, *data = NULL;
    size_t len = 0;
    int n;
    struct found f;
    const char *d = def ? def : "", *de;

    pthread_mutex_lock(&profile_lock);
    path = file ? map_path(file) : NULL;
    if (path && section && key && (data = read_all(path, &len))) {
        find_key(data, len, section, key, &f);
        if (f.key_start >= 0) {
            const char *vs = f.vs, *ve = f.ve;
            /* Windows drops one pair of matching quotes around the value. */
            if (ve - vs >= 2 && (*vs == '"' || *vs == '\'') && ve[-1] == *vs) { vs++; ve--; }
            n = copy_out(buf, size, vs, ve - vs);
            goto done;
        }
    }
    /* Windows drops trailing blanks from the default. */
    de = d + strlen(d);
    while (de > d && de[-1] == ' ') de--;
    n = copy_out(buf, size, d, de - d);
done:
    free(data);
    free(path);
    pthread_mutex_unlock(&profile_lock);
    return n;
}

/* The C# declaration returns long (64-bit). Deleting (NULL key or value) is not used by
 * IniManager and is not done: it returns 0. */
int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char *path = NULL, *data = NULL;
    size_t len = 0;
    struct found f;
    const char *nl;
    FILE *out;
    int ok = 0;

    if (!section || !key || !value || !file) return 0;
    pthread_mutex_lock(&profile_lock);
    if (!(path = map_path(file)) || !(data = read_all(path, &len))) goto done;
    /* New lines follow the file's own line ending; a new file gets '\n'. */
    nl = memchr(data, '\n', len);
    nl = nl && nl > data && nl[-1] == '\r' ? "\r\n" : "\n";
    find_key(data, len, section, key, &f);
    if (!(out = fopen(path, "wb"))) goto done;
    if (f.key_start >= 0) {
        /* Replace the value in place, keeping the key as spelled in the file. */
        fwrite(data, 1, f.key_start, out);
        fwrite(f.ks, 1, f.ke - f.ks, out);
        fprintf(out, "=%s", value);
        fwrite(data + f.key_end, 1, len - f.key_end, out);
    } else if (f.sec_end_header >= 0) {
        /* New key after the section's last non-blank line. */
        fwrite(data, 1, f.sec_last_end, out);
        fprintf(out, "%s%s=%s", nl, key, value);
        if ((size_t)f.sec_last_end == len) fputs(nl, out);
        fwrite(data + f.sec_last_end, 1, len - f.sec_last_end, out);
    } else {
        /* New section at the end. */
        fwrite(data, 1, len, out);
        if (len > 0 && data[len - 1] != '\n') fputs(nl, out);
        fprintf(out, "[%s]%s%s=%s%s", section, nl, key, value, nl);
    }
    ok = fclose(out) == 0;
done:
    free(data);
    free(path);
    pthread_mutex_unlock(&profile_lock);
    return ok;
}
