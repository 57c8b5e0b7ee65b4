/*
 * STAND-IN for the session functions of Windows' kernel32.dll, wtsapi32.dll and advapi32.dll that
 * the service calls to find the user of the active console session, for running it under Mono on
 * Linux. The build makes libkernel32.so, libwtsapi32.so and libadvapi32.so from this file. The
 * console session is session 1; its user is the one named by WINSTUB_SESSION_USER, or else the
 * user running the service. A token is that user's id, and the user's SID is S-1-5-21-<uid>.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <unistd.h>
#include <pwd.h>

#define TOKEN_BASE 0x10000
#define TOKEN_USER_CLASS 1

typedef struct { uint8_t revision, count, authority[6]; uint32_t sub[2]; } SID;
typedef struct { SID *sid; uint32_t attributes; SID data; } TOKEN_USER;

uint32_t WTSGetActiveConsoleSessionId(void)
{
    return 1;
}

int WTSQueryUserToken(uint32_t session, intptr_t *token)
{
    const char *name = getenv("WINSTUB_SESSION_USER");
    struct passwd *user = name ? getpwnam(name) : getpwuid(getuid());
    if (session != 1 || !user) return 0;
    *token = TOKEN_BASE + (intptr_t)user->pw_uid;
    return 1;
}

int DuplicateTokenEx(intptr_t token, uint32_t access, void *attributes, int level, int type, intptr_t *duplicate)
{
    (void)access; (void)attributes; (void)level; (void)type;
    if (token < TOKEN_BASE) return 0;
    *duplicate = token;
    return 1;
}

int CloseHandle(intptr_t handle)
{
    return handle != 0;
}

void *LocalFree(void *memory)
{
    free(memory);
    return NULL;
}

/* Only TOKEN_USER is known: the SID of the token's user, stored after the structure. */
int GetTokenInformation(intptr_t token, int cls, void *buffer, uint32_t length, uint32_t *needed)
{
    if (token < TOKEN_BASE || cls != TOKEN_USER_CLASS) return 0;
    *needed = sizeof(TOKEN_USER);
    if (!buffer || length < sizeof(TOKEN_USER)) return 0;
    TOKEN_USER *info = buffer;
    memset(info, 0, sizeof *info);
    info->data.revision = 1;
    info->data.count = 2;
    info->data.authority[5] = 5;
    info->data.sub[0] = 21;
    info->data.sub[1] = (uint32_t)(token - TOKEN_BASE);
    info->sid = &info->data;
    return 1;
}

int ConvertSidToStringSid(const SID *sid, char **text)
{
    char buffer[128];
    int n;
    if (!sid || sid->revision != 1) return 0;
    n = snprintf(buffer, sizeof buffer, "S-1-%u", sid->authority[5]);
    for (int i = 0; i < sid->count && i < 2; i++) n += snprintf(buffer + n, sizeof buffer - n, "-%u", sid->sub[i]);
    *text = strdup(buffer);
    return 1;
}

int ConvertSidToStringSidA(const SID *sid, char **text)
{
    return ConvertSidToStringSid(sid, text);
}
