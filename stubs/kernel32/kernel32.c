/*
 * Stand-in for the one kernel32.dll function adeeap (040) calls, GetShortPathName, so that the
 * program's [DllImport("kernel32.dll")] runs under Mono on Linux. Linux has no 8.3 short names:
 * the short form of an existing path is the path itself. As on Windows, the call returns the
 * length copied (or the buffer size needed when the buffer is too small) and 0 when the path
 * does not exist.
 */
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))

EXPORT int GetShortPathName(const char *path, char *shortPath, int shortPathLength)
{
    struct stat st;
    int length;
    if (path == NULL || stat(path, &st) != 0)
        return 0;
    length = (int)strlen(path);
    if (shortPath == NULL || length >= shortPathLength)
        return length + 1;
    memcpy(shortPath, path, (size_t)length + 1);
    return length;
}

EXPORT int GetShortPathNameA(const char *path, char *shortPath, int shortPathLength)
{
    return GetShortPathName(path, shortPath, shortPathLength);
}
