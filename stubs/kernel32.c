/* Stand-in for the Windows kernel32.dll function GetShortPathName, which RawFuncs.GetShortPath
 * calls. Linux has no short (8.3) names, so the short name of a path is the path itself. Built as
 * libkernel32.so beside wsdlIT.exe; the dllmap in App.config sends kernel32.dll here. */
#include <string.h>

int GetShortPathName(const char *path, char *shortPath, int shortPathLength)
{
    int length = (int)strlen(path);
    if (shortPath == NULL || length + 1 > shortPathLength)
        return length + 1; /* as on Windows: the buffer size needed, nothing copied */
    memcpy(shortPath, path, length + 1);
    return length;
}
