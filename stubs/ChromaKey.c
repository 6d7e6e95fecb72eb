/*
 * Stand-in for ChromaKey.dll, the maker's native colour-keying library (NoteEditApi.ChromaKey in
 * 003_NoteEditEngine/src/CEditDefine.cs; callers FrmChromaKey, CNoteImage, CNoteMultiPos).
 * Built into libChromaKey.so and mapped by <dllmap> in NoteEditEngine.dll.config.
 *
 * ChromaKey makes every source pixel that matches one of the key colours transparent:
 * - the source is nSrcWidth x nSrcHeight, rows nSrcStride bytes apart, 32 bits per pixel (B,G,R,A
 *   as in Format32bppArgb) or 24 bits per pixel (B,G,R);
 * - the destination is 32 bits per pixel B,G,R,A with rows nSrcWidth*4 bytes apart (the callers
 *   lock a Format32bppArgb bitmap of the source's size): the source colour, alpha 0 where keyed,
 *   otherwise the source alpha (255 for 24-bit sources);
 * - each key is a colour as Color.ToArgb gives it (0xAARRGGBB) with a tolerance (0-255) and a hue
 *   tolerance (0-180 degrees);
 * - colour space 1 (YCbCr): a pixel matches when its distance to the key in the Cb/Cr plane is
 *   within the tolerance, whatever its brightness;
 *   colour space 2 (HSV): a pixel matches when its hue is within the hue tolerance of the key's
 *   and its saturation and value each within the tolerance of the key's (a grey key or pixel has
 *   no hue: a grey key matches on saturation and value only, a grey pixel never matches a
 *   coloured key);
 * - pTempResultBuff, when not NULL, is a working buffer of the destination's size and format: it
 *   receives the source as 32-bit pixels, unkeyed (FrmChromaKey shows it as the source view).
 */
#include <math.h>
#include <stdint.h>
#include <stddef.h>
#include <stdlib.h>

/* NoteEditApi.ChromaKeyInfo: three 32-bit ints, sequential. */
typedef struct
{
    int32_t nChromaKey;
    int32_t nTolerance;
    int32_t nHueTolerance;
} ChromaKeyInfo;

#define COLORSPACE_YCBCR 1
#define COLORSPACE_HSV   2

typedef struct
{
    double cb, cr;         /* YCbCr chroma */
    double h, s, v;        /* HSV: h in degrees (-1 for grey), s and v 0-255 */
} Chroma;

static void to_chroma(int r, int g, int b, Chroma *c)
{
    int max = r > g ? (r > b ? r : b) : (g > b ? g : b);
    int min = r < g ? (r < b ? r : b) : (g < b ? g : b);
    int d = max - min;

    c->cb = 128.0 - 0.168736 * r - 0.331264 * g + 0.5 * b;
    c->cr = 128.0 + 0.5 * r - 0.418688 * g - 0.081312 * b;

    c->v = max;
    c->s = max == 0 ? 0.0 : 255.0 * d / max;
    if (d == 0)
        c->h = -1.0;
    else if (max == r)
        c->h = 60.0 * (g - b) / d;
    else if (max == g)
        c->h = 60.0 * (b - r) / d + 120.0;
    else
        c->h = 60.0 * (r - g) / d + 240.0;
    if (c->h < 0.0 && d != 0)
        c->h += 360.0;
}

static int matches(const Chroma *px, const Chroma *key, const ChromaKeyInfo *info, int nColorSpaceType)
{
    if (nColorSpaceType == COLORSPACE_HSV)
    {
        double dh;
        if (key->h >= 0.0)
        {
            if (px->h < 0.0)
                return 0;
            dh = fabs(px->h - key->h);
            if (dh > 180.0)
                dh = 360.0 - dh;
            if (dh > info->nHueTolerance)
                return 0;
        }
        return fabs(px->s - key->s) <= info->nTolerance && fabs(px->v - key->v) <= info->nTolerance;
    }
    /* YCbCr, also for any other code */
    {
        double dcb = px->cb - key->cb, dcr = px->cr - key->cr;
        return sqrt(dcb * dcb + dcr * dcr) <= info->nTolerance;
    }
}

void ChromaKey(void *pSrcBuff, int nSrcWidth, int nSrcHeight, int nSrcStride, int nSrcColorBits,
               void *pDstBuff, const ChromaKeyInfo *nChromaKey, int nChromaKeyCount, int nColorSpaceType,
               void *pTempResultBuff)
{
    Chroma *keys;
    int nKeys = nChromaKeyCount > 0 && nChromaKey != NULL ? nChromaKeyCount : 0;
    int bpp = nSrcColorBits / 8;
    int x, y, k;

    if (pSrcBuff == NULL || pDstBuff == NULL || nSrcWidth <= 0 || nSrcHeight <= 0 || (bpp != 3 && bpp != 4))
        return;
    keys = malloc(sizeof(Chroma) * (nKeys + 1));
    if (keys == NULL)
        return;
    for (k = 0; k < nKeys; k++)
    {
        uint32_t argb = (uint32_t)nChromaKey[k].nChromaKey;
        to_chroma((argb >> 16) & 0xFF, (argb >> 8) & 0xFF, argb & 0xFF, &keys[k]);
    }

    for (y = 0; y < nSrcHeight; y++)
    {
        const uint8_t *s = (const uint8_t *)pSrcBuff + (ptrdiff_t)y * nSrcStride;
        uint8_t *d = (uint8_t *)pDstBuff + (ptrdiff_t)y * nSrcWidth * 4;
        uint8_t *t = pTempResultBuff ? (uint8_t *)pTempResultBuff + (ptrdiff_t)y * nSrcWidth * 4 : NULL;
        for (x = 0; x < nSrcWidth; x++, s += bpp, d += 4)
        {
            uint8_t b = s[0], g = s[1], r = s[2];
            uint8_t a = bpp == 4 ? s[3] : 0xFF;
            Chroma px;
            to_chroma(r, g, b, &px);
            for (k = 0; k < nKeys; k++)
            {
                if (matches(&px, &keys[k], &nChromaKey[k], nColorSpaceType))
                {
                    a = 0;
                    break;
                }
            }
            if (t)
            {
                t[0] = b; t[1] = g; t[2] = r; t[3] = bpp == 4 ? s[3] : 0xFF;
                t += 4;
            }
            d[0] = b; d[1] = g; d[2] = r; d[3] = a;
        }
    }
    free(keys);
}
