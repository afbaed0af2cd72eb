/*
 * Stand-in for Windows' user32.dll under Mono on Linux/X11 (not used on Windows).
 * Mono loads libuser32.so from LD_LIBRARY_PATH for [DllImport("user32.dll")].
 * It answers only the calls the program makes:
 *   GetAsyncKeyState - left button, right button and Esc, read from the X server's
 *                      real pointer and keyboard state: 0x8000 while down, else 0.
 *   DestroyIcon      - frees nothing (Mono's icons are managed) and returns true.
 * Build: gcc -shared -fPIC -o stubs/libuser32.so stubs/user32.c -lX11
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>

#define VK_LBUTTON 0x01
#define VK_RBUTTON 0x02
#define VK_ESCAPE 0x1B

static Display *display;

short GetAsyncKeyState(int vKey)
{
    Window root, child;
    int rootX, rootY, winX, winY;
    unsigned int mask;
    char keys[32];
    KeyCode code;

    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;

    if (vKey == VK_LBUTTON || vKey == VK_RBUTTON) {
        XQueryPointer(display, DefaultRootWindow(display), &root, &child, &rootX, &rootY, &winX, &winY, &mask);
        return (mask & (vKey == VK_LBUTTON ? Button1Mask : Button3Mask)) ? (short)0x8000 : 0;
    }

    if (vKey == VK_ESCAPE) {
        code = XKeysymToKeycode(display, XK_Escape);
        XQueryKeymap(display, keys);
        return (keys[code / 8] & (1 << (code % 8))) ? (short)0x8000 : 0;
    }

    return 0;
}

int DestroyIcon(void *handle)
{
    (void)handle;
    return 1;
}
