/* Stand-in for the two Windows scroll calls that CalendarViewTree imports from user32.dll.
   It keeps the position last set for each window and bar; 0 before any is set. Windows are
   told apart by the low 32 bits of their handle, which is what GetScrollPos is given. */
#include <stdint.h>

#define SLOTS 256

static int windows[SLOTS];
static int bars[SLOTS];
static int positions[SLOTS];
static int used;

static int *slot(int hwnd, int bar, int create)
{
	for (int i = 0; i < used; i++)
		if (windows[i] == hwnd && bars[i] == bar)
			return &positions[i];
	if (!create)
		return 0;
	int i = used < SLOTS ? used++ : (unsigned)hwnd % SLOTS;
	windows[i] = hwnd;
	bars[i] = bar;
	positions[i] = 0;
	return &positions[i];
}

int GetScrollPos(int hwnd, int bar)
{
	int *p = slot(hwnd, bar, 0);
	return p ? *p : 0;
}

int SetScrollPos(intptr_t hwnd, int bar, int pos, int redraw)
{
	int *p = slot((int)hwnd, bar, 1);
	int old = *p;
	*p = pos;
	return old;
}
