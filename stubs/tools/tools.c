/*
 * Stands in for the registration library tools.dll, which is not here: the three functions that
 * LORREVEX.Framework.Tools.ToolsWrapper imports. Nothing can be registered with it, so the
 * registration check stays in force: IsRegisteredEx always answers "not registered" (0).
 */
#include <stdio.h>

void ShowRegisterFormEx(const char *programName, const char *applicationName)
{
	fprintf(stderr, "%s (%s): registration is not available here\n", programName, applicationName);
}

int IsRegisteredEx(const char *programName, const char *applicationName, const char *searchPath)
{
	return 0;
}

void Close(void)
{
}
