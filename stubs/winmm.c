/*
 * Stand-in for winmm.dll (the Windows MIDI device API) under Mono on Linux.
 * Only the midiIn* and midiOut* functions that the program declares are here.
 *
 * One output port, "Stub MIDI Out": every message it is sent, short or long, is written as one
 * line of hex bytes to the file named by NEXTMIDI_MIDIOUT (nothing is written when it is unset).
 * One input port, "Stub MIDI In": after midiInStart, each line of hex bytes read from the file or
 * pipe named by NEXTMIDI_MIDIIN is posted as MIM_DATA to the callback window given to midiInOpen
 * (CALLBACK_WINDOW), the way Mono posts a window message: an X ClientMessage of type
 * _SWF_PostMessageAtom with data {hwnd, msg, wParam, lParam}. Long input is not delivered.
 */
#include <X11/Xlib.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MIM_DATA 0x3C3
#define MHDR_DONE 1
#define MHDR_PREPARED 2

typedef struct { int16_t wMid, wPid; int32_t vDriverVersion; char szPname[32]; } MIDIINCAPS;
typedef struct { int16_t wMid, wPid; int32_t vDriverVersion; char szPname[32];
                 int16_t wTechnology, wVoices, wNotes, wChannelMask; int32_t dwSupport; } MIDIOUTCAPS;
typedef struct { char *lpData; int32_t dwBufferLength, dwBytesRecorded; intptr_t dwUser;
                 int32_t dwFlags; } MIDIOUTHDR; /* leading members only */

static pthread_mutex_t out_lock = PTHREAD_MUTEX_INITIALIZER;

static void write_out(const unsigned char *data, int length)
{
	const char *path = getenv("NEXTMIDI_MIDIOUT");
	if (path == NULL || length <= 0) return;
	pthread_mutex_lock(&out_lock);
	FILE *f = fopen(path, "a");
	if (f != NULL) {
		for (int i = 0; i < length; i++) fprintf(f, i ? " %02X" : "%02X", data[i]);
		fputc('\n', f);
		fclose(f);
	}
	pthread_mutex_unlock(&out_lock);
}

int midiOutGetNumDevs(void) { return 1; }

int midiOutGetDevCaps(int id, MIDIOUTCAPS *caps, int size)
{
	if (id != 0) return 2; /* MMSYSERR_BADDEVICEID */
	memset(caps, 0, sizeof *caps);
	strcpy(caps->szPname, "Stub MIDI Out");
	caps->wTechnology = 1; /* MOD_MIDIPORT */
	caps->wChannelMask = (int16_t)0xFFFF;
	return 0;
}

int midiOutOpen(intptr_t *handle, int id, intptr_t callback, intptr_t instance, int flags)
{
	if (id != 0) return 2;
	*handle = 1;
	return 0;
}

int midiOutClose(intptr_t handle) { return 0; }
int midiOutReset(intptr_t handle) { return 0; }

/* status | data1 << 8 | data2 << 16; program change and channel pressure have one data byte */
int midiOutShortMsg(intptr_t handle, int message)
{
	unsigned char data[3] = { message & 0xFF, (message >> 8) & 0xFF, (message >> 16) & 0xFF };
	int status = data[0] & 0xF0;
	write_out(data, (status == 0xC0 || status == 0xD0) ? 2 : 3);
	return 0;
}

int midiOutPrepareHeader(intptr_t handle, MIDIOUTHDR *header, int size)
{
	header->dwFlags = (header->dwFlags & ~MHDR_DONE) | MHDR_PREPARED;
	return 0;
}

int midiOutLongMsg(intptr_t handle, MIDIOUTHDR *header, int size)
{
	write_out((unsigned char *)header->lpData, header->dwBufferLength);
	header->dwFlags |= MHDR_DONE;
	return 0;
}

int midiOutUnprepareHeader(intptr_t handle, MIDIOUTHDR *header, int size)
{
	header->dwFlags &= ~MHDR_PREPARED;
	return 0;
}

static unsigned long in_window;
static uint32_t in_handle = 1;
static volatile int in_started;
static pthread_t in_thread;
static volatile int in_thread_running;

static void *read_input(void *unused)
{
	Display *display = XOpenDisplay(NULL);
	const char *path = getenv("NEXTMIDI_MIDIIN");
	FILE *f = path ? fopen(path, "r") : NULL;
	if (display == NULL || f == NULL) {
		if (display != NULL) XCloseDisplay(display);
		in_thread_running = 0;
		return NULL;
	}
	Atom post = XInternAtom(display, "_SWF_PostMessageAtom", False);
	char line[256];
	while (fgets(line, sizeof line, f) != NULL) {
		unsigned int b[3] = { 0, 0, 0 };
		if (!in_started || sscanf(line, "%x %x %x", &b[0], &b[1], &b[2]) < 1) continue;
		XEvent ev;
		memset(&ev, 0, sizeof ev);
		ev.xclient.type = ClientMessage;
		ev.xclient.window = in_window;
		ev.xclient.message_type = post;
		ev.xclient.format = 32;
		ev.xclient.data.l[0] = (long)in_window;
		ev.xclient.data.l[1] = MIM_DATA;
		ev.xclient.data.l[2] = in_handle;
		ev.xclient.data.l[3] = (long)(b[0] | b[1] << 8 | b[2] << 16);
		XSendEvent(display, in_window, False, NoEventMask, &ev);
		XFlush(display);
	}
	fclose(f);
	XCloseDisplay(display);
	in_thread_running = 0;
	return NULL;
}

int midiInGetNumDevs(void) { return 1; }

int midiInGetDevCaps(int id, MIDIINCAPS *caps, int size)
{
	if (id != 0) return 2;
	memset(caps, 0, sizeof *caps);
	strcpy(caps->szPname, "Stub MIDI In");
	return 0;
}

int midiInOpen(uint32_t *handle, int id, intptr_t callback, int instance, int flags)
{
	if (id != 0) return 2;
	in_window = (unsigned long)callback;
	*handle = in_handle;
	return 0;
}

int midiInStart(uint32_t handle)
{
	in_started = 1;
	if (!in_thread_running) {
		in_thread_running = 1;
		if (pthread_create(&in_thread, NULL, read_input, NULL) == 0) pthread_detach(in_thread);
		else in_thread_running = 0;
	}
	return 0;
}

int midiInStop(uint32_t handle) { in_started = 0; return 0; }
int midiInReset(uint32_t handle) { in_started = 0; return 0; }
int midiInClose(uint32_t handle) { in_started = 0; return 0; }
int midiInPrepareHeader(uint32_t handle, void *header, int size) { return 0; }
int midiInUnprepareHeader(uint32_t handle, void *header, int size) { return 0; }
int midiInAddBuffer(uint32_t handle, void *header, int size) { return 0; }
