/* Stand-in for the vendor's native cloud client LUAWS_API_FOR_CSHARP.dll, imported by
 * TELRAREX/src/common/LUAWS_Api.cs and DeviceList/FirmwareUpdate/FirmwareUpdate.cs.
 * Mono loads it as libLUAWS_API_FOR_CSHARP.so from the exe's folder. Only the three lookups the
 * code declares with callers are here; instead of the cloud they answer from a local catalogue:
 *
 *   file: $LUAWS_CATALOGUE, or else luaws_catalogue.txt in the current directory
 *   one record a line, fields separated by tabs; blank lines and lines starting with '#' skipped:
 *     FW <tab> Company <tab> ID <tab> Model <tab> Version <tab> DownloadLink <tab> ReleaseNote
 *     SW <tab> Company <tab> SW_Name <tab> Version <tab> DownloadLink <tab> ReleaseNote
 *   in any field \n, \r, \t and \\ stand for newline, carriage return, tab and backslash;
 *   missing trailing fields are empty.
 *
 * getModelFWInformationByModel matches the Model field, getModelFWInformationByID the ID field,
 * getSoftwareInformationByName the SW_Name field, each exactly (case-sensitive). When several
 * lines match, the last one wins; when none does (or there is no catalogue) every field is "".
 * The file is read on every call. Every returned string is malloc'd: Mono frees the SW strings
 * (LPUTF8Str fields) after copying them; the FW fields are IntPtr that the caller only reads,
 * possibly after its lock is released, so they are never reused and stay allocated.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char *Company, *ID, *Model, *Version, *DownloadLink, *ReleaseNote; } FWInformation;
typedef struct { char *Company, *SW_Name, *Version, *DownloadLink, *ReleaseNote; } SWInformation;

#define MAX_FIELDS 7

static void unescape(char *s)
{
    char *o = s;
    for (; *s; s++) {
        if (*s == '\\' && s[1]) {
            char c = s[1];
            if (c == 'n' || c == 'r' || c == 't' || c == '\\') {
                *o++ = c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : '\\';
                s++;
                continue;
            }
        }
        *o++ = *s;
    }
    *o = 0;
}

/* Fills out[0..count) with copies of the last catalogue record of kind whose field key_index
 * equals wanted (fields counted after the kind), or with "" when there is none. */
static void lookup(const char *kind, int key_index, const char *wanted, char **out, int count)
{
    const char *name = getenv("LUAWS_CATALOGUE");
    FILE *f = wanted ? fopen(name && *name ? name : "luaws_catalogue.txt", "r") : NULL;
    char *line = NULL, *p, *tab, *field[MAX_FIELDS], *match[MAX_FIELDS] = { 0 };
    size_t cap = 0;
    int i, n;

    while (f && getline(&line, &cap, f) >= 0) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || !line[0]) continue;
        for (n = 0, p = line; ; p = tab + 1) {
            tab = n < MAX_FIELDS - 1 ? strchr(p, '\t') : NULL;
            if (tab) *tab = 0;
            unescape(field[n++] = p);
            if (!tab) break;
        }
        for (i = n; i < MAX_FIELDS; i++) field[i] = "";
        if (strcmp(field[0], kind) || strcmp(field[1 + key_index], wanted)) continue;
        for (i = 0; i < count; i++) {
            free(match[i]);
            match[i] = strdup(field[1 + i]);
        }
    }
    if (f) fclose(f);
    free(line);
    for (i = 0; i < count; i++) out[i] = match[i] ? match[i] : strdup("");
}

static void fw_lookup(int key_index, const char *wanted, FWInformation *info)
{
    char *v[6];
    if (!info) return;
    lookup("FW", key_index, wanted, v, 6);
    info->Company = v[0]; info->ID = v[1]; info->Model = v[2];
    info->Version = v[3]; info->DownloadLink = v[4]; info->ReleaseNote = v[5];
}

void getModelFWInformationByModel(const char *model, FWInformation *info)
{
    fw_lookup(2, model, info);
}

void getModelFWInformationByID(const char *id, FWInformation *info)
{
    fw_lookup(1, id, info);
}

void getSoftwareInformationByName(const char *name, SWInformation *info)
{
    char *v[5];
    if (!info) return;
    lookup("SW", 1, name, v, 5);
    info->Company = v[0]; info->SW_Name = v[1]; info->Version = v[2];
    info->DownloadLink = v[3]; info->ReleaseNote = v[4];
}
