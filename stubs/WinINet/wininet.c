/* Stand-in for Windows' WinINet cookie store (wininet.dll), built as libwininet.so, which Mono
   loads for [DllImport("wininet.dll")]: the two calls that federated and claims sign-in make.
   The cookies are held for the life of the process, one value per host and name; an expiry date
   in the past deletes the cookie, as it does in WinINet. */
#define _GNU_SOURCE
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259

struct cookie { char *host, *name, *value; struct cookie *next; };
static struct cookie *cookies;

/* The host of "scheme://host[:port]/path". */
static char *host_of(const char *url)
{
    const char *start = strstr(url, "://"), *end;
    start = start ? start + 3 : url;
    for (end = start; *end && *end != '/' && *end != ':'; end++)
        ;
    return strndup(start, end - start);
}

/* Whether the attributes after the value hold "expires=<date>" with a date that has passed. */
static int expired(const char *attributes)
{
    const char *expires = strcasestr(attributes, "expires=");
    struct tm date = { 0 };
    return expires && strptime(expires + 8, "%a, %d-%b-%Y %H:%M:%S", &date) && timegm(&date) < time(NULL);
}

/* With a name, data is the value; without one, data is "name=value". Other attributes are dropped. */
int InternetSetCookie(const char *url, const char *name, const char *data)
{
    const char *attributes = data + strcspn(data, ";");
    char *host = host_of(url), *pair = strndup(data, attributes - data), *value = pair, *equals;
    struct cookie *c, **link;
    if (name == NULL) {
        if ((equals = strchr(pair, '=')) == NULL) {
            free(host);
            free(pair);
            errno = 87; /* ERROR_INVALID_PARAMETER */
            return 0;
        }
        *equals = '\0';
        name = pair;
        value = equals + 1;
    }
    for (link = &cookies; *link && (strcmp((*link)->host, host) || strcmp((*link)->name, name)); link = &(*link)->next)
        ;
    c = *link;
    if (expired(attributes)) {
        if (c != NULL) {
            *link = c->next;
            free(c->host);
            free(c->name);
            free(c->value);
            free(c);
        }
    } else {
        if (c == NULL) {
            c = calloc(1, sizeof *c);
            c->host = strdup(host);
            c->name = strdup(name);
            c->next = cookies;
            cookies = c;
        }
        free(c->value);
        c->value = strdup(value);
    }
    free(host);
    free(pair);
    return 1;
}

/* The host's cookies (only the named one, given a name) as "name=value; name=value". */
int InternetGetCookieEx(const char *url, const char *name, char *data, uint32_t *size, int flags, void *reserved)
{
    char *host = host_of(url);
    size_t length = 0;
    struct cookie *c;
    for (c = cookies; c; c = c->next)
        if (!strcmp(c->host, host) && (name == NULL || !strcmp(c->name, name)))
            length += (length ? 2 : 0) + strlen(c->name) + 1 + strlen(c->value);
    if (length == 0) {
        free(host);
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    if (data == NULL || *size < length + 1) {
        free(host);
        *size = length + 1;
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    *data = '\0';
    for (c = cookies; c; c = c->next)
        if (!strcmp(c->host, host) && (name == NULL || !strcmp(c->name, name))) {
            if (*data)
                strcat(data, "; ");
            strcat(strcat(strcat(data, c->name), "="), c->value);
        }
    *size = length;
    free(host);
    return 1;
}
