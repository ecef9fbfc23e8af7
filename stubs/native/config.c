/*
 * Stand-in for Config_SetIntVal of the maker's config.dll, the native settings store. Values are
 * kept in an INI file ([section] then name=value lines): the file that the environment variable
 * ELTADOR_CONFIG_INI names, else config.ini in the current folder. Setting a value replaces the
 * line of that name in its section, or adds the line (and the section) where it is missing, so a
 * later read of the file finds it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static const char *ini_path(void)
{
    const char *path = getenv("ELTADOR_CONFIG_INI");
    return (path && *path) ? path : "config.ini";
}

int Config_SetIntVal(const char *pKey, const char *pName, int pVal)
{
    const char *path = ini_path();
    FILE *f = fopen(path, "r");
    char *text = NULL, *out, *line, *next, *o;
    size_t len = 0, cap;
    int inSection = 0, done = 0;
    size_t nameLen = strlen(pName);

    if (f) {
        fseek(f, 0, SEEK_END);
        len = (size_t)ftell(f);
        rewind(f);
        text = malloc(len + 1);
        len = fread(text, 1, len, f);
        fclose(f);
    } else {
        text = malloc(1);
    }
    text[len] = '\0';
    cap = len + strlen(pKey) + nameLen + 32;
    out = o = malloc(cap);
    *o = '\0';

    for (line = text; *line; line = next) {
        size_t n;
        next = strchr(line, '\n');
        next = next ? next + 1 : line + strlen(line);
        n = (size_t)(next - line);
        if (line[0] == '[') {
            if (inSection && !done) {
                o += sprintf(o, "%s=%d\n", pName, pVal);
                done = 1;
            }
            inSection = strncasecmp(line + 1, pKey, strlen(pKey)) == 0 && line[1 + strlen(pKey)] == ']';
        } else if (inSection && !done && strncasecmp(line, pName, nameLen) == 0 && line[nameLen] == '=') {
            o += sprintf(o, "%s=%d\n", pName, pVal);
            done = 1;
            continue;
        }
        memcpy(o, line, n);
        o += n;
        if (n > 0 && line[n - 1] != '\n')
            *o++ = '\n';
        *o = '\0';
    }
    if (!done) {
        if (!inSection)
            o += sprintf(o, "[%s]\n", pKey);
        o += sprintf(o, "%s=%d\n", pName, pVal);
    }
    free(text);

    f = fopen(path, "w");
    if (f == NULL) {
        free(out);
        return 0;
    }
    fputs(out, f);
    fclose(f);
    free(out);
    return 1;
}
