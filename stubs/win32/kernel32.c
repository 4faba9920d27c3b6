/* Stand-in for the two profile (INI file) calls of Windows' kernel32 that IniEditer uses and Mono
 * lacks. Reads and writes real INI files: "[Section]" lines and "key=value" lines, section and key
 * names compared without case. A backslash in the path is taken as a separator. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

/* The file's lines, without line ends; *count gets their number. */
static char **read_lines(const char *path, int *count)
{
    char *file = unix_path(path), *text = NULL, **lines = NULL, *line;
    FILE *f = fopen(file, "rb");
    long size = 0;
    *count = 0;
    free(file);
    if (f) {
        fseek(f, 0, SEEK_END);
        size = ftell(f);
        fseek(f, 0, SEEK_SET);
        text = calloc(size + 1, 1);
        size = (long)fread(text, 1, size, f);
        fclose(f);
    }
    lines = calloc(size + 2, sizeof(char *));
    for (line = text; line && *line; ) {
        char *end = strchr(line, '\n');
        if (end) *end = '\0';
        if (*line && line[strlen(line) - 1] == '\r') line[strlen(line) - 1] = '\0';
        lines[(*count)++] = strdup(line);
        if (!end) break;
        line = end + 1;
    }
    free(text);
    return lines;
}

static const char *skip_space(const char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    return s;
}

/* Whether a line opens the named section. */
static int is_section(const char *line, const char *section)
{
    size_t n = strlen(section);
    line = skip_space(line);
    return line[0] == '[' && strncasecmp(line + 1, section, n) == 0 && line[1 + n] == ']';
}

/* The value part of a "key=value" line for this key, or NULL. */
static const char *key_value(const char *line, const char *key)
{
    size_t n = strlen(key);
    line = skip_space(line);
    if (strncasecmp(line, key, n) != 0) return NULL;
    line = skip_space(line + n);
    return *line == '=' ? skip_space(line + 1) : NULL;
}

/* Index of the line holding the key within the section, or -1; *section_end gets the index
 * where the section ends (-1 when there is no such section). */
static int find_key(char **lines, int count, const char *section, const char *key, int *section_end)
{
    int i, in = 0, found = -1;
    *section_end = -1;
    for (i = 0; i < count; i++) {
        if (skip_space(lines[i])[0] == '[') {
            if (in) break;
            in = is_section(lines[i], section);
            continue;
        }
        if (in) {
            if (found == -1 && key_value(lines[i], key)) found = i;
            if (*lines[i]) *section_end = i + 1;
            else if (*section_end == -1) *section_end = i;
        }
    }
    if (in && *section_end == -1) *section_end = i;
    return found;
}

static void free_lines(char **lines, int count)
{
    while (count--) free(lines[count]);
    free(lines);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
    int count, end, at, len;
    char **lines = read_lines(path, &count);
    const char *value = def ? def : "";
    char *copy;
    if (size <= 0) { free_lines(lines, count); return 0; }
    at = (section && key) ? find_key(lines, count, section, key, &end) : -1;
    if (at != -1) value = key_value(lines[at], key);
    copy = strdup(value);
    for (len = (int)strlen(copy); len > 0 && isspace((unsigned char)copy[len - 1]); len--) copy[len - 1] = '\0';
    if (len > size - 1) len = size - 1;
    memcpy(buffer, copy, len);
    buffer[len] = '\0';
    free(copy);
    free_lines(lines, count);
    return len;
}

/* Sets key=value in the section, adding the section when it is missing; a NULL value deletes the
 * key. The file is written to a temporary name and renamed, so a reader never sees half of it. */
long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    int count, end, at, i;
    char **lines = read_lines(path, &count), *file = unix_path(path), *temp;
    FILE *f;
    if (!section || !key) { free(file); free_lines(lines, count); return 0; }
    at = find_key(lines, count, section, key, &end);
    temp = malloc(strlen(file) + 8);
    sprintf(temp, "%s.write", file);
    f = fopen(temp, "wb");
    if (!f) { free(temp); free(file); free_lines(lines, count); return 0; }
    for (i = 0; i <= count; i++) {
        if (value && at == -1 && i == end) fprintf(f, "%s=%s\r\n", key, value);
        if (i == count) break;
        if (i == at) {
            if (value) fprintf(f, "%s=%s\r\n", key, value);
            continue;
        }
        fprintf(f, "%s\r\n", lines[i]);
    }
    if (value && end == -1) fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value);
    fclose(f);
    i = rename(temp, file) == 0;
    free(temp);
    free(file);
    free_lines(lines, count);
    return i;
}
