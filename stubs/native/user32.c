/*
 * Stand-in for the window manager calls of Windows' user32.dll that the program makes, built as
 * libuser32.so: FlashWindow and FlashWindowEx return as Windows does for a window that was not
 * active before (0) and record the call: the window, the flags and the count.
 */
#include <stdint.h>
#include "record.h"

typedef struct {
    uint32_t cbSize;
    void *hwnd;
    uint32_t dwFlags;
    uint32_t uCount;
    uint32_t dwTimeout;
} FLASHWINFO;

int FlashWindow(void *hwnd, int invert)
{
    record("FlashWindow window=%p invert=%d", hwnd, invert);
    return 0;
}

int FlashWindowEx(FLASHWINFO *info)
{
    record("FlashWindowEx window=%p flags=0x%x count=%u timeout=%u", info->hwnd, info->dwFlags, info->uCount, info->dwTimeout);
    return 0;
}
