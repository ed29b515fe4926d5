/* Stand-in for formTest's native half: the C and C++ runtime entries, the container hooks,
 * OpenCV's memory and reference counting, and Windows' EncodePointer/DecodePointer that
 * Module1 calls. Built into libnative.so; memmove comes from the C library through this
 * library's own link.
 *
 * Module1 keeps pointers in 32-bit ints and turns them back with sign extension, so every
 * block handed out here lies in an arena mapped below 2 GiB. Blocks come in power-of-two size
 * classes; a freed block goes back on its class's free list and is handed out again. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/random.h>
#include <time.h>
#include <unistd.h>

#define ARENA_SIZE (256u << 20)
#define HEADER 16u
#define CLASSES 28

static pthread_mutex_t arena_lock = PTHREAD_MUTEX_INITIALIZER;
static char *arena, *arena_top, *arena_end;
static void *free_lists[CLASSES];
static uintptr_t secret;

__attribute__((constructor)) static void native_init(void)
{
    for (uintptr_t low = 0x10000000u; low + ARENA_SIZE <= 0x80000000u; low += ARENA_SIZE) {
        arena = mmap((void *)low, ARENA_SIZE, PROT_READ | PROT_WRITE,
                     MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
        if (arena == (void *)low)
            break;
        if (arena != MAP_FAILED)
            munmap(arena, ARENA_SIZE);
        arena = MAP_FAILED;
    }
    if (arena == MAP_FAILED) {
        fprintf(stderr, "libnative: no memory below 2 GiB for the 32-bit pointer slots\n");
        abort();
    }
    arena_top = arena;
    arena_end = arena + ARENA_SIZE;
    if (getrandom(&secret, sizeof secret, 0) != sizeof secret)
        secret = (uintptr_t)time(NULL) * 2654435761u ^ (uintptr_t)getpid();
}

static void *arena_alloc(uint32_t size)
{
    unsigned cls = 0;
    while (cls < CLASSES && (16u << cls) < size)
        cls++;
    if (cls == CLASSES)
        return NULL;
    char *block = NULL;
    pthread_mutex_lock(&arena_lock);
    if (free_lists[cls]) {
        block = free_lists[cls];
        free_lists[cls] = *(void **)block;
    } else if ((size_t)(arena_end - arena_top) >= HEADER + (16u << cls)) {
        block = arena_top + HEADER;
        arena_top += HEADER + (16u << cls);
        *(uint32_t *)(block - HEADER) = cls;
    }
    pthread_mutex_unlock(&arena_lock);
    return block;
}

static void arena_free(void *block)
{
    if (!block)
        return;
    unsigned cls = *(uint32_t *)((char *)block - HEADER);
    pthread_mutex_lock(&arena_lock);
    *(void **)block = free_lists[cls];
    free_lists[cls] = block;
    pthread_mutex_unlock(&arena_lock);
}

void *new(uint32_t size) { return arena_alloc(size ? size : 1); }
void delete(void *block) { arena_free(block); }
void *bbs(uint32_t size) { return arena_alloc(size ? size : 1); }
void bbu(void *block) { arena_free(block); }
/* Matrix data and reference counters. */
void bbm(void *block) { arena_free(block); }

/* Atomic add; returns the value before the add. */
int bbo(int *counter, int delta) { return __atomic_fetch_add(counter, delta, __ATOMIC_SEQ_CST); }

/* Deletes the object that a Ptr (object at 0, counter at +4) holds. */
void bag(uint32_t *ptr) { arena_free((void *)(intptr_t)(int32_t)ptr[0]); }

/* Bad allocation: the caller returns null after this. */
void bah(void) { fprintf(stderr, "bad allocation\n"); }

/* Checked-iterator hooks: a release build has none. */
void bab(void *container) { (void)container; }
void bad(void *container) { (void)container; }
void bae(void *container) { (void)container; }

/* exception: what at +4, and at +8 whether the exception owns it. */
void bbx(uint32_t *exception)
{
    if (*(uint8_t *)&exception[2])
        arena_free((void *)(intptr_t)(int32_t)exception[1]);
    exception[1] = 0;
    exception[2] = 0;
}

/* exception_ptr: the exception at 0, its reference count at +4. The source's count is raised
 * before the target lets go of its own, which frees the exception and count at the last. */
void __ExceptionPtrCopy(uint32_t *target, const uint32_t *source)
{
    uint32_t object = source[0], count = source[1];
    if (count)
        bbo((int *)(intptr_t)(int32_t)count, 1);
    if (target[1] && bbo((int *)(intptr_t)(int32_t)target[1], -1) == 1) {
        arena_free((void *)(intptr_t)(int32_t)target[0]);
        arena_free((void *)(intptr_t)(int32_t)target[1]);
    }
    target[0] = object;
    target[1] = count;
}

/* Flushes the C library's output at tear-down. */
void _cexit(void) { fflush(NULL); }

/* KERNEL32's pair, reached through the dllmap in App.config: reversible with a secret that is
 * drawn once per process. */
void *EncodePointer(void *pointer) { return (void *)((uintptr_t)pointer ^ secret); }
void *DecodePointer(void *pointer) { return (void *)((uintptr_t)pointer ^ secret); }
