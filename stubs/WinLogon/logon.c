/* Stand-in for the Windows logon calls (advapi32 LogonUser, kernel32 CloseHandle) so the program's
   logon runs under Mono: a user name that exists on this machine logs on and its uid is the token;
   any other name fails with ERROR_LOGON_FAILURE in errno, which Mono hands to GetLastWin32Error. */
#include <errno.h>
#include <pwd.h>
#include <stddef.h>
#include <stdint.h>

#define ERROR_LOGON_FAILURE 1326

int LogonUser(const char *user, const char *domain, const char *password,
	int logonType, int logonProvider, intptr_t *token)
{
	struct passwd *pw = user != NULL ? getpwnam(user) : NULL;
	if (pw == NULL) {
		errno = ERROR_LOGON_FAILURE;
		return 0;
	}
	*token = (intptr_t)pw->pw_uid;
	return 1;
}

/* A uid holds nothing open. */
int CloseHandle(intptr_t handle)
{
	return 1;
}
