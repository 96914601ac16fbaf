/* Stand-in for the Windows DLLs user32.dll, kernel32.dll and advapi32.dll, for the calls that
   WM_ScreenSaver_NET (026) declares in its own Windows class. Mono maps those DLL names to this
   library through the dllmap in WM_ScreenSaver_NET.exe.config; Mono marshals CharSet.Auto strings
   as UTF-8 on Linux and finds each function by its plain name. The user, computer and version
   are the machine's own; the Windows and system folders are stand-in folders; GetWindowRect measures
   the X window; the other window calls have no Windows window to act on and give a plain answer. */
#include <string.h>
#include <unistd.h>
#include <stdlib.h>
#include <pwd.h>
#include <sys/utsname.h>
#include <X11/Xlib.h>

typedef struct {
	unsigned int dwOSVersionInfoSize;
	unsigned int dwMajorVersion;
	unsigned int dwMinorVersion;
	unsigned int dwBuildNumber;
	unsigned int dwPlatformId;
	char szCSDVersion[128];
} OSVERSIONINFO;

typedef struct {
	int Left, Top, Right, Bottom;
} RECT;

/* Copies text into a buffer of size characters; gives the length, or 0 when it does not fit. */
static unsigned int copy_text(const char *text, char *buffer, unsigned int size)
{
	unsigned int length = strlen(text);
	if (length + 1 > size)
		return 0;
	memcpy(buffer, text, length + 1);
	return length;
}

/* advapi32: the name of the user the process runs as; *size gets the length with the null. */
int GetUserName(char *buffer, unsigned int *size)
{
	struct passwd *user = getpwuid(geteuid());
	const char *name = user ? user->pw_name : "";
	unsigned int length = strlen(name);
	if (length + 1 > *size) {
		*size = length + 1;
		return 0;
	}
	copy_text(name, buffer, *size);
	*size = length + 1;
	return 1;
}

/* kernel32: the host name; *size gets the length without the null. */
int GetComputerName(char *buffer, unsigned int *size)
{
	char name[256] = "";
	gethostname(name, sizeof(name) - 1);
	unsigned int length = strlen(name);
	if (length + 1 > *size) {
		*size = length + 1;
		return 0;
	}
	copy_text(name, buffer, *size);
	*size = length;
	return 1;
}

/* kernel32: the folder of the system's programs stands in for the Windows folder. */
unsigned int GetWindowsDirectory(char *buffer, unsigned int size)
{
	const char *folder = "/usr";
	return size > strlen(folder) ? copy_text(folder, buffer, size) : strlen(folder) + 1;
}

/* kernel32: the folder of the system's libraries stands in for the system folder. */
unsigned int GetSystemDirectory(char *buffer, unsigned int size)
{
	const char *folder = "/usr/lib";
	return size > strlen(folder) ? copy_text(folder, buffer, size) : strlen(folder) + 1;
}

/* kernel32: the kernel's release "major.minor.build" and its version string. */
int GetVersionEx(OSVERSIONINFO *info)
{
	struct utsname system;
	char *rest;
	if (info->dwOSVersionInfoSize < sizeof(OSVERSIONINFO) || uname(&system) != 0)
		return 0;
	info->dwMajorVersion = strtoul(system.release, &rest, 10);
	info->dwMinorVersion = *rest == '.' ? strtoul(rest + 1, &rest, 10) : 0;
	info->dwBuildNumber = *rest == '.' ? strtoul(rest + 1, &rest, 10) : 0;
	info->dwPlatformId = 2;
	strncpy(info->szCSDVersion, system.version, sizeof(info->szCSDVersion) - 1);
	info->szCSDVersion[sizeof(info->szCSDVersion) - 1] = 0;
	return 1;
}

/* A handle that is no X window makes the call fail instead of ending the process. */
static int ignore_error(Display *display, XErrorEvent *error)
{
	return 0;
}

/* user32: the display counter of the cursor. */
int ShowCursor(int show)
{
	static int counter = 0;
	return show ? ++counter : --counter;
}

int ShowWindow(unsigned int window, int command)
{
	return 0;
}

int SetWindowPos(unsigned int window, unsigned int after, int x, int y, int cx, int cy, unsigned int flags)
{
	return 1;
}

unsigned int SetParent(unsigned int child, unsigned int parent)
{
	return 0;
}

int GetWindowLong(unsigned int window, int index)
{
	return 0;
}

int SetWindowLong(unsigned int window, int index, int value)
{
	return 0;
}

/* The X window of that handle (Mono's window handles are X window ids), 0 standing for the root
   window, the whole screen: its rectangle on the screen. */
int GetWindowRect(unsigned int window, RECT *rect)
{
	Display *display = XOpenDisplay(NULL);
	Window root, child;
	int x, y, ok = 0;
	unsigned int width, height, border, depth;
	XErrorHandler previous;
	memset(rect, 0, sizeof(RECT));
	if (display == NULL)
		return 0;
	previous = XSetErrorHandler(ignore_error);
	if (window == 0)
		window = DefaultRootWindow(display);
	if (XGetGeometry(display, window, &root, &x, &y, &width, &height, &border, &depth)
		&& XTranslateCoordinates(display, window, root, 0, 0, &x, &y, &child)) {
		rect->Left = x;
		rect->Top = y;
		rect->Right = x + width;
		rect->Bottom = y + height;
		ok = 1;
	}
	XCloseDisplay(display);
	XSetErrorHandler(previous);
	return ok;
}

int GetWindowText(unsigned int window, char *buffer, int size)
{
	if (size > 0)
		buffer[0] = 0;
	return 0;
}

int GetClassName(unsigned int window, char *buffer, int size)
{
	if (size > 0)
		buffer[0] = 0;
	return 0;
}
