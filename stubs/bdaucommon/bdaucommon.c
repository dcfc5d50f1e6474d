/*
 * Stand-in for bdaucommon.dll, the Windows-only native auto-update library that
 * GarveRel.Shared.NordalinUtils binds through DllImport. Mono loads this library in its place
 * (the dllmap in App.config, i.e. GarveRel.dll.config / GarveRel.exe.config, maps the DLL name
 * and its C++ entry points to the names below).
 * Only the entry points the program calls are here:
 *  - GetAutoUpdateMessageID: registers the window-message name of a notification type, the way
 *    RegisterWindowMessage does, and returns its id (0xC000 upwards, one id per name, stable for
 *    the process).
 *  - SetAutoUpdatePolicy: keeps the client's update policy.
 *  - StartAutoUpdate: starts the updater program named by the BDAU_UPDATER environment variable;
 *    without one, there is no updater on this machine and it fails with
 *    HRESULT_FROM_WIN32(ERROR_FILE_NOT_FOUND).
 * Build: gcc -shared -fPIC -O2 -o stubs/bdaucommon/libbdaucommon.so stubs/bdaucommon/bdaucommon.c
 */
#include <pthread.h>
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define WM_REGISTERED_FIRST 0xC000u
#define MAX_NAMES 64
#define E_FILE_NOT_FOUND 0x80070002u
#define E_FAIL 0x80004005u

extern char **environ;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char names[MAX_NAMES][64];
static unsigned int name_count;
static int client_policy;

static unsigned int register_message(const char *name)
{
    unsigned int i, id = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < name_count; i++) {
        if (strcmp(names[i], name) == 0) {
            id = WM_REGISTERED_FIRST + i;
            break;
        }
    }
    if (id == 0 && name_count < MAX_NAMES) {
        snprintf(names[name_count], sizeof names[name_count], "%s", name);
        id = WM_REGISTERED_FIRST + name_count;
        name_count++;
    }
    pthread_mutex_unlock(&lock);
    return id;
}

/* AU::GetAutoUpdateMessageID(AU::AuNotifyType) */
unsigned int GetAutoUpdateMessageID(int type)
{
    char name[64];
    switch (type) {
    case 0: return register_message("AU_NOTIFY_UPDATE_AVAILABLE");
    case 1: return register_message("AU_NOTIFY_UPDATE_COMPLETE");
    case 2: return register_message("AU_NOTIFY_PRODUCT_QUIT");
    default:
        snprintf(name, sizeof name, "AU_NOTIFY_%d", type);
        return register_message(name);
    }
}

/* AU::SetAutoUpdatePolicy(AU::AuClientPolicy) */
void SetAutoUpdatePolicy(int policy)
{
    pthread_mutex_lock(&lock);
    client_policy = policy;
    pthread_mutex_unlock(&lock);
}

/* AU::StartAutoUpdate(int bManual, const wchar_t *pszLanguage). The DllImport uses
   CharSet.Auto, which Mono marshals as UTF-8, so the language tag (e.g. "zh-CN") arrives as a
   char string here. */
unsigned int StartAutoUpdate(int manual, const char *language)
{
    const char *updater = getenv("BDAU_UPDATER");
    char *argv[4];
    pid_t pid;

    if (updater == NULL || *updater == 0 || access(updater, X_OK) != 0)
        return E_FILE_NOT_FOUND;
    argv[0] = (char *)updater;
    argv[1] = manual ? "--manual" : "--background";
    argv[2] = (char *)(language != NULL ? language : "");
    argv[3] = NULL;
    return posix_spawn(&pid, updater, NULL, NULL, argv, environ) == 0 ? 0 : E_FAIL;
}
