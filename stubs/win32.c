/*
 * Stand-in for the Win32 calls that MainForm declares (user32, gdi32, kernel32), for running
 * under Mono on X11. It is not Windows: it holds only those seven calls. The low-level mouse hook
 * watches the whole screen's button presses with the X RECORD extension on a thread of its own,
 * and the desktop DC is a connection to the X display whose root window GetPixel reads.
 */
#include <X11/Xlib.h>
#include <X11/Xproto.h>
#include <X11/Xutil.h>
#include <X11/extensions/record.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>

#define WH_MOUSE_LL 14
#define WM_LBUTTONDOWN 0x201

typedef intptr_t (*LowLevelMouseProc)(int nCode, intptr_t wParam, void *lParam);

/* Laid out as MainForm's MSLLHOOKSTRUCT. */
typedef struct {
    int32_t x, y;
    uint32_t mouseData, flags, time;
    uintptr_t dwExtraInfo;
} MSLLHOOKSTRUCT;

typedef struct {
    LowLevelMouseProc proc;
    Display *control, *data;
    XRecordContext context;
    int active, started;
    pthread_mutex_t lock;
    pthread_cond_t cond;
} Hook;

static void on_record(XPointer closure, XRecordInterceptData *d)
{
    Hook *hook = (Hook *)closure;
    if (d->category == XRecordStartOfData) {
        pthread_mutex_lock(&hook->lock);
        hook->started = 1;
        pthread_cond_signal(&hook->cond);
        pthread_mutex_unlock(&hook->lock);
    } else if (d->category == XRecordFromServer && hook->active) {
        xEvent *e = (xEvent *)d->data;
        if ((e->u.u.type & 0x7f) == ButtonPress && e->u.u.detail == Button1) {
            MSLLHOOKSTRUCT s = { e->u.keyButtonPointer.rootX, e->u.keyButtonPointer.rootY,
                                 0, 0, e->u.keyButtonPointer.time, 0 };
            hook->proc(0, WM_LBUTTONDOWN, &s);
        }
    }
    XRecordFreeData(d);
}

static void *record_thread(void *arg)
{
    Hook *hook = arg;
    XRecordEnableContext(hook->data, hook->context, on_record, (XPointer)hook);
    pthread_mutex_lock(&hook->lock);
    XRecordFreeContext(hook->control, hook->context);
    XCloseDisplay(hook->data);
    XCloseDisplay(hook->control);
    pthread_mutex_unlock(&hook->lock);
    /* The Hook stays allocated: as on Windows, a handle that is already unhooked may be passed
       to UnhookWindowsHookEx again, which then fails. */
    return NULL;
}

void *SetWindowsHookEx(int idHook, LowLevelMouseProc proc, void *hMod, uint32_t threadId)
{
    if (idHook != WH_MOUSE_LL)
        return NULL;
    Hook *hook = calloc(1, sizeof *hook);
    hook->proc = proc;
    hook->active = 1;
    pthread_mutex_init(&hook->lock, NULL);
    pthread_cond_init(&hook->cond, NULL);
    hook->control = XOpenDisplay(NULL);
    hook->data = XOpenDisplay(NULL);
    XRecordClientSpec clients = XRecordAllClients;
    XRecordRange *range = XRecordAllocRange();
    range->device_events.first = ButtonPress;
    range->device_events.last = ButtonPress;
    hook->context = XRecordCreateContext(hook->control, 0, &clients, 1, &range, 1);
    XFree(range);
    XSync(hook->control, False);

    pthread_t thread;
    pthread_create(&thread, NULL, record_thread, hook);
    pthread_detach(thread);
    /* Presses from here on reach the hook, as they do once the Win32 call returns. */
    pthread_mutex_lock(&hook->lock);
    while (!hook->started)
        pthread_cond_wait(&hook->cond, &hook->lock);
    pthread_mutex_unlock(&hook->lock);
    return hook;
}

int UnhookWindowsHookEx(void *hhk)
{
    Hook *hook = hhk;
    pthread_mutex_lock(&hook->lock);
    int unhooked = hook->active;
    if (unhooked) {
        hook->active = 0;
        XRecordDisableContext(hook->control, hook->context);
        XFlush(hook->control);
    }
    pthread_mutex_unlock(&hook->lock);
    return unhooked;
}

intptr_t CallNextHookEx(void *hhk, int nCode, intptr_t wParam, void *lParam)
{
    return 0;
}

void *GetModuleHandle(const char *name)
{
    return dlopen(NULL, RTLD_LAZY);
}

void *GetDC(void *hwnd)
{
    return XOpenDisplay(NULL);
}

int ReleaseDC(void *hwnd, void *hdc)
{
    XCloseDisplay(hdc);
    return 1;
}

/* Returns the root window's pixel as a COLORREF, 0x00BBGGRR. */
uint32_t GetPixel(void *hdc, int x, int y)
{
    Display *display = hdc;
    XImage *image = XGetImage(display, DefaultRootWindow(display), x, y, 1, 1, AllPlanes, ZPixmap);
    XColor color = { .pixel = XGetPixel(image, 0, 0) };
    XDestroyImage(image);
    XQueryColor(display, DefaultColormap(display, DefaultScreen(display)), &color);
    return (color.red >> 8) | (color.green >> 8) << 8 | (uint32_t)(color.blue >> 8) << 16;
}
