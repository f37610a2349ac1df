/* Stand-in for the Windows API entry points the program calls that a job reaches (user32, kernel32, gdi32, uxtheme, WindowsMediaHelper.dll): harmless results under Mono, mapped by dllmap in A.exe.config. */
#include <string.h>
#include <stdint.h>

typedef intptr_t P;

/* user32 */
int SetWindowLong(P w, int i, P v) { return 0; }
P WindowFromPoint(int64_t pt) { return 0; }
P SendMessage(P w, int m, P a, P b) { return 0; }
int UpdateLayeredWindow(P w, P dst, void *pt, void *sz, P src, void *spt, int key, void *blend, int flags) { return 0; }
P GetDC(P w) { return 0; }
int ReleaseDC(P w, P dc) { return 1; }
int GetWindowPlacement(P w, void *wp) { return 0; }
int SetWindowPlacement(P w, const void *wp) { return 0; }

/* gdi32 */
P CreateCompatibleDC(P dc) { return 0; }
int DeleteDC(P dc) { return 1; }
P SelectObject(P dc, P o) { return 0; }
int DeleteObject(P o) { return 1; }

/* kernel32 */
P LoadLibrary(const char *f) { return 0; }
void RtlMoveMemory(void *d, const void *s, unsigned int n) { if (d && s) memmove(d, s, n); }
int GetVersionExW(void *v) { return 0; }

/* uxtheme: theming is off, so the callers draw their fallback */
P OpenThemeData(P w, const void *cls) { return 0; }
int CloseThemeData(P t) { return 0; }
int DrawThemeBackground(P t, P dc, int part, int state, const void *r, const void *clip) { return (int)0x80004005; }
int GetThemeColor(P t, int part, int state, int prop, int *col) { return (int)0x80004005; }
int IsAppThemed(void) { return 0; }

/* WindowsMediaHelper.dll */
int SetupVBR(void *vault, int quality) { return 0; }
