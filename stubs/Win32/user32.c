/*
 * Stand-in for the user32.dll entries that the patch utility imports (Program.cs, SecurityUtil.cs,
 * ResultFailForm.cs). Built as both libuser32.so and libUser32.so, because Mono looks the library
 * name up case-sensitively and the code spells it both ways.
 *
 * There is no Win32 window manager here, so no Win32 window or menu handle exists: every lookup
 * finds nothing and every call on a handle reports failure, as user32 does for handles it does not
 * know.
 */
#include <stdint.h>
#include <stddef.h>

/* No top-level Win32 window carries the title, so the result is NULL. */
void *FindWindow(const char *className, const char *windowName)
{
    (void)className;
    (void)windowName;
    return NULL;
}

int SetForegroundWindow(void *hWnd)
{
    (void)hWnd;
    return 0;
}

int IsWindowVisible(void *hWnd)
{
    (void)hWnd;
    return 0;
}

int IsIconic(void *hWnd)
{
    (void)hWnd;
    return 0;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    (void)hWnd;
    (void)nCmdShow;
    return 0;
}

/* BCM_SETSHIELD and any other message: no Win32 control receives it. */
uint32_t SendMessage(void *hWnd, uint32_t msg, uint32_t wParam, uint32_t lParam)
{
    (void)hWnd;
    (void)msg;
    (void)wParam;
    (void)lParam;
    return 0;
}

/* A window without a Win32 system menu: NULL, and -1 items for the NULL menu. */
void *GetSystemMenu(void *hWnd, int bRevert)
{
    (void)hWnd;
    (void)bRevert;
    return NULL;
}

int GetMenuItemCount(void *hMenu)
{
    (void)hMenu;
    return -1;
}

int RemoveMenu(void *hMenu, int nPosition, int wFlags)
{
    (void)hMenu;
    (void)nPosition;
    (void)wFlags;
    return 0;
}
