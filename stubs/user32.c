/*
 * Stand-in for Windows' user32, which Mono does not have: only DestroyCursor, which Module1
 * declares. There are no cursors here, so it destroys nothing. Built by stubs/Stubs.targets
 * into libuser32.so beside BrineVo.dll.
 */
#include <stddef.h>

int DestroyCursor(void *cursor)
{
	return cursor != NULL;
}
