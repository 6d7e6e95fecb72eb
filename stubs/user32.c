/*
 * Stand-in for the Windows user32.dll calls that the suite makes through DllImport
 * (NoteEditEngine Win32API: GetKeyState, SetCapture, GetDC, ReleaseDC; BasicUtility IconListView
 * and the PowerCam WinApi: GetWindowLong(Ptr), SetWindowLong(Ptr)). Built into libuser32.so and
 * mapped by <dllmap> in the calling assemblies' .config files.
 *
 * - GetKeyState answers from the X server's keyboard (XQueryKeymap through a connection of its
 *   own to $DISPLAY) for Shift, Ctrl, Alt (also left/right), letters and digits; any other key,
 *   or no display, counts as not pressed. The toggle bit is never set.
 * - GetWindowLong(Ptr) / SetWindowLong(Ptr) keep the value they were given, per window handle and
 *   index; a value never set reads 0. Set returns the previous value, as Windows does.
 * - SetCapture keeps the handle and returns the previous one (Mono captures the mouse itself).
 * - GetDC returns the window handle itself as its device context: under Mono's X11 driver a
 *   control's handle is its X window, which the GetPixel stand-in in libgdi32.so reads.
 *   ReleaseDC reports success.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;

/* ---- keyboard state from the X server ---- */

typedef void *(*XOpenDisplay_t)(const char *);
typedef int (*XQueryKeymap_t)(void *, char[32]);
typedef unsigned char (*XKeysymToKeycode_t)(void *, unsigned long);

static void *g_display;
static int g_xtried;
static XQueryKeymap_t p_XQueryKeymap;
static XKeysymToKeycode_t p_XKeysymToKeycode;

static void *x_display(void)
{
    if (!g_xtried)
    {
        void *lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_LOCAL);
        g_xtried = 1;
        if (lib != NULL)
        {
            XOpenDisplay_t p_XOpenDisplay = (XOpenDisplay_t)dlsym(lib, "XOpenDisplay");
            p_XQueryKeymap = (XQueryKeymap_t)dlsym(lib, "XQueryKeymap");
            p_XKeysymToKeycode = (XKeysymToKeycode_t)dlsym(lib, "XKeysymToKeycode");
            if (p_XOpenDisplay && p_XQueryKeymap && p_XKeysymToKeycode)
                g_display = p_XOpenDisplay(NULL);
        }
    }
    return g_display;
}

/* X keysyms for a virtual-key code; up to two (left and right). */
static int vk_keysyms(int vk, unsigned long ks[2])
{
    switch (vk)
    {
    case 0x10: ks[0] = 0xffe1; ks[1] = 0xffe2; return 2;   /* VK_SHIFT: Shift_L, Shift_R */
    case 0x11: ks[0] = 0xffe3; ks[1] = 0xffe4; return 2;   /* VK_CONTROL: Control_L, Control_R */
    case 0x12: ks[0] = 0xffe9; ks[1] = 0xffea; return 2;   /* VK_MENU: Alt_L, Alt_R */
    case 0xA0: ks[0] = 0xffe1; return 1;                   /* VK_LSHIFT */
    case 0xA1: ks[0] = 0xffe2; return 1;                   /* VK_RSHIFT */
    case 0xA2: ks[0] = 0xffe3; return 1;                   /* VK_LCONTROL */
    case 0xA3: ks[0] = 0xffe4; return 1;                   /* VK_RCONTROL */
    case 0xA4: ks[0] = 0xffe9; return 1;                   /* VK_LMENU */
    case 0xA5: ks[0] = 0xffea; return 1;                   /* VK_RMENU */
    }
    if (vk >= '0' && vk <= '9')
    {
        ks[0] = (unsigned long)vk;
        return 1;
    }
    if (vk >= 'A' && vk <= 'Z')
    {
        ks[0] = (unsigned long)(vk - 'A' + 'a');
        return 1;
    }
    return 0;
}

short GetKeyState(int keyCode)
{
    unsigned long ks[2];
    int n = vk_keysyms(keyCode, ks), i;
    short state = 0;
    char keys[32];

    if (n == 0)
        return 0;
    pthread_mutex_lock(&g_lock);
    if (x_display() != NULL && p_XQueryKeymap(g_display, keys))
    {
        for (i = 0; i < n; i++)
        {
            unsigned char kc = p_XKeysymToKeycode(g_display, ks[i]);
            if (kc != 0 && (keys[kc / 8] & (1 << (kc % 8))))
                state = (short)0x8000;
        }
    }
    pthread_mutex_unlock(&g_lock);
    return state;
}

/* ---- window longs, kept per window handle and index ---- */

typedef struct
{
    void *hWnd;
    int nIndex;
    int32_t value;
} WindowLong;

static WindowLong *g_longs;
static int g_nlongs, g_caplongs;

static WindowLong *find_long(void *hWnd, int nIndex, int create)
{
    int i;
    for (i = 0; i < g_nlongs; i++)
        if (g_longs[i].hWnd == hWnd && g_longs[i].nIndex == nIndex)
            return &g_longs[i];
    if (!create)
        return NULL;
    if (g_nlongs == g_caplongs)
    {
        int cap = g_caplongs ? g_caplongs * 2 : 16;
        WindowLong *p = realloc(g_longs, sizeof(WindowLong) * cap);
        if (p == NULL)
            return NULL;
        g_longs = p;
        g_caplongs = cap;
    }
    g_longs[g_nlongs].hWnd = hWnd;
    g_longs[g_nlongs].nIndex = nIndex;
    g_longs[g_nlongs].value = 0;
    return &g_longs[g_nlongs++];
}

/* Returned as a pointer-sized value, so callers declaring either int or IntPtr read it right. */
static intptr_t get_long(void *hWnd, int nIndex)
{
    WindowLong *wl;
    intptr_t v = 0;
    pthread_mutex_lock(&g_lock);
    wl = find_long(hWnd, nIndex, 0);
    if (wl != NULL)
        v = wl->value;
    pthread_mutex_unlock(&g_lock);
    return v;
}

static intptr_t set_long(void *hWnd, int nIndex, int dwNewLong)
{
    WindowLong *wl;
    intptr_t old = 0;
    pthread_mutex_lock(&g_lock);
    wl = find_long(hWnd, nIndex, 1);
    if (wl != NULL)
    {
        old = wl->value;
        wl->value = dwNewLong;
    }
    pthread_mutex_unlock(&g_lock);
    return old;
}

intptr_t GetWindowLong(void *hWnd, int nIndex) { return get_long(hWnd, nIndex); }
intptr_t GetWindowLongPtr(void *hWnd, int nIndex) { return get_long(hWnd, nIndex); }
intptr_t SetWindowLong(void *hWnd, int nIndex, int dwNewLong) { return set_long(hWnd, nIndex, dwNewLong); }
intptr_t SetWindowLongPtr(void *hWnd, int nIndex, int dwNewLong) { return set_long(hWnd, nIndex, dwNewLong); }

/* ---- capture and device contexts ---- */

static void *g_capture;

void *SetCapture(void *hWnd)
{
    void *old;
    pthread_mutex_lock(&g_lock);
    old = g_capture;
    g_capture = hWnd;
    pthread_mutex_unlock(&g_lock);
    return old;
}

void *GetDC(void *hwnd)
{
    return hwnd;
}

int ReleaseDC(void *hWnd, void *hDC)
{
    return 1;
}
