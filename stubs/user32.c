/* Stand-in for the two functions of Windows' user32.dll that Wallpaper.cs calls, built into
   libuser32.so beside the program, where Mono looks for user32.dll. No desktop is changed: each
   function prints what the desktop was asked to do and reports success. */
#include <stdio.h>

int SystemParametersInfo(int uAction, int uParam, const char *lpvParam, int fuWinIni)
{
    printf("user32 SystemParametersInfo: action %d, param %d, wallpaper %s, flags %d\n",
           uAction, uParam, lpvParam ? lpvParam : "(none)", fuWinIni);
    fflush(stdout);
    return 1;
}

int SetSysColors(int cElements, const int *lpaElements, const int *lpaRgbValues)
{
    for (int i = 0; i < cElements; i++)
        /* The value is 0x00BBGGRR. */
        printf("user32 SetSysColors: colour index %d, value %d %d %d\n", lpaElements[i],
               lpaRgbValues[i] & 0xff, (lpaRgbValues[i] >> 8) & 0xff, (lpaRgbValues[i] >> 16) & 0xff);
    fflush(stdout);
    return 1;
}
