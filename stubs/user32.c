/*
 * Stand-in for User32.dll under Mono on Linux: GetKeyState, the only function of it that the
 * program calls, answers from the keyboard state of the X display (DISPLAY).
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <pthread.h>

static Display *display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int key_down(char keys[32], KeySym sym)
{
	KeyCode code = XKeysymToKeycode(display, sym);
	return code != 0 && (keys[code / 8] & (1 << (code % 8)));
}

/* Returns a value with the high bit set (negative) while the virtual key is held down. */
short GetKeyState(int virtual_key)
{
	KeySym left = virtual_key, right = virtual_key; /* '0'-'9' and 'A'-'Z' are their own keysyms */
	switch (virtual_key) {
	case 0x10: left = XK_Shift_L; right = XK_Shift_R; break;
	case 0x11: left = XK_Control_L; right = XK_Control_R; break;
	case 0x12: left = XK_Alt_L; right = XK_Alt_R; break;
	}
	char keys[32];
	int down = 0;
	pthread_mutex_lock(&lock);
	if (display == NULL) display = XOpenDisplay(NULL);
	if (display != NULL) {
		XQueryKeymap(display, keys);
		down = key_down(keys, left) || key_down(keys, right);
	}
	pthread_mutex_unlock(&lock);
	return down ? (short)0x8000 : 0;
}
