/*
 * Stand-in for the Windows gdi32.dll calls that NoteEditEngine makes through DllImport
 * (Win32API: OffsetViewportOrgEx, BitBlt, SelectObject, DeleteObject, GetPixel). Built into
 * libgdi32.so and mapped by <dllmap> in NoteEditEngine.dll.config (Mono itself maps gdi32 to
 * libgdiplus, which lacks these entry points).
 *
 * Mono hands out no GDI device contexts: Graphics.GetHdc gives a libgdiplus handle. On those:
 * - BitBlt, SelectObject and DeleteObject do nothing and report success (SelectObject gives the
 *   object back as the one it replaces);
 * - OffsetViewportOrgEx keeps the viewport origin per device context, so lpPoint receives the
 *   origin as it was before the offset.
 * GetPixel reads a pixel of a window: the device context from the GetDC stand-in (libuser32.so)
 * is the control's X window. The pixel is read from the X server ($DISPLAY) through libxcb and
 * returned as a COLORREF 0x00BBGGRR; anything that is not a readable window gives CLR_INVALID.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;

typedef struct
{
    int32_t X;
    int32_t Y;
} POINT;

/* ---- viewport origins of device contexts ---- */

typedef struct
{
    void *hdc;
    POINT org;
} Viewport;

static Viewport *g_views;
static int g_nviews, g_capviews;

int OffsetViewportOrgEx(void *hdc, int nXOffset, int nYOffset, POINT *lpPoint)
{
    POINT old = { 0, 0 };
    int i;

    pthread_mutex_lock(&g_lock);
    for (i = 0; i < g_nviews && g_views[i].hdc != hdc; i++)
        ;
    if (i < g_nviews)
        old = g_views[i].org;
    else if (nXOffset != 0 || nYOffset != 0)
    {
        if (g_nviews == g_capviews)
        {
            int cap = g_capviews ? g_capviews * 2 : 16;
            Viewport *p = realloc(g_views, sizeof(Viewport) * cap);
            if (p == NULL)
            {
                pthread_mutex_unlock(&g_lock);
                return 0;
            }
            g_views = p;
            g_capviews = cap;
        }
        g_views[i].hdc = hdc;
        g_nviews++;
    }
    if (i < g_nviews)
    {
        g_views[i].org.X = old.X + nXOffset;
        g_views[i].org.Y = old.Y + nYOffset;
        /* Back at the origin: forget the context (Mono's handles are not reused with an origin). */
        if (g_views[i].org.X == 0 && g_views[i].org.Y == 0)
            g_views[i] = g_views[--g_nviews];
    }
    pthread_mutex_unlock(&g_lock);
    if (lpPoint != NULL)
        *lpPoint = old;
    return 1;
}

int BitBlt(void *hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
           void *hdcSrc, int nXSrc, int nYSrc, uint32_t dwRop)
{
    return 1;
}

void *SelectObject(void *hdc, void *hgdiobj)
{
    return hgdiobj;
}

int DeleteObject(void *hObject)
{
    return 1;
}

/* ---- GetPixel from the X server through libxcb ---- */

typedef struct
{
    unsigned int sequence;
} xcb_get_image_cookie_t;

typedef struct
{
    uint8_t response_type;
    uint8_t depth;
    uint16_t sequence;
    uint32_t length;
    uint32_t visual;
    uint8_t pad0[20];
} xcb_get_image_reply_t;

typedef void *(*xcb_connect_t)(const char *, int *);
typedef int (*xcb_connection_has_error_t)(void *);
typedef xcb_get_image_cookie_t (*xcb_get_image_t)(void *, uint8_t, uint32_t, int16_t, int16_t, uint16_t, uint16_t, uint32_t);
typedef xcb_get_image_reply_t *(*xcb_get_image_reply_fn)(void *, xcb_get_image_cookie_t, void **);
typedef uint8_t *(*xcb_get_image_data_t)(const xcb_get_image_reply_t *);
typedef int (*xcb_get_image_data_length_t)(const xcb_get_image_reply_t *);

#define XCB_IMAGE_FORMAT_Z_PIXMAP 2
#define CLR_INVALID 0xFFFFFFFFu

static void *g_xcb;
static int g_xcbtried;
static xcb_get_image_t p_get_image;
static xcb_get_image_reply_fn p_get_image_reply;
static xcb_get_image_data_t p_get_image_data;
static xcb_get_image_data_length_t p_get_image_data_length;

static void *xcb(void)
{
    if (!g_xcbtried)
    {
        void *lib = dlopen("libxcb.so.1", RTLD_NOW | RTLD_LOCAL);
        g_xcbtried = 1;
        if (lib != NULL)
        {
            xcb_connect_t p_connect = (xcb_connect_t)dlsym(lib, "xcb_connect");
            xcb_connection_has_error_t p_has_error = (xcb_connection_has_error_t)dlsym(lib, "xcb_connection_has_error");
            p_get_image = (xcb_get_image_t)dlsym(lib, "xcb_get_image");
            p_get_image_reply = (xcb_get_image_reply_fn)dlsym(lib, "xcb_get_image_reply");
            p_get_image_data = (xcb_get_image_data_t)dlsym(lib, "xcb_get_image_data");
            p_get_image_data_length = (xcb_get_image_data_length_t)dlsym(lib, "xcb_get_image_data_length");
            if (p_connect && p_has_error && p_get_image && p_get_image_reply && p_get_image_data && p_get_image_data_length)
            {
                g_xcb = p_connect(NULL, NULL);
                if (g_xcb != NULL && p_has_error(g_xcb))
                    g_xcb = NULL;
            }
        }
    }
    return g_xcb;
}

uint32_t GetPixel(void *hdc, int nXPos, int nYPos)
{
    uintptr_t window = (uintptr_t)hdc;
    uint32_t color = CLR_INVALID;

    /* X resource ids have their top three bits clear; anything else is no window. */
    if (window == 0 || window >= 0x20000000u || nXPos < 0 || nYPos < 0 || nXPos > 0x7FFF || nYPos > 0x7FFF)
        return CLR_INVALID;
    pthread_mutex_lock(&g_lock);
    if (xcb() != NULL)
    {
        void *err = NULL;
        xcb_get_image_reply_t *reply = p_get_image_reply(g_xcb,
            p_get_image(g_xcb, XCB_IMAGE_FORMAT_Z_PIXMAP, (uint32_t)window, (int16_t)nXPos, (int16_t)nYPos, 1, 1, 0xFFFFFFFFu), &err);
        if (reply != NULL)
        {
            /* 24- and 32-bit visuals store a pixel as B, G, R, X. */
            if ((reply->depth == 24 || reply->depth == 32) && p_get_image_data_length(reply) >= 3)
            {
                const uint8_t *px = p_get_image_data(reply);
                color = (uint32_t)px[2] | ((uint32_t)px[1] << 8) | ((uint32_t)px[0] << 16);
            }
            free(reply);
        }
        free(err);
    }
    pthread_mutex_unlock(&g_lock);
    return color;
}
