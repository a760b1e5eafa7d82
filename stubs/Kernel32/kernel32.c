/* Stand-in for the Windows Kernel32 file-mapping calls that FilterShareMemLib makes, on POSIX shared
 * memory: a named mapping is shm_open("/" + name), a view is an mmap(MAP_SHARED) of it. As in Win32,
 * failures return a null handle or view, and closing the handle that CreateFileMapping returned
 * removes the name. */
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct mapping { int fd; int created; char name[256]; } mapping;
typedef struct view { void *addr; size_t size; struct view *next; } view;
static view *views;

static mapping *open_mapping(const char *name, int flags)
{
    mapping *m;
    if (name == NULL || strlen(name) > 254) return NULL;
    m = calloc(1, sizeof *m);
    m->name[0] = '/';
    strcpy(m->name + 1, name);
    m->fd = shm_open(m->name, flags, 0600);
    if (m->fd < 0) { free(m); return NULL; }
    return m;
}

void *CreateFileMapping(int32_t file, void *attributes, uint32_t protect, uint32_t size_high,
                        uint32_t size_low, const char *name)
{
    mapping *m;
    struct stat st;
    off_t size = ((off_t)size_high << 32) | size_low;
    m = open_mapping(name, O_RDWR | O_CREAT);
    if (m == NULL) return NULL;
    if (fstat(m->fd, &st) == 0 && st.st_size < size && ftruncate(m->fd, size) != 0) {
        close(m->fd);
        free(m);
        return NULL;
    }
    m->created = 1;
    return m;
}

void *OpenFileMapping(int access, int inherit, const char *name)
{
    return open_mapping(name, O_RDWR);
}

void *MapViewOfFile(void *handle, uint32_t access, uint32_t offset_high, uint32_t offset_low,
                    uint32_t bytes)
{
    mapping *m = handle;
    struct stat st;
    view *v;
    void *addr;
    off_t offset = ((off_t)offset_high << 32) | offset_low;
    if (m == NULL || fstat(m->fd, &st) != 0) return NULL;
    if (bytes == 0) bytes = st.st_size - offset;
    if (offset + bytes > st.st_size) return NULL;
    addr = mmap(NULL, bytes, PROT_READ | PROT_WRITE, MAP_SHARED, m->fd, offset);
    if (addr == MAP_FAILED) return NULL;
    v = malloc(sizeof *v);
    v->addr = addr;
    v->size = bytes;
    v->next = views;
    views = v;
    return addr;
}

int UnmapViewOfFile(void *addr)
{
    view **p, *v;
    for (p = &views; *p != NULL; p = &(*p)->next) {
        if ((*p)->addr == addr) {
            v = *p;
            *p = v->next;
            munmap(v->addr, v->size);
            free(v);
            return 1;
        }
    }
    return 0;
}

int CloseHandle(void *handle)
{
    mapping *m = handle;
    if (m == NULL) return 0;
    close(m->fd);
    if (m->created) shm_unlink(m->name);
    free(m);
    return 1;
}
