/* Stand-in for kernel32's QueryDosDevice: the target of a drive (a mount point) is the device it mounts, from /proc/mounts. */
#include <stdio.h>
#include <string.h>

typedef unsigned short wchar16;

int QueryDosDevice(const wchar16 *deviceName, wchar16 *targetPath, int max)
{
    char name[1024], device[1024], mountPoint[1024];
    int i, n = 0;
    for (i = 0; deviceName && deviceName[i] && i < (int)sizeof(name) - 1; i++)
        name[i] = (char)deviceName[i];
    name[i] = 0;
    FILE *mounts = fopen("/proc/mounts", "r");
    if (!mounts)
        return 0;
    while (fscanf(mounts, "%1023s %1023s %*[^\n]", device, mountPoint) == 2)
    {
        if (strcmp(mountPoint, name) != 0)
            continue;
        /* The result is a list of strings, each ending in a null, closed by one more null. */
        for (n = 0; device[n] && n < max - 2; n++)
            targetPath[n] = (wchar16)device[n];
        targetPath[n++] = 0;
        targetPath[n++] = 0;
        break;
    }
    fclose(mounts);
    return n;
}
