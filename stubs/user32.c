/* Stand-in for Windows' user32.dll under Mono: only the two calls MainForm.MenuStrip_MouseDown makes.
   There is no Windows window manager to drag the window with, so both succeed and do nothing. */
#include <stdint.h>

int ReleaseCapture(void) { return 1; }

intptr_t SendMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam) { return 0; }
