/*
 * Stands in for the NI-CAN driver library (nican.dll), which is not here: the seven functions that
 * LORREVEX.Framework.Hardware.NICANDriver imports, on one loopback bus. A frame written on an
 * object is received by every open, started object with the same baud rate whose acceptance
 * filter passes its id, the writer included. Written from NICANDriver.cs; status codes are its own.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

#define MAX_OBJECTS 16
#define MAX_QUEUE 256
#define NAME_LEN 64

#define ST_SUCCESS 0u
#define ERR_NOT_CONFIGURED 0x80000001u
#define ERR_BAD_HANDLE 0x80000002u
#define ERR_BAD_PARAMETER 0x80000003u
#define ERR_ATTRIBUTE 0x80000004u
#define ERR_TOO_MANY 0x80000005u
#define ERR_TIMEOUT 0x80000006u
#define ERR_NOT_STARTED 0x80000007u
#define ERR_OVERFLOW 0x80000008u
#define WARN_NO_DATA 0x00000009u

#define READ_AVAIL 1u
#define EXTENDED 0x20000000u

#pragma pack(push, 2)
typedef struct { uint64_t timestamp; uint32_t id; uint8_t remote, length, data[8]; } FrameRx;
typedef struct { uint32_t id; uint8_t remote, length, data[8]; } FrameTx;
#pragma pack(pop)

typedef struct {
	char name[NAME_LEN];
	int configured, open;
	uint32_t baud, start, readQLen, compStd, maskStd, compXtd, maskXtd;
	FrameRx queue[MAX_QUEUE];
	int head, count, overflow;
} Object;

static Object objects[MAX_OBJECTS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t arrived = PTHREAD_COND_INITIALIZER;

static Object *byName(const char *name, int create)
{
	int i;
	for (i = 0; i < MAX_OBJECTS; i++)
		if (objects[i].configured && strcmp(objects[i].name, name) == 0)
			return &objects[i];
	for (i = 0; create && i < MAX_OBJECTS; i++)
		if (!objects[i].configured) {
			memset(&objects[i], 0, sizeof(Object));
			snprintf(objects[i].name, NAME_LEN, "%s", name);
			objects[i].configured = 1;
			objects[i].start = 1;
			objects[i].readQLen = MAX_QUEUE;
			return &objects[i];
		}
	return NULL;
}

static Object *byHandle(uint32_t handle)
{
	return (handle >= 1 && handle <= MAX_OBJECTS && objects[handle - 1].open) ? &objects[handle - 1] : NULL;
}

static int accepts(const Object *o, uint32_t id)
{
	if (id & EXTENDED)
		return ((id & ~EXTENDED) & o->maskXtd) == (o->compXtd & o->maskXtd);
	return (id & o->maskStd) == (o->compStd & o->maskStd);
}

uint32_t ncConfig(const char *objName, uint32_t numAttrs, const uint32_t *ids, const uint32_t *values)
{
	uint32_t i, status = ST_SUCCESS;
	Object *o;
	pthread_mutex_lock(&lock);
	o = byName(objName, 1);
	if (o == NULL)
		status = ERR_TOO_MANY;
	for (i = 0; o != NULL && status == ST_SUCCESS && i < numAttrs; i++) {
		switch (ids[i]) {
		case 0x80000007: o->baud = values[i]; break;
		case 0x80000006: o->start = values[i]; break;
		case 0x80000013: o->readQLen = values[i] > MAX_QUEUE ? MAX_QUEUE : values[i]; break;
		case 0x80000014: break; /* frames leave at once: no write queue */
		case 0x80010001: o->compStd = values[i]; break;
		case 0x80010002: o->maskStd = values[i]; break;
		case 0x80010003: o->compXtd = values[i]; break;
		case 0x80010004: o->maskXtd = values[i]; break;
		default: status = ERR_ATTRIBUTE;
		}
	}
	if (o != NULL && status == ST_SUCCESS && o->baud == 0)
		status = ERR_BAD_PARAMETER;
	pthread_mutex_unlock(&lock);
	return status;
}

uint32_t ncOpenObject(const char *objName, uint32_t *handle)
{
	Object *o;
	pthread_mutex_lock(&lock);
	o = byName(objName, 0);
	if (o != NULL) {
		o->open = 1;
		o->head = o->count = o->overflow = 0;
		*handle = (uint32_t)(o - objects) + 1;
	}
	pthread_mutex_unlock(&lock);
	return o == NULL ? ERR_NOT_CONFIGURED : ST_SUCCESS;
}

uint32_t ncCloseObject(uint32_t handle)
{
	Object *o;
	pthread_mutex_lock(&lock);
	o = byHandle(handle);
	if (o != NULL)
		o->open = 0;
	pthread_mutex_unlock(&lock);
	return o == NULL ? ERR_BAD_HANDLE : ST_SUCCESS;
}

uint32_t ncWrite(uint32_t handle, uint32_t dataSize, const FrameTx *frame)
{
	struct timespec now;
	uint32_t status = ST_SUCCESS;
	int i;
	Object *o;
	pthread_mutex_lock(&lock);
	o = byHandle(handle);
	if (o == NULL)
		status = ERR_BAD_HANDLE;
	else if (dataSize != sizeof(FrameTx) || frame->length > 8)
		status = ERR_BAD_PARAMETER;
	else if (!o->start)
		status = ERR_NOT_STARTED;
	clock_gettime(CLOCK_REALTIME, &now);
	for (i = 0; status == ST_SUCCESS && i < MAX_OBJECTS; i++) {
		Object *r = &objects[i];
		FrameRx *rx;
		if (!r->open || !r->start || r->baud != o->baud || !accepts(r, frame->id))
			continue;
		if (r->count >= (int)r->readQLen) {
			r->overflow = 1;
			continue;
		}
		rx = &r->queue[(r->head + r->count++) % MAX_QUEUE];
		rx->timestamp = (uint64_t)now.tv_sec * 10000000u + (uint64_t)now.tv_nsec / 100u;
		rx->id = frame->id;
		rx->remote = frame->remote;
		rx->length = frame->length;
		memcpy(rx->data, frame->data, 8);
	}
	pthread_cond_broadcast(&arrived);
	pthread_mutex_unlock(&lock);
	return status;
}

uint32_t ncRead(uint32_t handle, uint32_t dataSize, FrameRx *frame)
{
	uint32_t status = ST_SUCCESS;
	Object *o;
	pthread_mutex_lock(&lock);
	o = byHandle(handle);
	if (o == NULL)
		status = ERR_BAD_HANDLE;
	else if (dataSize != sizeof(FrameRx))
		status = ERR_BAD_PARAMETER;
	else if (o->overflow) {
		o->overflow = 0;
		status = ERR_OVERFLOW;
	} else if (o->count == 0)
		status = WARN_NO_DATA;
	else {
		*frame = o->queue[o->head];
		o->head = (o->head + 1) % MAX_QUEUE;
		o->count--;
	}
	pthread_mutex_unlock(&lock);
	return status;
}

uint32_t ncWaitForState(uint32_t handle, uint32_t desiredState, uint32_t timeOut, uint32_t *state)
{
	struct timespec until;
	uint32_t status = ST_SUCCESS;
	Object *o;
	clock_gettime(CLOCK_REALTIME, &until);
	until.tv_sec += timeOut / 1000;
	until.tv_nsec += (long)(timeOut % 1000) * 1000000L;
	if (until.tv_nsec >= 1000000000L) {
		until.tv_sec++;
		until.tv_nsec -= 1000000000L;
	}
	pthread_mutex_lock(&lock);
	while ((o = byHandle(handle)) != NULL && !(desiredState & (o->count > 0 ? READ_AVAIL : 0)))
		if (pthread_cond_timedwait(&arrived, &lock, &until) != 0) {
			status = ERR_TIMEOUT;
			break;
		}
	if (o == NULL)
		status = ERR_BAD_HANDLE;
	else
		*state = o->count > 0 ? READ_AVAIL : 0;
	pthread_mutex_unlock(&lock);
	return status;
}

uint32_t ncStatusToString(uint32_t status, uint32_t sizeOfString, char *errorString)
{
	const char *text;
	switch (status) {
	case ST_SUCCESS: text = "Success"; break;
	case ERR_NOT_CONFIGURED: text = "Object not configured (call ncConfig first)"; break;
	case ERR_BAD_HANDLE: text = "Invalid or closed object handle"; break;
	case ERR_BAD_PARAMETER: text = "Invalid parameter (data size, data length or baud rate)"; break;
	case ERR_ATTRIBUTE: text = "Attribute not supported"; break;
	case ERR_TOO_MANY: text = "Too many objects configured"; break;
	case ERR_TIMEOUT: text = "Timeout waiting for state"; break;
	case ERR_NOT_STARTED: text = "Object not started"; break;
	case ERR_OVERFLOW: text = "Read queue overflow: frames were lost"; break;
	case WARN_NO_DATA: text = "Warning: no new frame to read"; break;
	default: text = "Unknown status";
	}
	if (sizeOfString > 0)
		snprintf(errorString, sizeOfString, "%s (0x%08X)", text, status);
	return ST_SUCCESS;
}
