/*
 * Stand-in for the calls of the Windows-only user32.dll that
 * GarveRel.Search.AdManagement.BeidouUploadDialog binds through DllImport to grey its close
 * item, and of the object trees that set their scroll position. Mono loads this library for those entry points only (the dllmap in App.config,
 * i.e. GarveRel.exe.config, maps user32.dll's GetSystemMenu, EnableMenuItem and SetScrollPos here; the
 * other user32 calls are left as they are).
 *  - GetSystemMenu: the window's system menu (restore, move, size, minimise, maximise, close,
 *    all enabled at first), one per window handle, kept for the process; bRevert non-zero puts
 *    the window's menu back to that default and returns NULL.
 *  - EnableMenuItem: sets an item's state (MF_ENABLED, MF_GRAYED, MF_DISABLED), found by
 *    command id or, with MF_BYPOSITION, by position, and returns its previous state, or -1
 *    when the menu has no such item.
 *  - SetScrollPos: the position of a window's scroll bar (SB_HORZ, SB_VERT), which the object
 *    trees put back to the left after they are rebuilt; kept per window and bar, the previous
 *    position returned (0 at first).
 * The X11 window of Mono's Windows Forms has no system menu, so the close box stays on screen,
 * and its scroll bars are Mono's own, which the kept position does not move.
 * Build: gcc -shared -fPIC -O2 -o stubs/user32/libuser32.so stubs/user32/user32.c
 */
#include <pthread.h>
#include <stddef.h>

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
