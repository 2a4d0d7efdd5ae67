/*
 * Stand-in for Windows' sign-in service: the LogonUserW export of advapi32.dll, built as
 * libadvapi32.so so that Mono's DllImport("advapi32.dll") finds it beside the assembly.
 * It checks no password: an empty account name is refused with ERROR_LOGON_FAILURE, put in
 * errno (Mono's SetLastError reads it); any other account gets a new non-zero token.
 */
#include <errno.h>
#include <stdint.h>

#define ERROR_LOGON_FAILURE 1326

static intptr_t last_token;

int LogonUserW(const uint16_t *user, const uint16_t *domain, const uint16_t *password,
               int logon_type, int logon_provider, void **token)
{
    if (user == 0 || user[0] == 0) {
        errno = ERROR_LOGON_FAILURE;
        return 0;
    }
    *token = (void *) ++last_token;
    return 1;
}
