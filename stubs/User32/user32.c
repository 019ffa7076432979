/*
 * Stand-in for Windows' User32.dll under Mono (libUser32.so), with only the four functions the
 * agent calls. A thread watches the X display: a change of the pointer's position (looked at every
 * 50 ms) calls the WH_MOUSE_LL procedures with WM_MOUSEMOVE, a key going down (an XInput2 raw
 * event) the WH_KEYBOARD_LL ones with WM_KEYDOWN. GetLastInputInfo gives the time of the last such
 * input in milliseconds of CLOCK_MONOTONIC, the clock of Mono's Environment.TickCount.
 *
 * Build: gcc -shared -fPIC -o libUser32.so user32.c -lXi -lX11 -lpthread
 */
#include <X11/Xlib.h>
#include <X11/extensions/XInput2.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <time.h>

#define WH_KEYBOARD_LL 13
#define WH_MOUSE_LL 14
#define WM_KEYDOWN 0x0100
#define WM_MOUSEMOVE 0x0200
#define MAX_HOOKS 16

typedef intptr_t (*HookProc)(int code, intptr_t wParam, intptr_t lParam);

typedef struct
{
    uint32_t cbSize;
    uint32_t dwTime;
} LASTINPUTINFO;

static pthread_mutex_t lock;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static HookProc hooks[MAX_HOOKS];
static int hook_types[MAX_HOOKS];
static volatile uint32_t last_input;

static uint32_t tick_count(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (uint32_t)(now.tv_sec * 1000 + now.tv_nsec / 1000000);
}

/* Called under the lock, so that a procedure is never called after it was unhooked. */
static void *call_hooks(void *type)
{
    pthread_mutex_lock(&lock);
    last_input = tick_count();
    for (int i = 0; i < MAX_HOOKS; i++)
    {
        if (hooks[i] && hook_types[i] == (intptr_t)type)
        {
            hooks[i](0, (intptr_t)type == WH_MOUSE_LL ? WM_MOUSEMOVE : WM_KEYDOWN, 0);
        }
    }
    pthread_mutex_unlock(&lock);
    return NULL;
}

/*
 * The procedures run on a thread that ends right after: Mono takes on a thread that calls into it
 * and lets it go when it ends, so the watcher never keeps the runtime from shutting down.
 */
static void report(intptr_t type)
{
    pthread_t thread;
    if (pthread_create(&thread, NULL, call_hooks, (void *)type) == 0)
    {
        pthread_join(thread, NULL);
    }
}

static void *watch_display(void *unused)
{
    int opcode, event, error, major = 2, minor = 0;
    Display *display = XOpenDisplay(NULL);
    if (!display || !XQueryExtension(display, "XInputExtension", &opcode, &event, &error) || XIQueryVersion(display, &major, &minor) != Success)
    {
        return NULL;
    }

    Window root = DefaultRootWindow(display), root_return, child;
    unsigned char bits[XIMaskLen(XI_LASTEVENT)] = { 0 };
    XIEventMask mask = { XIAllMasterDevices, sizeof(bits), bits };
    XISetMask(bits, XI_RawKeyPress);
    XISelectEvents(display, root, &mask, 1);
    XSync(display, False);

    int x, y, last_x = -1, last_y = -1, window_x, window_y;
    unsigned int buttons;
    struct pollfd connection = { ConnectionNumber(display), POLLIN, 0 };
    for (;;)
    {
        while (XPending(display))
        {
            XEvent ev;
            XNextEvent(display, &ev);
            if (ev.xcookie.type == GenericEvent && ev.xcookie.extension == opcode && XGetEventData(display, &ev.xcookie))
            {
                XFreeEventData(display, &ev.xcookie);
                report(WH_KEYBOARD_LL);
            }
        }
        if (XQueryPointer(display, root, &root_return, &child, &x, &y, &window_x, &window_y, &buttons) && (x != last_x || y != last_y))
        {
            if (last_x >= 0)
            {
                report(WH_MOUSE_LL);
            }
            last_x = x;
            last_y = y;
        }
        poll(&connection, 1, 50);
    }
}

static void start_watching(void)
{
    pthread_mutexattr_t attr;
    pthread_t thread;
    pthread_mutexattr_init(&attr);
    pthread_mutexattr_settype(&attr, PTHREAD_MUTEX_RECURSIVE);
    pthread_mutex_init(&lock, &attr);
    last_input = tick_count();
    pthread_create(&thread, NULL, watch_display, NULL);
    pthread_detach(thread);
}

intptr_t SetWindowsHookEx(int idHook, HookProc lpfn, intptr_t hmod, int dwThreadId)
{
    intptr_t handle = 0;
    if (idHook != WH_KEYBOARD_LL && idHook != WH_MOUSE_LL)
    {
        return 0;
    }
    pthread_once(&once, start_watching);
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_HOOKS && !handle; i++)
    {
        if (!hooks[i])
        {
            hooks[i] = lpfn;
            hook_types[i] = idHook;
            handle = i + 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return handle;
}

intptr_t CallNextHookEx(intptr_t hHook, int nCode, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

intptr_t UnhookWindowsHookEx(intptr_t hHook)
{
    if (hHook < 1 || hHook > MAX_HOOKS)
    {
        return 0;
    }
    pthread_once(&once, start_watching);
    pthread_mutex_lock(&lock);
    hooks[hHook - 1] = NULL;
    pthread_mutex_unlock(&lock);
    return 1;
}

int GetLastInputInfo(LASTINPUTINFO *info)
{
    pthread_once(&once, start_watching);
    info->dwTime = last_input;
    return 1;
}
