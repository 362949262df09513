/*
 * Stand-in for the suite's native utility library (OfficeUtil), which belongs to the host
 * program and is not on this machine. It is not that library: it exports only the functions
 * that OfficeUtilAPI declares and answers them plainly so that the BrineVo proxies run.
 * Built by stubs/Stubs.targets into libOfficeUtil.so beside BrineVo.dll.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* The one action manager; its address is the handle callers pass back. */
static int actionManager;

void *GetAddonActionManager(void)
{
	return &actionManager;
}

/* Runs an action by writing one line naming it; 0 for another manager or action id 0. */
int TalretecAddonActionManager_DoAction(void *manager, uint32_t actionId)
{
	if (manager != &actionManager || actionId == 0)
		return 0;
	printf("action %u\n", actionId);
	fflush(stdout);
	return 1;
}

/* No icons: there is no GDI here. */
void *TalretecAddonActionManager_GetBitmapSource(void *manager, int32_t actionId, uint32_t imageSizeType)
{
	return NULL;
}

/* A new block standing for the window's bitmap; the caller owns it. */
void *TalretecScreenShot_CreateWindowScreenShot(void *hwnd)
{
	void **shot;

	if (hwnd == NULL)
		return NULL;
	shot = malloc(sizeof(void *));
	if (shot != NULL)
		*shot = hwnd;
	return shot;
}

/* The Windows language id of the language part of LANG at the time of the call. */
uint32_t TalretecImmUtil_GetHimLang(void)
{
	const char *lang = getenv("LANG");
	size_t length;

	if (lang == NULL)
		return 0x0409;
	length = strcspn(lang, "_.@");
	if (length == 2 && strncmp(lang, "ko", 2) == 0)
		return 0x0412;
	if (length == 2 && strncmp(lang, "ja", 2) == 0)
		return 0x0411;
	return 0x0409;
}

/* NUL-terminated UTF-16 registry key path built from both numbers; NULL for program 0. */
uint16_t *TalretecAddonManager_GetRegPathFromDestProgram(uint32_t programType, uint32_t addonModuleType)
{
	static uint16_t path[80];
	char text[80];
	int i;

	if (programType == 0)
		return NULL;
	snprintf(text, sizeof(text), "Software\\Addons\\Program%u\\Module%u", programType, addonModuleType);
	for (i = 0; text[i] != '\0'; i++)
		path[i] = (unsigned char)text[i];
	path[i] = 0;
	return path;
}
