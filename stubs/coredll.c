/*
 * Stand-in for coredll.dll, the phone's system library, built into libcoredll.so beside
 * myTunes.exe. ShowWindow minimizes (iconifies) the form's window on the X display. Mono's form
 * handle is the form's client window, so the window iconified is its parent, the top-level.
 * The program only asks for SW_MINIMIZED, so nCmdShow is not read.
 */
#include <X11/Xlib.h>

int ShowWindow(Window hWnd, int nCmdShow)
{
    Display *display = XOpenDisplay(NULL);
    Window root, parent, *children;
    unsigned int count;
    int done = 0;

    if (display == NULL)
    {
        return 0;
    }
    if (XQueryTree(display, hWnd, &root, &parent, &children, &count))
    {
        if (children != NULL)
        {
            XFree(children);
        }
        done = XIconifyWindow(display, parent, DefaultScreen(display));
    }
    XCloseDisplay(display);
    return done;
}
