/* Stand-in for the two INI functions of Windows' kernel32 that INIFileHelper calls; Mono loads it
 * as libkernel32.so. The INI file at the path given is read and written with Debian's iniparser. */
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <iniparser/iniparser.h>

static dictionary *load(const char *path)
{
    return access(path, F_OK) == 0 ? iniparser_load(path) : NULL;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char entry[1024];
    dictionary *ini = load(path);
    FILE *file;
    long written = 0;
    if (!ini)
        ini = dictionary_new(0);
    snprintf(entry, sizeof entry, "%s:%s", section, key);
    iniparser_set(ini, section, NULL);
    iniparser_set(ini, entry, val);
    file = fopen(path, "w");
    if (file)
    {
        iniparser_dump_ini(ini, file);
        written = fclose(file) == 0;
    }
    iniparser_freedict(ini);
    return written;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retval, int size, const char *path)
{
    char entry[1024];
    dictionary *ini = load(path);
    snprintf(entry, sizeof entry, "%s:%s", section, key);
    snprintf(retval, size, "%s", ini ? iniparser_getstring(ini, entry, def) : def);
    if (ini)
        iniparser_freedict(ini);
    return strlen(retval);
}
