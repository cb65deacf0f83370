/*
 * Stand-in for the one function of Windows' kernel32 that the Replay Server calls,
 * GetPrivateProfileString, loaded by Mono as libkernel32.so: reads a key of an INI file as Windows
 * does (section and key names without regard to case, the value trimmed, the default when the
 * file, section or key is missing, at most size - 1 characters copied). Backslashes in the path
 * are taken as separators, as Windows takes them.
 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *text)
{
    char *end;
    while (isspace((unsigned char)*text))
        text++;
    end = text + strlen(text);
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

static int copy(char *buffer, int size, const char *value)
{
    int length = (int)strlen(value);
    if (size <= 0)
        return 0;
    if (length > size - 1)
        length = size - 1;
    memcpy(buffer, value, length);
    buffer[length] = '\0';
    return length;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *filePath)
{
    char path[4096], line[4096];
    int in_section = 0;
    FILE *file;

    snprintf(path, sizeof path, "%s", filePath);
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    file = fopen(path, "r");
    if (file != NULL) {
        while (fgets(line, sizeof line, file) != NULL) {
            char *text = trim(line), *equals;
            if (*text == '[') {
                char *close = strchr(text, ']');
                if (close != NULL)
                    *close = '\0';
                in_section = strcasecmp(trim(text + 1), section) == 0;
            } else if (in_section && (equals = strchr(text, '=')) != NULL) {
                *equals = '\0';
                if (strcasecmp(trim(text), key) == 0) {
                    fclose(file);
                    return copy(buffer, size, trim(equals + 1));
                }
            }
        }
        fclose(file);
    }
    return copy(buffer, size, def != NULL ? def : "");
}
