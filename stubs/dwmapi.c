/*
 * Stand-in for the Windows dwmapi.dll call that ThemeEditor makes through the PowerCam WinApi
 * class (DwmSetWindowAttribute, to switch window transitions off around a screen capture).
 * Built into libdwmapi.so and mapped by <dllmap> in the calling assembly's .config.
 * X11 has no desktop window manager transitions to switch: the call does nothing and reports
 * success (S_OK).
 */
#include <stdint.h>

int32_t DwmSetWindowAttribute(void *hwnd, int32_t dwAttribute, const void *pvAttribute, int32_t cbAttribute)
{
    return 0;
}
