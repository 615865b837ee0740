/* Stand-in for the Windows shell (shell32.dll) and user32's DestroyIcon off Windows: a type name
   from the file's extension and a blank icon, made as a libgdiplus image as Mono's icons are. */
#include <ctype.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define SHGFI_SMALLICON 0x1
#define SHGFI_USEFILEATTRIBUTES 0x10
#define SHGFI_ICON 0x100
#define SHGFI_TYPENAME 0x400
#define PIXEL_FORMAT_32BPP_ARGB 0x26200A

typedef struct {
    void *hIcon;
    int iIcon;
    int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

typedef struct {
    unsigned int GdiplusVersion;
    void *DebugEventCallback;
    int SuppressBackgroundThread;
    int SuppressExternalCodecs;
} GdiplusStartupInput;

int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
int GdipDisposeImage(void *image);

static void *blank_icon(int size)
{
    static uintptr_t token;
    void *bitmap = NULL;
    if (!token) {
        GdiplusStartupInput input = { 1, NULL, 0, 0 };
        GdiplusStartup(&token, &input, NULL);
    }
    GdipCreateBitmapFromScan0(size, size, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap);
    return bitmap;
}

int SHGetFileInfo(const char *path, int attributes, SHFILEINFO *info, int size, int flags)
{
    if (path == NULL || *path == '\0')
        return 0;
    if (!(flags & SHGFI_USEFILEATTRIBUTES) && access(path, F_OK) != 0)
        return 0;
    if (flags & SHGFI_TYPENAME) {
        const char *name = strrchr(path, '/');
        const char *dot = strrchr(name ? name : path, '.');
        size_t n = 0;
        if (dot != NULL) {
            for (dot++; *dot && n < sizeof info->szTypeName - 6; dot++)
                info->szTypeName[n++] = (char)toupper((unsigned char)*dot);
            info->szTypeName[n++] = ' ';
        }
        strcpy(info->szTypeName + n, "File");
    }
    if (flags & SHGFI_ICON)
        info->hIcon = blank_icon((flags & SHGFI_SMALLICON) ? 16 : 32);
    return 1;
}

int DestroyIcon(void *handle)
{
    return GdipDisposeImage(handle) == 0;
}
