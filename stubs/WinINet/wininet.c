/* Stand-in for Windows' WinINet cookie store (wininet.dll), built as libwininet.so, which Mono
   loads for [DllImport("wininet.dll")]: the two calls that federated and claims sign-in make.
   The cookies are held for the life of the process, one value per host and name; an expiry date
   in the past deletes the cookie, as it does in WinINet. */
#define _GNU_SOURCE
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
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

/* The link that holds the cookie of the URL's host with that name, or the list's end. */
static struct cookie **find(const char *url, const char *name)
{
    char *host = host_of(url);
    struct cookie **link;
    for (link = &cookies; *link && (strcmp((*link)->host, host) || strcmp((*link)->name, name)); link = &(*link)->next)
        ;
    free(host);
    return link;
}

/* The named cookie's value, then its attributes after ';', of which only an expiry date counts. */
int InternetSetCookie(const char *url, const char *name, const char *data)
{
    const char *attributes = data + strcspn(data, ";");
    struct cookie **link = find(url, name), *c = *link;
    if (expired(attributes)) {
        if (c != NULL) {
            *link = c->next;
            free(c->host);
            free(c->name);
            free(c->value);
            free(c);
        }
        return 1;
    }
    if (c == NULL) {
        c = calloc(1, sizeof *c);
        c->host = host_of(url);
        c->name = strdup(name);
        c->next = cookies;
        cookies = c;
    }
    free(c->value);
    c->value = strndup(data, attributes - data);
    return 1;
}

/* The host's cookie of that name as "name=value". */
int InternetGetCookieEx(const char *url, const char *name, char *data, uint32_t *size, int flags, void *reserved)
{
    struct cookie *c = *find(url, name);
    size_t length;
    if (c == NULL) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    length = strlen(c->name) + 1 + strlen(c->value);
    if (data == NULL || *size < length + 1) {
        *size = length + 1;
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    sprintf(data, "%s=%s", c->name, c->value);
    *size = length;
    return 1;
}
