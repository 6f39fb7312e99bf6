/*
 * Stand-in for the hidden-registry native DLL (RegHide.dll) that LicenceKeyManage calls through
 * DllImport: RegHideOpen, RegHideCreate, RegHideQuery, RegHideSet, RegHideDeleteValue, RegHideDelete.
 * It holds keys and values in the memory of the process, like a registry that nothing was ever
 * written to before the process started. It holds no licence data and grants nothing.
 * Strings are UTF-16 (CharSet.Unicode).
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>

typedef uint16_t wchar16;

typedef struct Value { wchar16 *name; wchar16 *data; struct Value *next; } Value;
typedef struct Key { wchar16 *pass; Value *values; struct Key *next; } Key;

static Key *keys;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static size_t wlen(const wchar16 *s) { size_t n = 0; while (s[n]) n++; return n; }

static wchar16 *wdup(const wchar16 *s)
{
    size_t n = wlen(s);
    wchar16 *d = malloc((n + 1) * sizeof(wchar16));
    memcpy(d, s, (n + 1) * sizeof(wchar16));
    return d;
}

static int weq(const wchar16 *a, const wchar16 *b)
{
    size_t n = wlen(a);
    return n == wlen(b) && memcmp(a, b, n * sizeof(wchar16)) == 0;
}

static Key *find(const wchar16 *pass)
{
    for (Key *k = keys; k; k = k->next)
        if (weq(k->pass, pass)) return k;
    return NULL;
}

static int valid(Key *handle)
{
    for (Key *k = keys; k; k = k->next)
        if (k == handle) return 1;
    return 0;
}

/* Opens an existing key; NULL when it does not exist. */
void *RegHideOpen(const wchar16 *pass)
{
    pthread_mutex_lock(&lock);
    Key *k = find(pass);
    pthread_mutex_unlock(&lock);
    return k;
}

/* Opens a key, creating it when it does not exist. */
void *RegHideCreate(const wchar16 *pass)
{
    pthread_mutex_lock(&lock);
    Key *k = find(pass);
    if (!k) {
        k = calloc(1, sizeof(Key));
        k->pass = wdup(pass);
        k->next = keys;
        keys = k;
    }
    pthread_mutex_unlock(&lock);
    return k;
}

/* Copies the value into a buffer of 128 characters; an empty string when there is none. */
int RegHideQuery(Key *handle, const wchar16 *name, wchar16 *out)
{
    int result = -1;
    out[0] = 0;
    pthread_mutex_lock(&lock);
    if (valid(handle)) {
        for (Value *v = handle->values; v; v = v->next) {
            if (weq(v->name, name)) {
                size_t n = wlen(v->data);
                if (n > 127) n = 127;
                memcpy(out, v->data, n * sizeof(wchar16));
                out[n] = 0;
                result = 0;
                break;
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int RegHideSet(Key *handle, const wchar16 *name, const wchar16 *data)
{
    int result = -1;
    pthread_mutex_lock(&lock);
    if (valid(handle)) {
        Value *v = handle->values;
        while (v && !weq(v->name, name)) v = v->next;
        if (!v) {
            v = calloc(1, sizeof(Value));
            v->name = wdup(name);
            v->next = handle->values;
            handle->values = v;
        } else {
            free(v->data);
        }
        v->data = wdup(data);
        result = 0;
    }
    pthread_mutex_unlock(&lock);
    return result;
}

int RegHideDeleteValue(Key *handle, const wchar16 *name)
{
    int result = -1;
    pthread_mutex_lock(&lock);
    if (valid(handle)) {
        for (Value **p = &handle->values; *p; p = &(*p)->next) {
            if (weq((*p)->name, name)) {
                Value *v = *p;
                *p = v->next;
                free(v->name); free(v->data); free(v);
                result = 0;
                break;
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}

/* Deletes the key with its values; the handle is no longer valid. */
int RegHideDelete(Key *handle)
{
    int result = -1;
    pthread_mutex_lock(&lock);
    for (Key **p = &keys; *p; p = &(*p)->next) {
        if (*p == handle) {
            *p = handle->next;
            while (handle->values) {
                Value *v = handle->values;
                handle->values = v->next;
                free(v->name); free(v->data); free(v);
            }
            free(handle->pass); free(handle);
            result = 0;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    return result;
}
