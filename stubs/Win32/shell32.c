/*
 * Stand-in for shell32.dll's CommandLineToArgvW, which ParameterParser uses to split the command
 * line saved in arguments.txt before a self-update. It follows the Windows splitting rules:
 *
 * - The first argument is the program name: up to the next quote when it starts with a quote,
 *   else up to the next blank, with no escapes. A line that starts with a blank gives an empty
 *   program name.
 * - Blanks (space, tab) outside quotes separate the other arguments; quotes group and are removed.
 * - 2n backslashes before a quote give n backslashes, and the quote groups; 2n+1 backslashes
 *   before a quote give n backslashes and a literal quote. Backslashes before anything else stay.
 * - Inside quotes, a doubled quote gives one literal quote and ends the quoted part.
 * - An empty line gives one argument, the path of the running program.
 *
 * The result is one malloc'd block, the pointer array followed by the UTF-16 strings, so the
 * caller frees it with a single free (Marshal.FreeHGlobal here, LocalFree on Windows).
 */
#include <stdint.h>
#include <stdlib.h>
#include <limits.h>
#include <unistd.h>

typedef uint16_t WCHAR;

static int is_blank(WCHAR c)
{
    return c == ' ' || c == '\t';
}

/* Splits s. With argv and buf NULL it only counts; returns argc and sets *chars to the number of
   WCHARs the arguments take with their terminators. */
static int split(const WCHAR *s, WCHAR **argv, WCHAR *buf, size_t *chars)
{
    int argc = 0;
    size_t used = 0;
    size_t i, n;
    int quoted;
#define PUT(c) do { WCHAR c_ = (WCHAR)(c); if (buf) buf[used] = c_; used++; } while (0)
#define BEGIN() do { if (argv) argv[argc] = buf + used; } while (0)
#define END() do { PUT(0); argc++; } while (0)

    BEGIN();
    if (*s == '"') {
        s++;
        while (*s && *s != '"')
            PUT(*s++);
        if (*s == '"')
            s++;
    } else {
        while (*s && !is_blank(*s))
            PUT(*s++);
    }
    END();

    for (;;) {
        while (is_blank(*s))
            s++;
        if (*s == 0)
            break;
        BEGIN();
        quoted = 0;
        while (*s && (quoted || !is_blank(*s))) {
            if (*s == '\\') {
                for (n = 0; *s == '\\'; s++)
                    n++;
                if (*s == '"') {
                    for (i = 0; i < n / 2; i++)
                        PUT('\\');
                    if (n % 2) {
                        PUT('"');
                        s++;
                    }
                } else {
                    for (i = 0; i < n; i++)
                        PUT('\\');
                }
            } else if (*s == '"') {
                s++;
                if (quoted && *s == '"') {
                    PUT('"');
                    s++;
                    quoted = 0;
                } else {
                    quoted = !quoted;
                }
            } else {
                PUT(*s++);
            }
        }
        END();
    }
    *chars = used;
    return argc;
#undef PUT
#undef BEGIN
#undef END
}

/* The running program's path, UTF-8 decoded to UTF-16. */
static void own_path(WCHAR *out, size_t size)
{
    char path[PATH_MAX];
    ssize_t len = readlink("/proc/self/exe", path, sizeof(path) - 1);
    const unsigned char *p = (const unsigned char *)path;
    size_t o = 0;
    uint32_t c;

    path[len < 0 ? 0 : len] = 0;
    while (*p && o + 2 < size) {
        if (*p < 0x80) {
            c = *p++;
        } else if ((*p & 0xE0) == 0xC0 && p[1]) {
            c = ((p[0] & 0x1Fu) << 6) | (p[1] & 0x3Fu);
            p += 2;
        } else if ((*p & 0xF0) == 0xE0 && p[1] && p[2]) {
            c = ((p[0] & 0x0Fu) << 12) | ((p[1] & 0x3Fu) << 6) | (p[2] & 0x3Fu);
            p += 3;
        } else if ((*p & 0xF8) == 0xF0 && p[1] && p[2] && p[3]) {
            c = ((p[0] & 0x07u) << 18) | ((p[1] & 0x3Fu) << 12) | ((p[2] & 0x3Fu) << 6) | (p[3] & 0x3Fu);
            p += 4;
        } else {
            c = '?';
            p++;
        }
        if (c >= 0x10000) {
            c -= 0x10000;
            out[o++] = (WCHAR)(0xD800 + (c >> 10));
            out[o++] = (WCHAR)(0xDC00 + (c & 0x3FF));
        } else {
            out[o++] = (WCHAR)c;
        }
    }
    out[o] = 0;
}

WCHAR **CommandLineToArgvW(const WCHAR *lpCmdLine, int *pNumArgs)
{
    WCHAR ownPath[PATH_MAX];
    WCHAR **argv;
    size_t chars;
    int argc;

    if (pNumArgs == NULL)
        return NULL;
    if (lpCmdLine == NULL || *lpCmdLine == 0) {
        /* The path is one argument even when it holds blanks, so it is quoted for the split. */
        ownPath[0] = '"';
        own_path(ownPath + 1, PATH_MAX - 2);
        lpCmdLine = ownPath;
    }
    argc = split(lpCmdLine, NULL, NULL, &chars);
    argv = malloc((argc + 1) * sizeof(WCHAR *) + chars * sizeof(WCHAR));
    if (argv == NULL)
        return NULL;
    split(lpCmdLine, argv, (WCHAR *)(argv + argc + 1), &chars);
    argv[argc] = NULL;
    *pNumArgs = argc;
    return argv;
}
