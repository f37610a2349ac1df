/* Stand-in for hdrutil.dll, the HDR image library behind A.HdrUtil and EULumdatReader.HdrLibrary: only the entry points that a job reaches, working on the pixel buffers. */
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <math.h>

#define HP_OK 0x8000
#define HP_IMAGE_NOT_FOUND 0x8002
#define HP_INCORRECT_ARGS 0x8005
#define HP_IO_ERROR 0x8007
#define TMO_LINEAR 0x2000
#define TMO_LOG 0x2001
#define TMO_GAMMA 0x2002
#define TMO_GLOBAL 0x2003
#define TMO_LOCAL 0x2004
#define TMO_NONE 0x2006
#define TMO_MAX_WHITE 0x2007
#define TMO_LOG_CLAMP 0x2008

/* HDR pixels: 4 floats A,R,G,B; LDR pixels: 4 bytes B,G,R,A (a 32bpp ARGB bitmap in memory). */
typedef struct {
    int w, h, ldr;
    float *f;
    unsigned char *b;
    float exposure, coef[3], weight[3], param[32];
} Img;

static Img **imgs;
static int nimgs, status = HP_OK, sources[256], nsources, dest = -1, inter = -1;
static float ctlf[0x200];
static int ctli[0x200], ctl_init;

static Img *get(int id) { if (id < 1 || id > nimgs || !imgs[id - 1]) { status = HP_IMAGE_NOT_FOUND; return 0; } status = HP_OK; return imgs[id - 1]; }

static int add(int w, int h, int ldr)
{
    Img *m; int i;
    if (w <= 0 || h <= 0) { status = HP_INCORRECT_ARGS; return -1; }
    m = calloc(1, sizeof(Img));
    m->w = w; m->h = h; m->ldr = ldr; m->exposure = 1;
    m->coef[0] = 0.2126f; m->coef[1] = 0.7152f; m->coef[2] = 0.0722f;
    m->weight[0] = m->weight[1] = m->weight[2] = 1;
    if (ldr) { m->b = calloc((size_t)w * h, 4); for (i = 0; i < w * h; i++) m->b[i * 4 + 3] = 255; }
    else { m->f = calloc((size_t)w * h, 4 * sizeof(float)); for (i = 0; i < w * h; i++) m->f[i * 4] = 1; }
    for (i = 0; i < nimgs; i++) if (!imgs[i]) { imgs[i] = m; status = HP_OK; return i + 1; }
    imgs = realloc(imgs, sizeof(Img *) * (nimgs + 1));
    imgs[nimgs++] = m; status = HP_OK;
    return nimgs;
}

static void del(int id) { Img *m = get(id); if (!m) return; free(m->f); free(m->b); free(m); imgs[id - 1] = 0; if (inter == id) inter = -1; }

static float lum(Img *m, int i)
{
    if (m->ldr) { float r = m->b[i * 4 + 2] / 255.f, g = m->b[i * 4 + 1] / 255.f, b = m->b[i * 4] / 255.f; return 0.2126f * r + 0.7152f * g + 0.0722f * b; }
    return m->coef[0] * m->f[i * 4 + 1] + m->coef[1] * m->f[i * 4 + 2] + m->coef[2] * m->f[i * 4 + 3];
}

static unsigned char clamp8(float v) { return v <= 0 ? 0 : v >= 1 ? 255 : (unsigned char)(v * 255 + 0.5f); }
static float srgb2lin(float c) { return c <= 0.04045f ? c / 12.92f : powf((c + 0.055f) / 1.055f, 2.4f); }
static int inmask(const unsigned short *mask, int i) { return !mask || mask[i]; }

static void defaults(void)
{
    if (ctl_init) return;
    ctl_init = 1;
    ctli[0x000] = TMO_LINEAR; ctli[0x009] = 1; ctli[0x00a] = 1; ctli[0x00b] = 16384; ctli[0x00c] = 16384;
    ctlf[0x100] = 2.2f; ctlf[0x101] = 0.18f; ctlf[0x105] = 0; ctlf[0x106] = 1; ctlf[0x110] = 1; ctlf[0x111] = 1;
}

void hdrResetDebugMode(void) {}

int hdrCreateHDR(int w, int h) { return add(w, h, 0); }
int hdrCreateLDR(int w, int h) { return add(w, h, 1); }
int hdrGetWidthHDR(int id) { Img *m = get(id); return m ? m->w : 0; }
int hdrGetHeightHDR(int id) { Img *m = get(id); return m ? m->h : 0; }
int hdrGetWidthLDR(int id) { return hdrGetWidthHDR(id); }
int hdrGetHeightLDR(int id) { return hdrGetHeightHDR(id); }
void hdrDeleteHDR(int *ids, int n) { int i; for (i = 0; ids && i < n; i++) del(ids[i]); }
void hdrDeleteLDR(int *ids, int n) { hdrDeleteHDR(ids, n); }

int hdrCreateHDRFromRaw(int w, int h, const float *rgb)
{
    int id = add(w, h, 0), i; Img *m = get(id);
    if (!m || !rgb) return id;
    for (i = 0; i < w * h; i++) { m->f[i * 4 + 1] = rgb[i * 3]; m->f[i * 4 + 2] = rgb[i * 3 + 1]; m->f[i * 4 + 3] = rgb[i * 3 + 2]; }
    return id;
}

/* ri, gi, bi: byte offsets of red, green and blue in a 4-byte source pixel */
static int from_bytes(int w, int h, const unsigned char *p, int ldr, int ri, int gi, int bi, int step)
{
    int id = add(w, h, ldr), i; Img *m = get(id);
    if (!m || !p) return id;
    for (i = 0; i < w * h; i++, p += step) {
        if (ldr) { m->b[i * 4 + 2] = p[ri]; m->b[i * 4 + 1] = p[gi]; m->b[i * 4] = p[bi]; }
        else { m->f[i * 4 + 1] = p[ri] / 255.f; m->f[i * 4 + 2] = p[gi] / 255.f; m->f[i * 4 + 3] = p[bi] / 255.f; }
    }
    return id;
}
int hdrCreateHDRFromARGBBitmap(int w, int h, const unsigned char *p) { return from_bytes(w, h, p, 0, 2, 1, 0, 4); }

void *hdrGetLDRAsARGBData(int id) { Img *m = get(id); return m && m->ldr ? m->b : 0; }
void *hdrGetHDRData(int id) { Img *m = get(id); return m && !m->ldr ? m->f : 0; }

int hdrTransform_sRGB2Linear(int id)
{
    Img *m = get(id); int i, c;
    if (!m) return status;
    if (m->ldr) { for (i = 0; i < m->w * m->h; i++) for (c = 0; c < 3; c++) m->b[i * 4 + c] = clamp8(srgb2lin(m->b[i * 4 + c] / 255.f)); }
    else for (i = 0; i < m->w * m->h; i++) for (c = 1; c < 4; c++) m->f[i * 4 + c] = m->f[i * 4 + c] <= 1 ? srgb2lin(m->f[i * 4 + c]) : m->f[i * 4 + c];
    return HP_OK;
}

void hdrImageSetExposureHDR(int id, float e) { Img *m = get(id); if (m) m->exposure = e; }
void hdrSetChannelWeight(int id, float r, float g, float b) { Img *m = get(id); if (m) { m->weight[0] = r; m->weight[1] = g; m->weight[2] = b; } }

int hdrImageSetParamf(int id, int type, float v)
{
    Img *m = get(id);
    if (!m) return status;
    if (type == 5) m->exposure = v;
    else if (type >= 6 && type <= 8) m->coef[type - 6] = v;
    else if (type >= 9 && type <= 11) m->weight[type - 9] = v;
    if (type >= 0 && type < 32) m->param[type] = v;
    return HP_OK;
}

float hdrGetPixelLuminanceHDR(int id, int x, int y) { Img *m = get(id); return m && x >= 0 && y >= 0 && x < m->w && y < m->h ? lum(m, y * m->w + x) : 0; }

/* Counts per bin of luminance and of each channel; bins are linear or log10-spaced between lo and hi, lumOut gets each bin's log10 luminance. */
void hdrImageComputeHistogramHDR(int id, const unsigned short *mask, int nb, float lo, float hi, int *bl, int *br, int *bg, int *bb, float *lumOut, int logarithmic)
{
    Img *m = get(id); int i, k, c; float v[4], a, b, t;
    if (!m || nb <= 0) return;
    if (logarithmic) { if (lo <= 0) lo = 1e-7f; if (hi <= lo) hi = lo * 10; a = log10f(lo); b = log10f(hi); }
    else { if (hi <= lo) hi = lo + 1; a = lo; b = hi; }
    for (k = 0; k < nb; k++) {
        if (bl) bl[k] = 0; if (br) br[k] = 0; if (bg) bg[k] = 0; if (bb) bb[k] = 0;
        t = a + (b - a) * k / nb;
        if (lumOut) lumOut[k] = logarithmic ? t : log10f(t > 0 ? t : 1e-7f);
    }
    for (i = 0; i < m->w * m->h; i++) {
        if (!inmask(mask, i)) continue;
        v[0] = lum(m, i);
        for (c = 1; c < 4; c++) v[c] = m->ldr ? m->b[i * 4 + 3 - c] / 255.f : m->f[i * 4 + c];
        for (c = 0; c < 4; c++) {
            int *bins = c == 0 ? bl : c == 1 ? br : c == 2 ? bg : bb;
            if (!bins) continue;
            if (logarithmic) { if (v[c] <= 0) continue; t = log10f(v[c]); } else t = v[c];
            k = (int)((t - a) / (b - a) * nb);
            if (k < 0 || k > nb) continue;
            bins[k == nb ? nb - 1 : k]++;
        }
    }
}

static void sample(Img *s, float x, float y, float *o)
{
    int x0 = (int)x, y0 = (int)y, x1, y1, c; float fx = x - x0, fy = y - y0;
    if (x0 >= s->w) x0 = s->w - 1; if (y0 >= s->h) y0 = s->h - 1;
    x1 = x0 + 1 < s->w ? x0 + 1 : x0; y1 = y0 + 1 < s->h ? y0 + 1 : y0;
    for (c = 0; c < 4; c++) {
        float *f = s->f + c;
        o[c] = (f[(y0 * s->w + x0) * 4] * (1 - fx) + f[(y0 * s->w + x1) * 4] * fx) * (1 - fy) + (f[(y1 * s->w + x0) * 4] * (1 - fx) + f[(y1 * s->w + x1) * 4] * fx) * fy;
    }
}

/* ---- Radiance RGBE ---- */
static void float2rgbe(const float *rgb, unsigned char *e)
{
    float v = rgb[0]; int ex;
    if (rgb[1] > v) v = rgb[1]; if (rgb[2] > v) v = rgb[2];
    if (v < 1e-32f) { e[0] = e[1] = e[2] = e[3] = 0; return; }
    v = frexpf(v, &ex) * 256.f / v;
    e[0] = (unsigned char)(rgb[0] * v); e[1] = (unsigned char)(rgb[1] * v); e[2] = (unsigned char)(rgb[2] * v); e[3] = (unsigned char)(ex + 128);
}

void hdrSaveRgbe(const char *name, int id)
{
    Img *m = get(id); FILE *f; int i, c; float rgb[3]; unsigned char e[4];
    if (!m || m->ldr) return;
    if (!(f = fopen(name, "wb"))) { status = HP_IO_ERROR; return; }
    fprintf(f, "#?RADIANCE\nFORMAT=32-bit_rle_rgbe\n\n-Y %d +X %d\n", m->h, m->w);
    for (i = 0; i < m->w * m->h; i++) { for (c = 0; c < 3; c++) rgb[c] = m->f[i * 4 + 1 + c]; float2rgbe(rgb, e); fwrite(e, 1, 4, f); }
    fclose(f);
}

/* Reads flat and run-length encoded scanlines from a memory copy of the file. */
int hdrMemoryLoadRgbe(const unsigned char *d, int n)
{
    int p = 0, w = 0, h = 0, id, y, x, c, i; Img *m; unsigned char *line;
    if (!d || n < 10 || d[0] != '#' || d[1] != '?') { status = HP_IO_ERROR; return -1; }
    while (p < n - 1 && !(d[p] == '\n' && d[p + 1] == '\n')) p++;
    p += 2;
    if (p >= n || sscanf((const char *)d + p, "-Y %d +X %d", &h, &w) != 2 || w <= 0 || h <= 0) { status = HP_IO_ERROR; return -1; }
    while (p < n && d[p] != '\n') p++;
    p++;
    id = add(w, h, 0); m = get(id); line = malloc((size_t)w * 4);
    for (y = 0; y < h && p < n; y++) {
        if (w >= 8 && w < 32768 && p + 4 <= n && d[p] == 2 && d[p + 1] == 2 && ((d[p + 2] << 8) | d[p + 3]) == w) {
            p += 4;
            for (c = 0; c < 4; c++) for (x = 0; x < w && p < n;) {
                int cnt = d[p++];
                if (cnt > 128) { cnt -= 128; for (i = 0; i < cnt && x < w; i++) line[(x++) * 4 + c] = d[p]; p++; }
                else for (i = 0; i < cnt && x < w && p < n; i++) line[(x++) * 4 + c] = d[p++];
            }
        } else { if (p + w * 4 > n) break; memcpy(line, d + p, (size_t)w * 4); p += w * 4; }
        for (x = 0; x < w; x++) {
            unsigned char *e = line + x * 4; float s = e[3] ? ldexpf(1.f, e[3] - 136) : 0;
            for (c = 0; c < 3; c++) m->f[((size_t)y * w + x) * 4 + 1 + c] = e[c] * s;
        }
    }
    free(line); status = HP_OK;
    return id;
}

int hdrLoadRgbe(const char *name)
{
    FILE *f = fopen(name, "rb"); long n; unsigned char *d; int id;
    if (!f) { status = HP_IO_ERROR; return -1; }
    fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
    d = malloc(n > 0 ? n : 1);
    n = (long)fread(d, 1, n, f); fclose(f);
    id = hdrMemoryLoadRgbe(d, (int)n); free(d);
    return id;
}

/* ---- tone-mapping pipeline: sources -> (intermediate HDR) -> destination LDR ---- */
void hdrSetSource(const int *ids, int n) { int i; nsources = n < 256 ? n : 256; for (i = 0; i < nsources; i++) sources[i] = ids[i]; }
void hdrSetDestination(int id) { dest = id; }
void hdrSetIntermediateHDR(int id) { inter = id; }
void hdrSetControlParamf(int cmd, float v) { defaults(); if (cmd >= 0x1000 && cmd < 0x1200) ctlf[cmd - 0x1000] = v; }
void hdrSetControlParami(int cmd, int v) { defaults(); if (cmd >= 0x1000 && cmd < 0x1200) ctli[cmd - 0x1000] = v; }
int hdrGetControlParami(int cmd) { defaults(); return cmd >= 0x1000 && cmd < 0x1200 ? ctli[cmd - 0x1000] : 0; }

static float tonemap(float L, float avg)
{
    float lo = ctlf[0x105], hi = ctlf[0x106] > lo ? ctlf[0x106] : lo + 1, g = ctlf[0x100] > 0 ? ctlf[0x100] : 2.2f, v;
    switch (ctli[0x000]) {
    case TMO_NONE: return L;
    case TMO_LOG: case TMO_LOG_CLAMP: return L <= lo ? 0 : logf(1 + L - lo) / logf(1 + hi - lo);
    case TMO_GAMMA: v = (L - lo) / (hi - lo); return v <= 0 ? 0 : powf(v, 1 / g);
    case TMO_GLOBAL: case TMO_LOCAL: v = ctlf[0x101] * L / avg; return v / (1 + v);
    case TMO_MAX_WHITE: v = ctlf[0x101] * L / avg; { float wh = ctlf[0x111] > 0 ? ctlf[0x111] : 1; return v * (1 + v / (wh * wh)) / (1 + v); }
    default: return (L - lo) / (hi - lo);
    }
}

/* Chromatic adaptation (0x1012 on): channel gains taking the reference white (XYZ at 0x1013) to the destination white (0x1016), at equal luminance. */
static void adaptation(float *g)
{
    static const float m[9] = { 3.2406f, -1.5372f, -0.4986f, -0.9689f, 1.8758f, 0.0415f, 0.0557f, -0.2040f, 1.0570f };
    float s, d, y; int c;
    for (c = 0; c < 3; c++) {
        s = m[c * 3] * ctlf[0x013] + m[c * 3 + 1] * ctlf[0x014] + m[c * 3 + 2] * ctlf[0x015];
        d = m[c * 3] * ctlf[0x016] + m[c * 3 + 1] * ctlf[0x017] + m[c * 3 + 2] * ctlf[0x018];
        g[c] = ctli[0x012] && s > 0 && d > 0 ? d / s : 1;
    }
    y = 0.2126f * g[0] + 0.7152f * g[1] + 0.0722f * g[2];
    for (c = 0; c < 3; c++) g[c] /= y;
}

void hdrExecutePipeline(int wx, int wy)
{
    Img *d, *s, *t; int i, k, c, n; float *acc, *raw, L, Ld, sc, avg = 0, g[3]; double ls = 0;
    defaults();
    adaptation(g);
    if (!(d = get(dest))) return;
    n = d->w * d->h;
    acc = calloc((size_t)n, 4 * sizeof(float));
    raw = calloc((size_t)n, 4 * sizeof(float)); /* the luminance itself: the exposure is for display only */
    for (k = 0; k < nsources; k++) {
        if (!(s = get(sources[k])) || s->ldr) continue;
        for (i = 0; i < n; i++) {
            int x = i % d->w, y = i / d->w;
            if (s->w != d->w || s->h != d->h) { float o[4]; sample(s, (float)x * s->w / d->w, (float)y * s->h / d->h, o); for (c = 1; c < 4; c++) { raw[i * 4 + c] += o[c] * s->weight[c - 1]; acc[i * 4 + c] += o[c] * s->weight[c - 1] * s->exposure; } }
            else for (c = 1; c < 4; c++) { raw[i * 4 + c] += s->f[i * 4 + c] * s->weight[c - 1]; acc[i * 4 + c] += s->f[i * 4 + c] * s->weight[c - 1] * s->exposure; }
        }
    }
    for (i = 0; i < n; i++) { acc[i * 4] = raw[i * 4] = 1; ls += log(1e-6 + 0.2126 * acc[i * 4 + 1] + 0.7152 * acc[i * 4 + 2] + 0.0722 * acc[i * 4 + 3]); }
    avg = n ? (float)exp(ls / n) : 1;
    if ((t = get(inter)) && !t->ldr) { if (t->w != d->w || t->h != d->h) { free(t->f); t->f = malloc((size_t)n * 4 * sizeof(float)); t->w = d->w; t->h = d->h; } memcpy(t->f, raw, (size_t)n * 4 * sizeof(float)); }
    for (i = 0; i < n; i++) {
        float *p = acc + i * 4;
        L = 0.2126f * p[1] + 0.7152f * p[2] + 0.0722f * p[3];
        Ld = tonemap(L, avg > 0 ? avg : 1);
        sc = L > 1e-9f ? Ld / L : 0;
        for (c = 1; c < 4; c++) d->b[i * 4 + 3 - c] = clamp8(p[c] * sc * g[c - 1]);
        d->b[i * 4 + 3] = 255;
    }
    free(acc); free(raw); status = HP_OK;
}

float hdrPipelineGetPixelLuminance(int x, int y)
{
    Img *t = get(inter); int k; float sum = 0;
    if (t) return hdrGetPixelLuminanceHDR(inter, x, y);
    for (k = 0; k < nsources; k++) { Img *s = get(sources[k]); if (s && !s->ldr && x >= 0 && y >= 0 && x < s->w && y < s->h) sum += lum(s, y * s->w + x) * s->exposure; }
    return sum;
}

void hdrResetLDR(int id) { Img *m = get(id); int i; if (m && m->ldr) { memset(m->b, 0, (size_t)m->w * m->h * 4); for (i = 0; i < m->w * m->h; i++) m->b[i * 4 + 3] = 255; } }

/* Adds LDR l into image im (LDR or HDR), centred at (cx, cy) with half extents (hw, hh) and turned by rot degrees (A.AC.MS). */
void hdrFacadeLightingRegisterIMLDR(int im, int l, float cx, float cy, float hw, float hh, float rot, unsigned char mode, const unsigned char *mask)
{
    Img *d = get(im), *s = get(l); int x, y, sx, sy, c, i; float a = rot * 3.14159265f / 180, co = cosf(a), si = sinf(a), r = sqrtf(hw * hw + hh * hh), u, v;
    if (!d || !s || !s->ldr || hw <= 0 || hh <= 0) return;
    for (y = (int)(cy - r); y <= (int)(cy + r); y++) for (x = (int)(cx - r); x <= (int)(cx + r); x++) {
        if (x < 0 || y < 0 || x >= d->w || y >= d->h) continue;
        u = (co * (x - cx) + si * (y - cy)) / hw; v = (-si * (x - cx) + co * (y - cy)) / hh;
        if (u < -1 || u >= 1 || v < -1 || v >= 1) continue;
        sx = (int)((u + 1) / 2 * s->w); sy = (int)((v + 1) / 2 * s->h); i = y * d->w + x;
        if (mask && !mask[i * 4 + 2]) continue;
        for (c = 0; c < 3; c++) {
            int b = s->b[(sy * s->w + sx) * 4 + c];
            if (d->ldr) d->b[i * 4 + c] = d->b[i * 4 + c] + b > 255 ? 255 : d->b[i * 4 + c] + b;
            else d->f[i * 4 + 3 - c] += b / 255.f;
        }
    }
}
