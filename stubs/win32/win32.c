/*
 * Stand-in, not Windows: the five Win32 functions that MelteRio calls through DllImport, for
 * Mono on Linux, where Kernel32.dll, User32.dll and gdi32.dll do not exist. MelteRio.dll.config
 * maps those names here; the build compiles this file and copies both beside MelteRio.dll.
 *
 * LoadLibrary and LoadIcon (SimpleMessageForm.LoadImage) give a blank 32x32 icon made by
 * libgdiplus for any icon number, in place of the shell's icons. GetDC, GetDeviceCaps and
 * ReleaseDC (DesktopScreen) open, measure and close the X display the program runs on.
 */
#include <stdint.h>
#include <X11/Xlib.h>

/* libgdiplus, the GDI+ that Mono's System.Drawing runs on. */
typedef int GpStatus;
typedef void GpBitmap;
extern GpStatus GdipCreateBitmapFromScan0(int width, int height, int stride, int format, uint8_t *scan0, GpBitmap **bitmap);
extern GpStatus GdipCreateHICONFromBitmap(GpBitmap *bitmap, void **hicon);
extern GpStatus GdipDisposeImage(GpBitmap *image);

#define PIXEL_FORMAT_32BPP_ARGB 0x26200A
#define ICON_SIZE 32
#define DESKTOPVERTRES 117
#define DESKTOPHORZRES 118

/* No library is loaded: the handle only marks that LoadLibrary was called. */
static int library;

void *LoadLibrary(const char *libName)
{
	(void)libName;
	return &library;
}

void *LoadIcon(void *libHandle, int iconName)
{
	static uint32_t pixels[ICON_SIZE * ICON_SIZE];
	GpBitmap *bitmap = NULL;
	void *icon = NULL;
	int i;

	(void)libHandle;
	(void)iconName;
	for (i = 0; i < ICON_SIZE * ICON_SIZE; i++)
		pixels[i] = 0xFFA0A0A0;
	if (GdipCreateBitmapFromScan0(ICON_SIZE, ICON_SIZE, ICON_SIZE * 4, PIXEL_FORMAT_32BPP_ARGB, (uint8_t *)pixels, &bitmap) != 0)
		return NULL;
	GdipCreateHICONFromBitmap(bitmap, &icon);
	GdipDisposeImage(bitmap);
	return icon;
}

/* The device context of the screen is the X display itself. */
void *GetDC(void *hWnd)
{
	(void)hWnd;
	return XOpenDisplay(NULL);
}

int GetDeviceCaps(void *hdc, int nIndex)
{
	Display *display = hdc;

	if (display == NULL)
		return 0;
	switch (nIndex) {
	case DESKTOPHORZRES:
		return DisplayWidth(display, DefaultScreen(display));
	case DESKTOPVERTRES:
		return DisplayHeight(display, DefaultScreen(display));
	default:
		return 0;
	}
}

int ReleaseDC(void *hWnd, void *hdc)
{
	(void)hWnd;
	if (hdc == NULL)
		return 0;
	XCloseDisplay(hdc);
	return 1;
}
