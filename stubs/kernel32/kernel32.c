/* Stand-in for the kernel32 calls that WinApi declares (raw disk access on Windows).
 * Built into libkernel32.so by build.sh and found by Mono through LD_LIBRARY_PATH.
 * \\.\PHYSICALDRIVEn opens the n-th disk image (*.img, name order) of the folder named by
 * DIAG_DISK_IMAGES, the same order the WMI stand-in reports. Handles are file descriptors. */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define GENERIC_WRITE 0x40000000u
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_WRITE_FAULT 29
#define ERROR_READ_FAULT 30
#define ERROR_INVALID_PARAMETER 87

static __thread uint32_t last_error;

static int fail(uint32_t code)
{
    last_error = code;
    errno = (int)code; /* Mono takes errno as the Win32 error of SetLastError calls */
    return 0;
}

/* Byte order of the names, as the WMI stand-in sorts them (alphasort would follow the locale). */
static int by_name(const struct dirent **a, const struct dirent **b)
{
    return strcmp((*a)->d_name, (*b)->d_name);
}

static int is_image(const struct dirent *entry)
{
    size_t length = strlen(entry->d_name);
    return length > 4 && strcmp(entry->d_name + length - 4, ".img") == 0;
}

intptr_t CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security,
                     uint32_t disposition, uint32_t flags, void *template_file)
{
    char path[4096];
    char ascii[256];
    const char *prefix = "\\\\.\\PHYSICALDRIVE";
    const char *folder = getenv("DIAG_DISK_IMAGES");
    struct dirent **images;
    size_t i;
    int count, drive, fd;

    for (i = 0; i + 1 < sizeof ascii && name[i] != 0; i++)
        ascii[i] = name[i] < 128 ? (char)name[i] : '?';
    ascii[i] = 0;
    if (strncmp(ascii, prefix, strlen(prefix)) != 0 || folder == NULL) {
        fail(ERROR_FILE_NOT_FOUND);
        return -1;
    }
    drive = atoi(ascii + strlen(prefix));
    count = scandir(folder, &images, is_image, by_name);
    if (count < 0 || drive >= count) {
        fail(ERROR_FILE_NOT_FOUND);
        return -1;
    }
    snprintf(path, sizeof path, "%s/%s", folder, images[drive]->d_name);
    while (count--)
        free(images[count]);
    free(images);
    fd = open(path, (access & GENERIC_WRITE) ? O_RDWR : O_RDONLY);
    if (fd < 0) {
        fail(errno == EACCES ? ERROR_ACCESS_DENIED : ERROR_FILE_NOT_FOUND);
        return -1;
    }
    return fd;
}

int ReadFile(intptr_t file, void *buffer, uint32_t count, uint32_t *read_count, void *overlapped)
{
    ssize_t done = 0, n = 1;
    while ((uint32_t)done < count && n > 0) {
        n = read((int)file, (char *)buffer + done, count - done);
        if (n < 0)
            return fail(errno == EBADF ? ERROR_INVALID_HANDLE : ERROR_READ_FAULT);
        done += n;
    }
    *read_count = (uint32_t)done;
    return 1;
}

int WriteFile(intptr_t file, const void *buffer, uint32_t count, uint32_t *written, void *overlapped)
{
    ssize_t done = 0, n;
    while ((uint32_t)done < count) {
        n = write((int)file, (const char *)buffer + done, count - done);
        if (n <= 0)
            return fail(errno == EBADF ? ERROR_INVALID_HANDLE : ERROR_WRITE_FAULT);
        done += n;
    }
    *written = (uint32_t)done;
    return 1;
}

int SetFilePointerEx(intptr_t file, int64_t distance, int64_t *new_position, uint32_t method)
{
    off_t position = lseek((int)file, (off_t)distance, method == 0 ? SEEK_SET : method == 1 ? SEEK_CUR : SEEK_END);
    if (position < 0)
        return fail(errno == EBADF ? ERROR_INVALID_HANDLE : ERROR_INVALID_PARAMETER);
    if (new_position)
        *new_position = position;
    return 1;
}

int CloseHandle(intptr_t file)
{
    return close((int)file) == 0 ? 1 : fail(ERROR_INVALID_HANDLE);
}

uint32_t GetLastError(void)
{
    return last_error;
}
