/*
 * Stand-in for the calls of the Windows-only user32.dll that the program binds through DllImport
 * for the system menu (GarveRel.Search.AdManagement.BeidouUploadDialog greys its close item), for
 * the scroll position of the object trees and for showing and hiding the main window
 * (BaiduQuickEditor: to the tray and back). Mono loads this library for those entry points only
 * (the dllmap in App.config, i.e. GarveRel.exe.config, maps user32.dll's GetSystemMenu,
 * EnableMenuItem, SetScrollPos and ShowWindow here; the other user32 calls are left as they are).
 *  - GetSystemMenu: the window's system menu (restore, move, size, minimise, maximise, close,
 *    all enabled at first), one per window handle, kept for the process; bRevert non-zero puts
 *    the window's menu back to that default and returns NULL.
 *  - EnableMenuItem: sets an item's state (MF_ENABLED, MF_GRAYED, MF_DISABLED), found by
 *    command id or, with MF_BYPOSITION, by position, and returns its previous state, or -1
 *    when the menu has no such item.
 *  - SetScrollPos: the position of a window's scroll bar (SB_HORZ, SB_VERT), which the object
 *    trees put back to the left after they are rebuilt; kept per window and bar, the previous
 *    position returned (0 at first).
 *  - ShowWindow: SW_HIDE (0) unmaps the window's top-level X11 window (the ancestor that is a
 *    child of the root window: Mono's window handle is the client window inside it), any other
 *    command maps it again; returns non-zero when the window was shown before. libX11 (which
 *    Mono's Windows Forms loads too) is opened when first needed, on the display of $DISPLAY.
 * The X11 window of Mono's Windows Forms has no system menu, so the close box stays on screen,
 * and its scroll bars are Mono's own, which the kept position does not move.
 * Build: gcc -shared -fPIC -O2 -o stubs/user32/libuser32.so stubs/user32/user32.c
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>

#define MF_BYPOSITION 0x400u
#define MF_STATE_MASK 0x3u
#define MAX_WINDOWS 256
#define ITEM_COUNT 6

static const unsigned int system_items[ITEM_COUNT] = {
    0xF120u, /* SC_RESTORE */
    0xF010u, /* SC_MOVE */
    0xF000u, /* SC_SIZE */
    0xF020u, /* SC_MINIMIZE */
    0xF030u, /* SC_MAXIMIZE */
    0xF060u  /* SC_CLOSE */
};

struct system_menu {
    void *window;
    unsigned int state[ITEM_COUNT];
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct system_menu menus[MAX_WINDOWS];
static int menu_count;

void *GetSystemMenu(void *hWnd, int bRevert)
{
    struct system_menu *menu = NULL;
    int i, fresh = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < menu_count; i++) {
        if (menus[i].window == hWnd) {
            menu = &menus[i];
            break;
        }
    }
    if (menu == NULL && menu_count < MAX_WINDOWS) {
        menu = &menus[menu_count++];
        menu->window = hWnd;
        fresh = 1;
    }
    if (menu != NULL && (fresh || bRevert)) {
        for (i = 0; i < ITEM_COUNT; i++)
            menu->state[i] = 0;
    }
    pthread_mutex_unlock(&lock);
    return bRevert ? NULL : menu;
}

int EnableMenuItem(void *hMenu, unsigned int uIDEnableItem, unsigned int uEnable)
{
    struct system_menu *menu = hMenu;
    int item = -1, previous = -1, i;
    if (menu < menus || menu >= menus + MAX_WINDOWS)
        return -1;
    if (uEnable & MF_BYPOSITION) {
        if (uIDEnableItem < ITEM_COUNT)
            item = (int)uIDEnableItem;
    } else {
        for (i = 0; i < ITEM_COUNT; i++) {
            if (system_items[i] == uIDEnableItem)
                item = i;
        }
    }
    pthread_mutex_lock(&lock);
    if (item >= 0 && menu < menus + menu_count) {
        previous = (int)menu->state[item];
        menu->state[item] = uEnable & MF_STATE_MASK;
    }
    pthread_mutex_unlock(&lock);
    return previous;
}

struct scroll_position {
    void *window;
    int bar;
    int position;
};

static struct scroll_position scrolls[MAX_WINDOWS];
static int scroll_count;

int SetScrollPos(void *hWnd, int nBar, int nPos, int bRedraw)
{
    int i, previous = 0;
    (void)bRedraw;
    pthread_mutex_lock(&lock);
    for (i = 0; i < scroll_count; i++) {
        if (scrolls[i].window == hWnd && scrolls[i].bar == nBar)
            break;
    }
    if (i == scroll_count && scroll_count < MAX_WINDOWS) {
        scrolls[i].window = hWnd;
        scrolls[i].bar = nBar;
        scrolls[i].position = 0;
        scroll_count++;
    }
    if (i < scroll_count) {
        previous = scrolls[i].position;
        scrolls[i].position = nPos;
    }
    pthread_mutex_unlock(&lock);
    return previous;
}

#define SW_HIDE 0

typedef struct _XDisplay Display;
typedef unsigned long XID;

static Display *display;
static int (*x_query_tree)(Display *, XID, XID *, XID *, XID **, unsigned int *);
static int (*x_free)(void *);
static int (*x_map_window)(Display *, XID);
static int (*x_unmap_window)(Display *, XID);
static int (*x_flush)(Display *);
static XID hidden[MAX_WINDOWS];
static int hidden_count;

static int open_display(void)
{
    void *x11;
    Display *(*x_open_display)(const char *);
    if (display != NULL)
        return 1;
    x11 = dlopen("libX11.so.6", RTLD_NOW);
    if (x11 == NULL)
        return 0;
    x_open_display = (Display *(*)(const char *))dlsym(x11, "XOpenDisplay");
    x_query_tree = (int (*)(Display *, XID, XID *, XID *, XID **, unsigned int *))dlsym(x11, "XQueryTree");
    x_free = (int (*)(void *))dlsym(x11, "XFree");
    x_map_window = (int (*)(Display *, XID))dlsym(x11, "XMapWindow");
    x_unmap_window = (int (*)(Display *, XID))dlsym(x11, "XUnmapWindow");
    x_flush = (int (*)(Display *))dlsym(x11, "XFlush");
    if (x_open_display == NULL || x_query_tree == NULL || x_free == NULL || x_map_window == NULL
        || x_unmap_window == NULL || x_flush == NULL)
        return 0;
    display = x_open_display(NULL);
    return display != NULL;
}

void *ShowWindow(void *hWnd, intptr_t nCmdShow)
{
    XID window = (XID)(uintptr_t)hWnd, root, parent, *children;
    unsigned int count;
    int i, was_shown = 1;
    pthread_mutex_lock(&lock);
    if (open_display()) {
        while (x_query_tree(display, window, &root, &parent, &children, &count)) {
            if (children != NULL)
                x_free(children);
            if (parent == root || parent == 0)
                break;
            window = parent;
        }
        for (i = 0; i < hidden_count && hidden[i] != window; i++)
            ;
        was_shown = i == hidden_count;
        if (nCmdShow == SW_HIDE) {
            x_unmap_window(display, window);
            if (was_shown && hidden_count < MAX_WINDOWS)
                hidden[hidden_count++] = window;
        } else {
            x_map_window(display, window);
            if (!was_shown)
                hidden[i] = hidden[--hidden_count];
        }
        x_flush(display);
    }
    pthread_mutex_unlock(&lock);
    return (void *)(intptr_t)was_shown;
}
