/*
 * Stand-in for the Windows kernel32 functions that NEO_CEPH_CL calls through DllImport("KERNEL32.DLL"):
 * GetPrivateProfileString, WritePrivateProfileString, GetPrivateProfileInt (INI files) and GetThreadLocale.
 * Built with gcc by .ci/run and loaded by Mono on Linux through the dllmap in NeoLib.dll.config.
 * INI files are kept in the Windows ANSI code page of the program's machines (CP932, Shift-JIS); the strings
 * Mono hands over are UTF-8 and are converted both ways. As Windows does: sections and keys matched without
 * regard to case, the default when the file, section or key is missing (for an int also when the value is
 * empty), the value cut to the buffer size and the count of characters returned, a write that creates the
 * file, section or key and replaces a value in place, a NULL value deleting the key and a NULL key deleting
 * the section. The thread locale is taken from the machine's locale.
 */
#include <ctype.h>
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define INI_CODEPAGE "CP932"

/* iconv で変換した文字列を返す（失敗時は複製） */
static char *convert(const char *text, const char *to, const char *from)
{
    size_t inlen = strlen(text), outlen = inlen * 4 + 1;
    char *out = calloc(outlen, 1), *in = (char *)text, *p = out;
    iconv_t cd = iconv_open(to, from);
    if (cd == (iconv_t)-1 || iconv(cd, &in, &inlen, &p, &outlen) == (size_t)-1) {
        strcpy(out, text);
    }
    if (cd != (iconv_t)-1) iconv_close(cd);
    return out;
}

/* 前後の空白を除く */
static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

/* ファイルを行に分けて読む（行末の CR LF は除く） */
static char **read_lines(const char *path, int *count)
{
    FILE *fp = fopen(path, "rb");
    char **lines = NULL, buf[4096];
    *count = 0;
    if (fp == NULL) return NULL;
    while (fgets(buf, sizeof buf, fp) != NULL) {
        buf[strcspn(buf, "\r\n")] = '\0';
        lines = realloc(lines, sizeof(char *) * (*count + 1));
        lines[(*count)++] = strdup(buf);
    }
    fclose(fp);
    return lines;
}

static void free_lines(char **lines, int count)
{
    int i;
    for (i = 0; i < count; i++) free(lines[i]);
    free(lines);
}

/* "[section]" の行ならセクション名が一致するか（-1:セクション行でない） */
static int section_matches(const char *line, const char *section)
{
    const char *s = line, *e;
    while (isspace((unsigned char)*s)) s++;
    if (*s != '[' || (e = strchr(s, ']')) == NULL) return -1;
    s++;
    while (s < e && isspace((unsigned char)*s)) s++;
    while (e > s && isspace((unsigned char)e[-1])) e--;
    return strlen(section) == (size_t)(e - s) && strncasecmp(s, section, e - s) == 0;
}

/* "key=value" の行ならキーが一致するか。一致すれば値の位置を返す */
static const char *key_matches(const char *line, const char *key)
{
    const char *s = line, *eq = strchr(line, '='), *e;
    if (eq == NULL) return NULL;
    while (isspace((unsigned char)*s)) s++;
    if (*s == ';') return NULL;
    e = eq;
    while (e > s && isspace((unsigned char)e[-1])) e--;
    if (strlen(key) != (size_t)(e - s) || strncasecmp(s, key, e - s) != 0) return NULL;
    return eq + 1;
}

/* セクションとキーの値（UTF-8、呼び出し側で free）。なければ NULL */
static char *find_value(const char *file, const char *section, const char *key)
{
    int count, i, in_section = 0;
    char **lines = read_lines(file, &count), *value = NULL;
    char *section_a = convert(section, INI_CODEPAGE, "UTF-8"), *key_a = convert(key, INI_CODEPAGE, "UTF-8");
    for (i = 0; i < count && value == NULL; i++) {
        int m = section_matches(lines[i], section_a);
        const char *v;
        if (m >= 0) {
            in_section = m;
        } else if (in_section && (v = key_matches(lines[i], key_a)) != NULL) {
            char *copy = strdup(v), *t = trim(copy);
            size_t n = strlen(t);
            /* 値全体を囲む引用符は外す */
            if (n >= 2 && (t[0] == '"' || t[0] == '\'') && t[n - 1] == t[0]) {
                t[n - 1] = '\0';
                t++;
            }
            value = convert(t, "UTF-8", INI_CODEPAGE);
            free(copy);
        }
    }
    free_lines(lines, count);
    free(section_a);
    free(key_a);
    return value;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def, char *ret,
                                     unsigned int size, const char *file)
{
    char *value = NULL, *src;
    size_t n;
    if (ret == NULL || size == 0) return 0;
    if (app != NULL && key != NULL && file != NULL) value = find_value(file, app, key);
    if (value == NULL) value = strdup(def != NULL ? def : "");
    src = trim(value);
    n = strlen(src);
    if (n > size - 1) n = size - 1;
    memcpy(ret, src, n);
    ret[n] = '\0';
    free(value);
    return (unsigned int)n;
}

unsigned int GetPrivateProfileInt(const char *app, const char *key, int def, const char *file)
{
    char *value = (app != NULL && key != NULL && file != NULL) ? find_value(file, app, key) : NULL;
    long n = def;
    if (value != NULL) {
        /* "Key=" のように値が空なら既定値（Windows と同じ） */
        if (*value != '\0') n = strtol(value, NULL, 10);
        free(value);
    }
    return (unsigned int)n;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    int count, i, in_section = 0, section_line = -1, done = 0;
    char **lines, *app_a, *key_a = NULL, *value_a = NULL;
    FILE *fp;
    if (app == NULL || file == NULL) return 0;
    lines = read_lines(file, &count);
    app_a = convert(app, INI_CODEPAGE, "UTF-8");
    if (key != NULL) key_a = convert(key, INI_CODEPAGE, "UTF-8");
    if (value != NULL) value_a = convert(value, INI_CODEPAGE, "UTF-8");
    if ((fp = fopen(file, "wb")) == NULL) {
        free_lines(lines, count);
        return 0;
    }
    for (i = 0; i < count; i++) {
        int m = section_matches(lines[i], app_a);
        if (m >= 0) {
            /* 対象セクションの終わりでキーがなければ追加 */
            if (in_section && !done && key_a != NULL && value_a != NULL) {
                fprintf(fp, "%s=%s\r\n", key_a, value_a);
                done = 1;
            }
            in_section = m;
            if (m) section_line = i;
        }
        if (in_section && key_a == NULL) continue;                  /* セクションごと削除 */
        if (in_section && m < 0 && !done && key_a != NULL && key_matches(lines[i], key_a) != NULL) {
            if (value_a != NULL) fprintf(fp, "%s=%s\r\n", key_a, value_a);  /* 値はその場で置き換え */
            done = 1;
            continue;
        }
        fprintf(fp, "%s\r\n", lines[i]);
    }
    if (!done && key_a != NULL && value_a != NULL) {
        if (!in_section || section_line < 0) fprintf(fp, "[%s]\r\n", app_a);
        fprintf(fp, "%s=%s\r\n", key_a, value_a);
    }
    fclose(fp);
    free_lines(lines, count);
    free(app_a);
    free(key_a);
    free(value_a);
    return 1;
}

/* このマシンのロケール（LC_ALL, LC_MESSAGES, LANG の順）が ja なら日本語、それ以外は英語（米国） */
unsigned int GetThreadLocale(void)
{
    const char *names[] = { "LC_ALL", "LC_MESSAGES", "LANG" }, *locale;
    int i;
    for (i = 0; i < 3; i++) {
        locale = getenv(names[i]);
        if (locale != NULL && *locale != '\0') return strncmp(locale, "ja", 2) == 0 ? 0x0411 : 0x0409;
    }
    return 0x0409;
}
