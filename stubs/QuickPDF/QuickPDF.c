/* Stand-in for the native Quick PDF Library (QuickPDF64DLL0813.dll, ICE Data Company): a library that stays locked, since it refuses every unlock key. */
#include <stddef.h>
#include <stdint.h>

#define MAX_INSTANCES 256

/* 1 = instance created; the instance id is the slot index + 1 */
static int created[MAX_INSTANCES];

static int valid(int id)
{
    return id > 0 && id <= MAX_INSTANCES && created[id - 1];
}

int QuickPDFCreateLibrary(void)
{
    for (int i = 0; i < MAX_INSTANCES; i++)
        if (!created[i]) {
            created[i] = 1;
            return i + 1;
        }
    return 0;
}

int QuickPDFReleaseLibrary(int id)
{
    if (!valid(id))
        return 0;
    created[id - 1] = 0;
    return 1;
}

/* No key is valid: the licence stays in force. */
int QuickPDFUnlockKey(int id, const uint16_t *key)
{
    (void)id;
    (void)key;
    return 0;
}

/* A locked instance loads, counts and renders nothing (0 = failure). */
int QuickPDFLoadFromFile(int id, const uint16_t *file, const uint16_t *password)
{
    (void)id; (void)file; (void)password;
    return 0;
}

int QuickPDFRenderPageToFile(int id, int dpi, int page, int options, const uint16_t *file)
{
    (void)id; (void)dpi; (void)page; (void)options; (void)file;
    return 0;
}

int QuickPDFPageCount(int id)
{
    (void)id;
    return 0;
}

int QuickPDFStringResultLength(int id)
{
    (void)id;
    return 0;
}

const uint16_t *QuickPDFGetPageLabel(int id, int page)
{
    (void)id; (void)page;
    return NULL;
}
