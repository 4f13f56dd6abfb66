/*
 * Stand-in for the native WebRtcCSharp library (libWebRtcCSharp.so), written for this project:
 * it exports every entry point that WebRtcCSharp/src/WebRtcSwigPINVOKE.cs declares and
 * computes each result from its inputs. There is no network and no camera: peers meet inside
 * this process and video frames are generated. It is not the real library.
 *
 * Conventions: a C# bool is an int; a returned string is a malloc'd copy that the marshaller
 * frees; a std::string is a cell holding a malloc'd char* (a std_string below). Failures reach C#
 * through the callbacks registered by SWIGRegisterExceptionCallbacks_WebRtcSwig.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))

typedef void (*exc_cb)(const char *);
typedef void (*arg_exc_cb)(const char *, const char *);
static exc_cb raise_application;
static arg_exc_cb raise_null, raise_range;

EXPORT void SWIGRegisterExceptionCallbacks_WebRtcSwig(exc_cb app, arg_exc_cb null_arg, arg_exc_cb range) {
  raise_application = app; raise_null = null_arg; raise_range = range;
}

static void throw_range(const char *param) { if (raise_range) raise_range("index or range out of range", param); }
static void throw_null(const char *param) { if (raise_null) raise_null("null reference", param); }

static char *dup(const char *s) { return strdup(s ? s : ""); }

typedef struct { char *s; } std_string;

/* Every reference-counted object starts with this header; its pointer is the RefCountInterface. */
typedef struct rc { int refs; void (*destroy)(struct rc *); } rc;
static void rc_addref(rc *o) { if (o) o->refs++; }
/* 0 is kDroppedLastRef, 1 kOtherRefsRemained */
static int rc_release(rc *o) {
  if (!o) return 1;
  if (--o->refs > 0) return 1;
  o->destroy(o);
  return 0;
}

/* Value types shared by both halves of this file. */
typedef struct { unsigned char *data; unsigned int size, capacity; } CopyOnWriteBuffer;
typedef struct { CopyOnWriteBuffer data; int binary; } DataBuffer;
typedef struct {
  int audio, video;
  char *videoDeviceName;
  int minWidth, maxWidth, idealWidth, minHeight, maxHeight, idealHeight;
  int minFrameRate, maxFrameRate, idealFrameRate;
} MediaConstraints;
typedef struct {
  int echo_cancellation_set, echo_cancellation, noise_suppression_set, noise_suppression;
  int auto_gain_control_set, auto_gain_control;
} AudioOptions;
typedef struct { int unused; } IceServer;
typedef struct { int unused; } RTCConfiguration;
typedef struct { int n; char **items; } StringVector;
typedef struct { char *id, *name; } MediaDevice;
typedef struct { int n; MediaDevice *items; } MediaDeviceVector;

/* Info, logging, settings, SDP munging, JSON checks, buffers, value types, lists,
 * GlobalStats, IosHelper. */

#define NEED(p, name, ret) if (!(p)) { throw_null(name); return ret; }
#define FIELD(T, type, f) \
  EXPORT type T##_##f##_get(T *o) { return o->f; } \
  EXPORT void T##_##f##_set(T *o, type v) { o->f = v; }
#define NEW_DELETE(name, size) \
  EXPORT void *new_##name(void) { return calloc(1, size); } \
  EXPORT void delete_##name(void *o) { free(o); }

/* ---- info and logging (severity: 0 verbose, 1 info, 2 warning, 3 error, 4 none) ---- */
#define STAND_IN_VERSION "1.0"
EXPORT char *WebRtcWrap_GetVersion(void) { return dup("WebRtcCSharp stand-in " STAND_IN_VERSION); }
EXPORT char *WebRtcWrap_GetWebRtcVersion(void) { return dup("stand-in WebRTC " STAND_IN_VERSION); }
EXPORT char *WebRtcWrap_GetWebRtcVersionC(void) { return dup("stand-in WebRTC (C) " STAND_IN_VERSION); }
EXPORT int WebRtcWrap_IsDebugBuild(void) {
#ifdef __OPTIMIZE__
  return 0;
#else
  return 1;
#endif
}

typedef void (*log_cb)(const char *);
static log_cb log_callback;
static int log_min = 4, log_debug_level = 4;

static void log_write(const char *msg, int sev) {
  if (sev >= 4) return;
  if (log_callback && sev >= log_min) log_callback(msg);
  if (sev >= log_debug_level) fprintf(stderr, "%s\n", msg);
}
EXPORT void WebRtcWrap_SetLogCallback(log_cb cb, int min_sev) { log_callback = cb; log_min = min_sev; }
EXPORT void WebRtcWrap_ResetLogCallback(void) { log_callback = NULL; }
EXPORT void WebRtcWrap_SetDebugLogLevel(int sev) { log_debug_level = sev; }
EXPORT void WebRtcWrap_Log(const char *msg, int sev) { NEED(msg, "msg", ); log_write(msg, sev); }
EXPORT void RTCLog_L(const char *msg) { WebRtcWrap_Log(msg, 1); }
EXPORT void RTCLog_LW(const char *msg) { WebRtcWrap_Log(msg, 2); }
EXPORT void RTCLog_LE(const char *msg) { WebRtcWrap_Log(msg, 3); }

/* ---- settings and SDP munging ---- */
static int as_bitrate;
static char *force_profile_level;
EXPORT void WebRtcWrap_SetAsBitrate(int kbps) { as_bitrate = kbps; }
EXPORT int WebRtcWrap_GetAsBitrate(void) { return as_bitrate; }
EXPORT char *WebRtcWrap_GetForceProfileLevel(void) { return dup(force_profile_level); }
EXPORT void WebRtcWrap_SetForceProfileLevel(const char *level) {
  NEED(level, "level", );
  free(force_profile_level);
  force_profile_level = strdup(level);
}

/* Stores out in the cell; returns whether the text changed. */
static int sdp_replace(std_string *sdp, char *out) {
  int changed = strcmp(sdp->s ? sdp->s : "", out) != 0;
  free(sdp->s);
  sdp->s = out;
  return changed;
}

/* Bitrate rule: in each m=video section every "b=AS:" line is dropped and, when kbps > 0, one
 * "b=AS:<kbps>" line is put right after the m=video line. Other sections are left alone. */
EXPORT int PollingPeer_MungeBitrate(std_string *sdp, int kbps) {
  if (!sdp || !sdp->s) return 0;
  const char *p = sdp->s;
  const char *k;
  size_t cnt = 0;
  for (k = p; (k = strstr(k, "m=video")); k++) cnt++;
  char *out = malloc(strlen(p) + 24 * cnt + 1), *o = out;
  int video = 0;
  while (*p) {
    const char *e = strchr(p, '\n');
    size_t n = e ? (size_t)(e - p + 1) : strlen(p);
    if (!strncmp(p, "m=", 2)) video = !strncmp(p, "m=video", 7);
    if (!(video && !strncmp(p, "b=AS:", 5))) { memcpy(o, p, n); o += n; }
    if (video && !strncmp(p, "m=", 2) && kbps > 0) {
      const char *nl = !e || (n >= 2 && p[n - 2] == '\r') ? "\r\n" : "\n";
      o += sprintf(o, "%sb=AS:%d%s", e ? "" : nl, kbps, e ? nl : "");
    }
    p += n;
  }
  *o = 0;
  return sdp_replace(sdp, out);
}

/* Profile level rule: the value after every "profile-level-id=" (up to ';', space or line end)
 * becomes level. */
EXPORT int PollingPeer_MungeProfileLevel(std_string *sdp, const char *level) {
  NEED(level, "profile_level", 0);
  if (!sdp || !sdp->s) return 0;
  static const char key[] = "profile-level-id=";
  const char *p = sdp->s, *k;
  size_t cnt = 0;
  for (k = p; (k = strstr(k, key)); k++) cnt++;
  char *out = malloc(strlen(p) + cnt * strlen(level) + 1), *o = out;
  while ((k = strstr(p, key))) {
    k += sizeof key - 1;
    memcpy(o, p, k - p); o += k - p;
    o += sprintf(o, "%s", level);
    p = k + strcspn(k, "; \r\n");
  }
  strcpy(o, p);
  return sdp_replace(sdp, out);
}
EXPORT int PollingPeerRef_MungeBitrate(void *ref, std_string *sdp, int kbps) { return PollingPeer_MungeBitrate(sdp, kbps); }
EXPORT int PollingPeerRef_MungeProfileLevel(void *ref, std_string *sdp, const char *level) { return PollingPeer_MungeProfileLevel(sdp, level); }

/* ---- JSON checks ---- */
static const char *jws(const char *p) { while (isspace((unsigned char)*p)) p++; return p; }
static const char *jstr(const char *p) {
  for (p++; *p != '"'; p++) {
    if ((unsigned char)*p < 0x20) return NULL;
    if (*p == '\\' && !*++p) return NULL;
  }
  return p + 1;
}
/* Parses one value; returns its end or NULL when malformed. For the top object, bit i of *seen
 * is set when member keys[i] is present (with a string value when bit i of strmask is set). */
static const char *jval(const char *p, const char **keys, int *seen, int strmask) {
  p = jws(p);
  if (*p == '"') return jstr(p);
  if (*p == '{' || *p == '[') {
    char close = *p == '{' ? '}' : ']';
    p = jws(p + 1);
    if (*p == close) return p + 1;
    for (;;) {
      const char *k = p, *v;
      if (close == '}') {
        if (*p != '"' || !(p = jstr(p))) return NULL;
        p = jws(p);
        if (*p++ != ':') return NULL;
      }
      v = jws(p);
      if (!(p = jval(p, NULL, NULL, 0))) return NULL;
      for (int i = 0; keys && close == '}' && keys[i]; i++)
        if (strlen(keys[i]) == (size_t)(jstr(k) - k - 2) && !strncmp(k + 1, keys[i], strlen(keys[i]))
            && (!(strmask >> i & 1) || *v == '"')) *seen |= 1 << i;
      p = jws(p);
      if (*p == close) return p + 1;
      if (*p++ != ',') return NULL;
      p = jws(p);
    }
  }
  if (*p == '-' || isdigit((unsigned char)*p)) { char *e; strtod(p, &e); return e; }
  for (const char **l = (const char *[]){"true", "false", "null", NULL}; *l; l++)
    if (!strncmp(p, *l, strlen(*l))) return p + strlen(*l);
  return NULL;
}
static int json_has(const char *s, const char **keys, int strmask) {
  int seen = 0, n = 0;
  while (keys[n]) n++;
  s = jws(s);
  if (*s != '{' || !(s = jval(s, keys, &seen, strmask))) return 0;
  return !*jws(s) && seen == (1 << n) - 1;
}
EXPORT int WebRtcWrap_IsSessionDescriptionJson(const char *json) {
  NEED(json, "jsonMessage", 0);
  return json_has(json, (const char *[]){"type", "sdp", NULL}, 3);
}
EXPORT int WebRtcWrap_IsIceCandidateJson(const char *json) {
  NEED(json, "jsonMessage", 0);
  return json_has(json, (const char *[]){"candidate", "sdpMid", "sdpMLineIndex", NULL}, 0);
}

/* ---- byte buffers ---- */
static void buffer_reserve(CopyOnWriteBuffer *b, unsigned int cap) {
  if (cap > b->capacity) { b->data = realloc(b->data, cap); b->capacity = cap; }
}
static void buffer_set(CopyOnWriteBuffer *b, const void *data, unsigned int n) {
  buffer_reserve(b, n);
  if (n) memmove(b->data, data, n);
  b->size = n;
}
static CopyOnWriteBuffer *buffer_new(const void *data, unsigned int n) {
  CopyOnWriteBuffer *b = calloc(1, sizeof *b);
  buffer_set(b, data, n);
  return b;
}
EXPORT void *new_CopyOnWriteBuffer__SWIG_0(void) { return calloc(1, sizeof(CopyOnWriteBuffer)); }
EXPORT void *new_CopyOnWriteBuffer__SWIG_1(CopyOnWriteBuffer *o) { NEED(o, "buf", NULL); return buffer_new(o->data, o->size); }
EXPORT void *new_CopyOnWriteBuffer__SWIG_3(const char *s) { NEED(s, "s", NULL); return buffer_new(s, strlen(s)); }
EXPORT void *new_CopyOnWriteBuffer__SWIG_5(unsigned int size, unsigned int cap) {
  CopyOnWriteBuffer *b = calloc(1, sizeof *b);
  buffer_reserve(b, cap > size ? cap : size);
  if (size) memset(b->data, 0, size);
  b->size = size;
  return b;
}
EXPORT void *new_CopyOnWriteBuffer__SWIG_4(unsigned int size) { return new_CopyOnWriteBuffer__SWIG_5(size, size); }
EXPORT void delete_CopyOnWriteBuffer(CopyOnWriteBuffer *b) { if (b) free(b->data); free(b); }
EXPORT unsigned int CopyOnWriteBuffer_size(CopyOnWriteBuffer *b) { return b->size; }
EXPORT unsigned int CopyOnWriteBuffer_capacity(CopyOnWriteBuffer *b) { return b->capacity; }
EXPORT void CopyOnWriteBuffer_SetData(CopyOnWriteBuffer *b, CopyOnWriteBuffer *src) { NEED(src, "buf", ); buffer_set(b, src->data, src->size); }
EXPORT void CopyOnWriteBuffer_AppendData(CopyOnWriteBuffer *b, CopyOnWriteBuffer *src) {
  NEED(src, "buf", );
  unsigned int n = src->size;
  buffer_reserve(b, b->size + n);
  if (n) memmove(b->data + b->size, src->data, n);
  b->size += n;
}
EXPORT void CopyOnWriteBuffer_SetSize(CopyOnWriteBuffer *b, unsigned int n) {
  buffer_reserve(b, n);
  if (n > b->size) memset(b->data + b->size, 0, n - b->size);
  b->size = n;
}
EXPORT void CopyOnWriteBuffer_EnsureCapacity(CopyOnWriteBuffer *b, unsigned int cap) { buffer_reserve(b, cap); }
EXPORT void CopyOnWriteBuffer_Clear(CopyOnWriteBuffer *b) { b->size = 0; }
/* The range is clipped to the buffer (the wrapper surfaces no error here). */
EXPORT void *CopyOnWriteBuffer_Slice(CopyOnWriteBuffer *b, unsigned int offset, unsigned int len) {
  if (offset > b->size) offset = b->size;
  if (len > b->size - offset) len = b->size - offset;
  return buffer_new(b->data + offset, len);
}

static DataBuffer *databuffer_new(const void *data, unsigned int n, int binary) {
  DataBuffer *d = calloc(1, sizeof *d);
  buffer_set(&d->data, data, n);
  d->binary = binary;
  return d;
}
EXPORT void *new_DataBuffer__SWIG_0(CopyOnWriteBuffer *b, int binary) { NEED(b, "data", NULL); return databuffer_new(b->data, b->size, binary); }
EXPORT void *new_DataBuffer__SWIG_1(const char *text) { NEED(text, "text", NULL); return databuffer_new(text, strlen(text), 0); }
EXPORT void delete_DataBuffer(DataBuffer *d) { if (d) free(d->data.data); free(d); }
EXPORT unsigned int DataBuffer_size(DataBuffer *d) { return d->data.size; }
EXPORT void *DataBuffer_data_get(DataBuffer *d) { return &d->data; }
EXPORT void DataBuffer_data_set(DataBuffer *d, CopyOnWriteBuffer *b) { if (b) buffer_set(&d->data, b->data, b->size); }
FIELD(DataBuffer, int, binary)

/* Copies at most len bytes: the buffer's bytes into out, or in into the buffer (replacing them). */
EXPORT void WebRtcWrap_Copy__SWIG_0(DataBuffer *d, unsigned char *out, unsigned int len) {
  NEED(d, "inputBuffer", );
  if (len > d->data.size) len = d->data.size;
  if (len) memcpy(out, d->data.data, len);
}
EXPORT void WebRtcWrap_Copy__SWIG_1(const unsigned char *in, unsigned int len, DataBuffer *d) {
  NEED(d, "outputBuffer", );
  buffer_set(&d->data, in, len);
}

/* ---- MediaConstraints, AudioOptions ---- */
NEW_DELETE(AudioOptions, sizeof(AudioOptions))
FIELD(AudioOptions, int, echo_cancellation) FIELD(AudioOptions, int, echo_cancellation_set)
FIELD(AudioOptions, int, noise_suppression) FIELD(AudioOptions, int, noise_suppression_set)
FIELD(AudioOptions, int, auto_gain_control) FIELD(AudioOptions, int, auto_gain_control_set)

EXPORT void *new_MediaConstraints(void) { return calloc(1, sizeof(MediaConstraints)); }
EXPORT void delete_MediaConstraints(MediaConstraints *m) { if (m) free(m->videoDeviceName); free(m); }
FIELD(MediaConstraints, int, audio) FIELD(MediaConstraints, int, video)
FIELD(MediaConstraints, int, minWidth) FIELD(MediaConstraints, int, maxWidth) FIELD(MediaConstraints, int, idealWidth)
FIELD(MediaConstraints, int, minHeight) FIELD(MediaConstraints, int, maxHeight) FIELD(MediaConstraints, int, idealHeight)
FIELD(MediaConstraints, int, minFrameRate) FIELD(MediaConstraints, int, maxFrameRate) FIELD(MediaConstraints, int, idealFrameRate)
EXPORT char *MediaConstraints_videoDeviceName_get(MediaConstraints *m) { return dup(m->videoDeviceName); }
EXPORT void MediaConstraints_videoDeviceName_set(MediaConstraints *m, const char *v) {
  NEED(v, "value", );
  free(m->videoDeviceName);
  m->videoDeviceName = strdup(v);
}

/* ---- IceServer lists ---- */
NEW_DELETE(PeerConnectionInterface_IceServer, sizeof(IceServer))
NEW_DELETE(PeerConnectionInterface_RTCConfiguration, sizeof(RTCConfiguration))

typedef struct { IceServer *items; int n, cap; } IceServers;

/* Raises ArgumentOutOfRange unless [index, index+count) lies within the list. */
static int bad_range(IceServers *l, int index, int count) {
  if (index >= 0 && count >= 0 && index <= l->n - count) return 0;
  throw_range(index < 0 ? "index" : "count");
  return 1;
}
EXPORT void IceServers_reserve(IceServers *l, unsigned int cap) {
  if ((int)cap > l->cap) { l->items = realloc(l->items, cap * sizeof(IceServer)); l->cap = cap; }
}
/* Inserts cnt copies of src (copied first, so src may be the list itself) at index at. */
static void ice_insert(IceServers *l, int at, const IceServer *src, int cnt) {
  IceServer *tmp = malloc(cnt * sizeof *tmp + 1);
  memcpy(tmp, src, cnt * sizeof *tmp);
  if (l->n + cnt > l->cap) IceServers_reserve(l, (l->n + cnt) * 2);
  memmove(l->items + at + cnt, l->items + at, (l->n - at) * sizeof *tmp);
  memcpy(l->items + at, tmp, cnt * sizeof *tmp);
  l->n += cnt;
  free(tmp);
}
static IceServers *ice_new(const IceServer *src, int cnt) {
  IceServers *l = calloc(1, sizeof *l);
  ice_insert(l, 0, src, cnt);
  return l;
}
EXPORT void *new_IceServers__SWIG_0(void) { return calloc(1, sizeof(IceServers)); }
EXPORT void *new_IceServers__SWIG_1(IceServers *o) { NEED(o, "other", NULL); return ice_new(o->items, o->n); }
EXPORT void *new_IceServers__SWIG_2(int cap) {
  if (cap < 0) { throw_range("capacity"); return NULL; }
  IceServers *l = calloc(1, sizeof *l);
  IceServers_reserve(l, cap);
  return l;
}
EXPORT void delete_IceServers(IceServers *l) { if (l) free(l->items); free(l); }
EXPORT unsigned int IceServers_size(IceServers *l) { return l->n; }
EXPORT unsigned int IceServers_capacity(IceServers *l) { return l->cap; }
EXPORT void IceServers_Clear(IceServers *l) { l->n = 0; }
EXPORT void IceServers_Insert(IceServers *l, int i, IceServer *x) {
  NEED(x, "x", );
  if (!bad_range(l, i, 0)) ice_insert(l, i, x, 1);
}
EXPORT void IceServers_Add(IceServers *l, IceServer *x) { IceServers_Insert(l, l->n, x); }
EXPORT void *IceServers_getitem(IceServers *l, int i) { return bad_range(l, i, 1) ? NULL : l->items + i; }
EXPORT void *IceServers_getitemcopy(IceServers *l, int i) {
  if (bad_range(l, i, 1)) return NULL;
  IceServer *c = malloc(sizeof *c);
  *c = l->items[i];
  return c;
}
EXPORT void IceServers_setitem(IceServers *l, int i, IceServer *x) {
  NEED(x, "val", );
  if (!bad_range(l, i, 1)) l->items[i] = *x;
}
EXPORT void IceServers_InsertRange(IceServers *l, int i, IceServers *v) {
  NEED(v, "values", );
  if (!bad_range(l, i, 0)) ice_insert(l, i, v->items, v->n);
}
EXPORT void IceServers_AddRange(IceServers *l, IceServers *v) { IceServers_InsertRange(l, l->n, v); }
EXPORT void *IceServers_GetRange(IceServers *l, int i, int cnt) { return bad_range(l, i, cnt) ? NULL : ice_new(l->items + i, cnt); }
EXPORT void IceServers_RemoveRange(IceServers *l, int i, int cnt) {
  if (bad_range(l, i, cnt)) return;
  memmove(l->items + i, l->items + i + cnt, (l->n - i - cnt) * sizeof(IceServer));
  l->n -= cnt;
}
EXPORT void IceServers_RemoveAt(IceServers *l, int i) { IceServers_RemoveRange(l, i, 1); }
EXPORT void *IceServers_Repeat(IceServer *x, int cnt) {
  NEED(x, "value", NULL);
  if (cnt < 0) { throw_range("count"); return NULL; }
  IceServers *l = calloc(1, sizeof *l);
  while (cnt--) ice_insert(l, l->n, x, 1);
  return l;
}
EXPORT void IceServers_Reverse__SWIG_1(IceServers *l, int i, int cnt) {
  if (bad_range(l, i, cnt)) return;
  for (IceServer *a = l->items + i, *b = a + cnt - 1, t; a < b; a++, b--) { t = *a; *a = *b; *b = t; }
}
EXPORT void IceServers_Reverse__SWIG_0(IceServers *l) { IceServers_Reverse__SWIG_1(l, 0, l->n); }
EXPORT void IceServers_SetRange(IceServers *l, int i, IceServers *v) {
  NEED(v, "values", );
  if (!bad_range(l, i, v->n)) memmove(l->items + i, v->items, v->n * sizeof(IceServer));
}

/* ---- device lists made by the factory (malloc'd arrays of strdup'd strings) ---- */
EXPORT unsigned int StringVector_size(StringVector *v) { return v->n; }
EXPORT char *StringVector_getitem(StringVector *v, int i) {
  if (i < 0 || i >= v->n) { throw_range("index"); return NULL; }
  return dup(v->items[i]);
}
EXPORT void delete_StringVector(StringVector *v) {
  for (int i = 0; v && i < v->n; i++) free(v->items[i]);
  if (v) free(v->items);
  free(v);
}
EXPORT unsigned int MediaDeviceVector_size(MediaDeviceVector *v) { return v->n; }
EXPORT void *MediaDeviceVector_getitem(MediaDeviceVector *v, int i) {
  if (i < 0 || i >= v->n) { throw_range("index"); return NULL; }
  return v->items + i;
}
EXPORT void delete_MediaDeviceVector(MediaDeviceVector *v) {
  for (int i = 0; v && i < v->n; i++) { free(v->items[i].id); free(v->items[i].name); }
  if (v) free(v->items);
  free(v);
}
EXPORT char *MediaDevice_id_get(MediaDevice *d) { return dup(d->id); }
EXPORT char *MediaDevice_name_get(MediaDevice *d) { return dup(d->name); }

/* ---- GlobalStats: a queue of JSON lines filled by the peers' Update while active ---- */
typedef struct gs_line { struct gs_line *next; char *s; } gs_line;
static gs_line *gs_head, **gs_tail = &gs_head;
static int gs_active, gs_refresh = 1;

static int global_stats_due(double *last_time) {
  struct timespec ts;
  clock_gettime(CLOCK_MONOTONIC, &ts);
  double now = ts.tv_sec + ts.tv_nsec / 1e9;
  if (!gs_active || (*last_time && now - *last_time < gs_refresh)) return 0;
  *last_time = now;
  return 1;
}
static void global_stats_push(char *line) {
  gs_line *l = malloc(sizeof *l);
  l->next = NULL; l->s = line;
  *gs_tail = l; gs_tail = &l->next;
}
EXPORT void GlobalStats_SetActive(int on) { gs_active = on; }
EXPORT int GlobalStats_IsActive(void) { return gs_active; }
EXPORT void GlobalStats_SetRefreshTime(int sec) { gs_refresh = sec; }
EXPORT int GlobalStats_HasStats(void) { return gs_head != NULL; }
EXPORT char *GlobalStats_Dequeue(void) {
  gs_line *l = gs_head;
  if (!l) return dup("");
  if (!(gs_head = l->next)) gs_tail = &gs_head;
  char *s = l->s;
  free(l);
  return s;
}
NEW_DELETE(GlobalStats, 1)

/* ---- IosHelper (not iOS: only keeps the switches), RTCLog, WebRtcWrap, RefCountInterface ---- */
static int ios_loudspeaker, ios_prefer_h264;
EXPORT int IosHelper_IsAvailable(void) { return 0; }
EXPORT void IosHelper_InitAudioLayer(void) {}
EXPORT void IosHelper_SetLoudspeakerStatus(int on) { ios_loudspeaker = on; }
EXPORT int IosHelper_GetLoudspeakerStatus(void) { return ios_loudspeaker; }
EXPORT void IosHelper_PreferH264(int on) { ios_prefer_h264 = on; }
NEW_DELETE(IosHelper, 1)
NEW_DELETE(RTCLog, 1)
EXPORT void delete_WebRtcWrap(void *o) { free(o); }

EXPORT void RefCountInterface_AddRef(rc *o) { rc_addref(o); }
EXPORT int RefCountInterface_Release(rc *o) { return rc_release(o); }

/* Factory, peers, data channels, media streams and the ...Ref holders. */

typedef void *ptr;
typedef char *str;
typedef unsigned int uint;
static void free_obj(rc *o) { free(o); }

/* A holder keeps one counted reference to an object whose first member is its rc header. */
typedef struct { rc *p; } Ref;
static Ref *ref_new(void *p) { Ref *r = malloc(sizeof *r); r->p = p; rc_addref(p); return r; }

/* ---- media streams: generated I420 frames ---- */
typedef struct {
  rc r;
  int audio, video, w, h, mute, n, has;
  double volume;
  unsigned char *buf;
} Stream;
static Stream none; /* what calls on an empty holder see */
#define S(o) ((Stream *)((o) ? (o) : &none))

static void stream_destroy(rc *o) { free(((Stream *)o)->buf); free(o); }
static uint i420_size(Stream *s) { return s->w * s->h + 2 * ((s->w + 1) / 2) * ((s->h + 1) / 2); }

EXPORT void *RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(void *f, void *cp) {
  MediaConstraints *c = cp;
  if (!c) { throw_null("constraints"); return NULL; }
  Stream *s = calloc(1, sizeof *s);
  s->r.destroy = stream_destroy;
  s->audio = c->audio; s->video = c->video; s->volume = 1;
  s->w = c->idealWidth > 0 ? c->idealWidth : 640;
  s->h = c->idealHeight > 0 ? c->idealHeight : 480;
  if (s->video) s->buf = malloc(i420_size(s));
  return ref_new(s);
}
EXPORT void *RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_1(void *f, void *c, void *options) {
  if (!options) { throw_null("options"); return NULL; }
  return RTCPeerConnectionFactory_CreatePollingMediaStream__SWIG_0(f, c);
}
EXPORT void delete_PollingMediaStream(void *o) { rc_release(o); }
EXPORT void *PollingMediaStream_SWIGUpcast(void *o) { return o; }
EXPORT void *PollingMediaStream_GetInternal(void *o) { return o; }
EXPORT int PollingMediaStream_HasAudioTrack(void *o) { return S(o)->audio; }
EXPORT int PollingMediaStream_HasVideoTrack(void *o) { return S(o)->video; }
EXPORT int PollingMediaStream_IsMute(void *o) { return S(o)->mute; }
EXPORT void PollingMediaStream_SetMute(void *o, int v) { S(o)->mute = v; }
EXPORT void PollingMediaStream_SetVolume(void *o, double v) { S(o)->volume = v; }
EXPORT int PollingMediaStream_GetRotation(void *o) { return 0; }
EXPORT int PollingMediaStream_GetWidth(void *o) { return S(o)->has ? S(o)->w : 0; }
EXPORT int PollingMediaStream_GetHeight(void *o) { return S(o)->has ? S(o)->h : 0; }
EXPORT int PollingMediaStream_SupportsI420Access(void *o) { return S(o)->video; }
EXPORT uint PollingMediaStream_GetI420Size(void *o) { return S(o)->has ? i420_size(S(o)) : 0; }
EXPORT void *PollingMediaStream_GetI420Ptr(void *o) { return S(o)->has ? S(o)->buf : NULL; }
EXPORT void PollingMediaStream_FreeCurrentImage(void *o) { S(o)->has = 0; }

/* The next frame: a diagonal luma ramp and chroma bands that move with the frame number. */
EXPORT int PollingMediaStream_HasFrame(void *o) {
  Stream *s = S(o);
  if (!s->video) return 0;
  if (!s->has) {
    int cw = (s->w + 1) / 2, ch = (s->h + 1) / 2, x, y;
    unsigned char *u = s->buf + s->w * s->h, *v = u + cw * ch;
    s->n++;
    for (y = 0; y < s->h; y++)
      for (x = 0; x < s->w; x++) s->buf[y * s->w + x] = x + y + 4 * s->n;
    for (y = 0; y < ch; y++)
      for (x = 0; x < cw; x++) { u[y * cw + x] = 2 * x + s->n; v[y * cw + x] = 2 * y - s->n; }
    s->has = 1;
  }
  return 1;
}

/* ImageFormat: 0 kUnknown, 1 kI420, 2 kRGB24, 3 kARGB, 4 kBGRA, 5 kABGR (byte orders as libyuv) */
static const char *orders[] = { "", "", "bgr", "bgra", "argb", "rgba" };
EXPORT uint PollingMediaStream_CalculateByteSize(void *o, int fmt) {
  Stream *s = S(o);
  if (!s->has || fmt < 1 || fmt > 5) return 0;
  return fmt == 1 ? i420_size(s) : s->w * s->h * strlen(orders[fmt]);
}
static int clamp(int v) { return v < 0 ? 0 : v > 255 ? 255 : v; }
EXPORT uint PollingMediaStream_GetImageData(void *o, int fmt, void *out, uint len) {
  Stream *s = S(o);
  uint need = PollingMediaStream_CalculateByteSize(o, fmt);
  unsigned char *d = out;
  int cw = (s->w + 1) / 2, ch = (s->h + 1) / 2, x, y;
  if (!need || !d || len < need) return 0;
  if (fmt == 1) { memcpy(d, s->buf, need); return need; }
  for (y = 0; y < s->h; y++)
    for (x = 0; x < s->w; x++) {
      int Y = s->buf[y * s->w + x], i = s->w * s->h + (y / 2) * cw + x / 2;
      int U = s->buf[i] - 128, V = s->buf[i + cw * ch] - 128;
      int rgb[3] = { clamp(Y + 359 * V / 256), clamp(Y - (88 * U + 183 * V) / 256), clamp(Y + 454 * U / 256) };
      const char *c;
      for (c = orders[fmt]; *c; c++) *d++ = *c == 'r' ? rgb[0] : *c == 'g' ? rgb[1] : *c == 'b' ? rgb[2] : 255;
    }
  return need;
}

/* ---- factory ---- */
typedef struct { rc r; int init, mute, has_mute, debug_video, maintain; } Factory;
static const char *devices[3][2] = { { "cam0", "Stand-in Camera" }, { "mic0", "Stand-in Microphone" }, { "spk0", "Stand-in Speaker" } };
static int dummy_audio, selected[3];
static char threads, signaling_thread, audio_module;

EXPORT void *RTCPeerConnectionFactory_Create(void) {
  Factory *f = calloc(1, sizeof *f);
  f->r.destroy = free_obj;
  return ref_new(f);
}
EXPORT void delete_RTCPeerConnectionFactory(void *o) { rc_release(o); }
EXPORT void *RTCPeerConnectionFactory_SWIGUpcast(void *o) { return o; }
EXPORT int RTCPeerConnectionFactory_Initialize(void *f) { return ((Factory *)f)->init = 1; }
EXPORT int RTCPeerConnectionFactory_IsInitialized(void *f) { return ((Factory *)f)->init; }
EXPORT void RTCPeerConnectionFactory_SetGlobalSpeakerMute(void *f, int v) { ((Factory *)f)->mute = v; ((Factory *)f)->has_mute = 1; }
EXPORT int RTCPeerConnectionFactory_GetGlobalSpeakerMute(void *f) { return ((Factory *)f)->mute; }
EXPORT int RTCPeerConnectionFactory_HasGlobalSpeakerMute(void *f) { return ((Factory *)f)->has_mute; }
EXPORT void RTCPeerConnectionFactory_EnableDebugVideo(void *f, int v) { ((Factory *)f)->debug_video = v; }
EXPORT int RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_get(void *f) { return ((Factory *)f)->maintain; }
EXPORT void RTCPeerConnectionFactory_EXPERIMENT_MAINTAIN_RESOLUTION_set(void *f, int v) { ((Factory *)f)->maintain = v; }
EXPORT void RTCPeerConnectionFactory_ForceDummyAudio(int v) { dummy_audio = v; }
EXPORT int RTCPeerConnectionFactory_InitAndroidContext(void *context) { return 0; }
EXPORT void *RTCPeerConnectionFactory_GetThreads(void *f) { return &threads; }
EXPORT void *RTCPeerConnectionFactory_GetSignalingThread(void *f) { return &signaling_thread; }
EXPORT void *RTCPeerConnectionFactory_GetAudioDeviceModule(void *f) { return &audio_module; }
EXPORT void *RTCPeerConnectionFactory_GetVideoInput(void *f) { return calloc(1, 1); }
EXPORT void delete_VideoInput(void *v) { free(v); }
EXPORT void RTCPeerConnectionFactory_AddVideoCaptureFactory(void *f, void *vf) { if (!vf) throw_null("factory"); }

EXPORT void *RTCPeerConnectionFactory_GetVideoDevices(void *f) {
  StringVector *v = malloc(sizeof *v);
  v->n = 1; v->items = malloc(sizeof(char *)); v->items[0] = dup(devices[0][1]);
  return v;
}
static void *device_list(int k) {
  MediaDeviceVector *v = malloc(sizeof *v);
  v->n = 1; v->items = malloc(sizeof(MediaDevice));
  v->items[0].id = dup(devices[k][0]); v->items[0].name = dup(devices[k][1]);
  return v;
}
EXPORT void *RTCPeerConnectionFactory_GetAudioInputDevices(void *f) { return device_list(1); }
EXPORT void *RTCPeerConnectionFactory_GetAudioOutputDevices(void *f) { return device_list(2); }
static int select_device(int k, const char *id) {
  if (!id) { throw_null("id"); return 0; }
  return strcmp(id, devices[k][0]) ? 0 : (selected[k] = 1);
}
EXPORT int RTCPeerConnectionFactory_SelectAudioInputDevice(void *f, char *id) { return select_device(1, id); }
EXPORT int RTCPeerConnectionFactory_SelectAudioOutputDevice(void *f, char *id) { return select_device(2, id); }
EXPORT char *RTCPeerConnectionFactory_GetDebugDeviceInfo(void) {
  char b[512];
  snprintf(b, sizeof b, "video: %s\naudio input: %s (%s)%s\naudio output: %s (%s)%s\ndummy audio: %s\n",
           devices[0][1], devices[1][1], devices[1][0], selected[1] ? " selected" : "",
           devices[2][1], devices[2][0], selected[2] ? " selected" : "", dummy_audio ? "on" : "off");
  return dup(b);
}

/* ---- peers ---- */
enum { Invalid, Initialized, Connecting, Connected, Disconnecting, Disconnected, Destroying, Destroyed };
static const char *state_names[] = { "Invalid", "Initialized", "Connecting", "Connected", "Disconnecting", "Disconnected", "Destroying", "Destroyed" };

/* A queued message: signaling text, stats, or data channel bytes with a channel id/index. */
typedef struct node { struct node *next; int ch; uint n; char *d; } node;
static void append(node **q, node *m) { m->next = NULL; while (*q) q = &(*q)->next; *q = m; }
static void push(node **q, int ch, const void *d, uint n) {
  node *m = malloc(sizeof *m);
  m->ch = ch; m->n = n; m->d = malloc(n + 1); memcpy(m->d, d, n); m->d[n] = 0;
  append(q, m);
}
static node *pop(node **q) { node *m = *q; if (m) *q = m->next; return m; }
static char *pop_text(node **q) { node *m = pop(q); char *s = m ? m->d : dup(""); free(m); return s; }
static void drop_all(node **q) { node *m; while ((m = pop(q))) { free(m->d); free(m); } }

typedef struct { int id; char *label; } Channel;
typedef struct Peer {
  rc r;
  int id, state, nlocal, nch;
  struct Peer *partner, *next;
  Stream **local;
  Channel *ch;
  node *sig, *err, *stats, *out, *in; /* out: sent, not yet delivered (ch = channel id) */
  unsigned long sent, received;
  double last_stats_time;
} Peer;
static Peer *peers;
static int last_peer_id, last_channel_id;

static int linked(Peer *p) { return p->partner && p->partner->partner == p; }
static void close_peer(Peer *p) {
  Peer *q;
  for (q = peers; q; q = q->next)
    if (q->partner == p) { q->partner = NULL; if (q->state < Disconnected) q->state = Disconnected; }
  p->partner = NULL;
  if (p->state < Disconnected) p->state = Disconnected;
}
static void peer_destroy(rc *o) {
  Peer *p = (Peer *)o, **q;
  int i;
  close_peer(p);
  for (q = &peers; *q != p; q = &(*q)->next) {}
  *q = p->next;
  for (i = 0; i < p->nlocal; i++) rc_release(&p->local[i]->r);
  for (i = 0; i < p->nch; i++) free(p->ch[i].label);
  drop_all(&p->sig); drop_all(&p->err); drop_all(&p->stats); drop_all(&p->out); drop_all(&p->in);
  free(p->local); free(p->ch); free(p);
}
EXPORT void *RTCPeerConnectionFactory_CreatePollingPeer(void *f, void *config) {
  if (!config) { throw_null("configuration"); return NULL; }
  Peer *p = calloc(1, sizeof *p);
  p->r.destroy = peer_destroy;
  p->id = ++last_peer_id; p->state = Initialized;
  p->next = peers; peers = p;
  return ref_new(p);
}
EXPORT void delete_PollingPeer(void *o) { rc_release(o); }
EXPORT void *PollingPeer_SWIGUpcast(void *o) { return o; }
EXPORT int PollingPeer_GetConnectionState(void *p) { return ((Peer *)p)->state; }

static int channel_index(Peer *p, int id) {
  int i;
  for (i = 0; i < p->nch; i++) if (p->ch[i].id == id) return i;
  return -1;
}
static void add_channel(Peer *p, int id, const char *label) {
  if (channel_index(p, id) >= 0) return;
  p->ch = realloc(p->ch, (p->nch + 1) * sizeof *p->ch);
  p->ch[p->nch].id = id; p->ch[p->nch++].label = dup(label);
}
static void add_channels(Peer *to, Peer *from) { int i; for (i = 0; i < from->nch; i++) add_channel(to, from->ch[i].id, from->ch[i].label); }

static void json_text(FILE *f, const char *s) {
  for (; *s; s++)
    if (*s == '"' || *s == '\\') fprintf(f, "\\%c", *s);
    else if ((unsigned char)*s < 32) fprintf(f, "\\u%04x", *s);
    else fputc(*s, f);
}
/* {"type":..,"sdp":..}; the SDP's origin line names the peer, then one m= line per track, then the channels. */
static void queue_description(Peer *p, const char *type) {
  char *b; size_t n; int i;
  FILE *f = open_memstream(&b, &n);
  fprintf(f, "{\"type\":\"%s\",\"sdp\":\"v=0\\r\\no=stand-in %d 0 IN IP4 127.0.0.1\\r\\ns=-\\r\\n", type, p->id);
  for (i = 0; i < p->nlocal; i++) {
    if (p->local[i]->audio) fputs("m=audio 9 UDP/TLS/RTP/SAVPF 111\\r\\n", f);
    if (p->local[i]->video) fputs("m=video 9 UDP/TLS/RTP/SAVPF 96\\r\\n", f);
  }
  if (p->nch) fputs("m=application 9 UDP/DTLS/SCTP webrtc-datachannel\\r\\n", f);
  for (i = 0; i < p->nch; i++) { fputs("a=label:", f); json_text(f, p->ch[i].label); fputs("\\r\\n", f); }
  fputs("\"}", f);
  fclose(f);
  push(&p->sig, 0, b, n);
  free(b);
}
EXPORT void PollingPeer_CreateOffer(void *o) {
  Peer *p = o;
  queue_description(p, "offer");
  if (p->state < Connecting) p->state = Connecting;
}
static void signaling_error(Peer *p, const char *msg) {
  push(&p->err, 0, msg, strlen(msg));
  log_write(msg, 2);
}
EXPORT void PollingPeer_CreateAnswer(void *o) {
  Peer *p = o;
  if (!p->partner) signaling_error(p, "no offer to answer");
  else queue_description(p, "answer");
}
/* The value of "type" ("offer", "answer", ...) and the peer named by the SDP's origin line. */
static int is_type(const char *json, const char *type) {
  const char *k = json;
  while ((k = strstr(k, "\"type\""))) {
    k += 6;
    while (isspace((unsigned char)*k)) k++;
    if (*k != ':') continue;
    do k++; while (isspace((unsigned char)*k));
    return *k == '"' && !strncmp(k + 1, type, strlen(type)) && k[1 + strlen(type)] == '"';
  }
  return 0;
}
static Peer *named_peer(const char *json) {
  const char *o = strstr(json, "o=stand-in ");
  Peer *q;
  int id = o ? atoi(o + 11) : 0;
  for (q = peers; q; q = q->next) if (q->id == id) return q;
  return NULL;
}
EXPORT void PollingPeer_AddSignalingMessage(void *o, char *msg) {
  Peer *p = o, *q;
  if (!msg) { throw_null("msg"); return; }
  if (WebRtcWrap_IsIceCandidateJson(msg)) return; /* peers in one process need no candidates */
  if (!WebRtcWrap_IsSessionDescriptionJson(msg)) { signaling_error(p, "not a session description or ICE candidate"); return; }
  q = named_peer(msg);
  if (is_type(msg, "offer")) {
    if (!q || q == p || p->partner) { signaling_error(p, "offer from an unknown peer"); return; }
    p->partner = q;
    p->state = Connecting;
  } else if (is_type(msg, "answer")) {
    if (!q || q->partner != p || p->partner) { signaling_error(p, "answer from an unknown peer"); return; }
    p->partner = q;
    add_channels(p, q); add_channels(q, p);
  } else signaling_error(p, "unsupported session description type");
}
EXPORT int PollingPeer_HasSignalingMessage(void *p) { return ((Peer *)p)->sig != NULL; }
EXPORT char *PollingPeer_DequeueSignalingMessage(void *p) { return pop_text(&((Peer *)p)->sig); }
EXPORT int PollingPeer_HasSignalingError(void *p) { return ((Peer *)p)->err != NULL; }
EXPORT char *PollingPeer_DequeueSignalingError(void *p) { return pop_text(&((Peer *)p)->err); }

EXPORT void PollingPeer_Close(void *p) { close_peer(p); }
EXPORT void PollingPeer_CloseInternal(void *p) { close_peer(p); ((Peer *)p)->state = Destroyed; }
EXPORT void PollingPeer_Cleanup(void *p) { PollingPeer_CloseInternal(p); }

/* ---- data channels ---- */
EXPORT void PollingPeer_CreateDataChannel__SWIG_1(void *o, char *label, int reliable) {
  Peer *p = o;
  if (!label) { throw_null("label"); return; }
  add_channel(p, ++last_channel_id, label);
  if (linked(p)) add_channels(p->partner, p);
}
EXPORT void PollingPeer_CreateDataChannel__SWIG_0(void *p, char *label, void *config) {
  if (!config) throw_null("config");
  else PollingPeer_CreateDataChannel__SWIG_1(p, label, 1);
}
EXPORT int PollingPeer_CountOpenedDataChannels(void *o) { Peer *p = o; return p->state == Connected ? p->nch : 0; }
EXPORT char *PollingPeer_GetDataChannelLabel(void *o, int i) { Peer *p = o; return dup(i >= 0 && i < p->nch ? p->ch[i].label : ""); }
EXPORT int PollingPeer_Send(void *o, int i, unsigned char *data, uint offset, uint length) {
  Peer *p = o;
  if (p->state != Connected || i < 0 || i >= p->nch || !data) return 0;
  push(&p->out, p->ch[i].id, data + offset, length);
  p->sent += length;
  return 1;
}
EXPORT int PollingPeer_GetBufferedAmount(void *o, int i) {
  Peer *p = o;
  node *m;
  int n = 0;
  if (i < 0 || i >= p->nch) return 0;
  for (m = p->out; m; m = m->next) if (m->ch == p->ch[i].id) n += m->n;
  return n;
}
/* Hands what was sent to the partner, each message under the partner's index of its channel. */
EXPORT void PollingPeer_Flush(void *o) {
  Peer *p = o, *q = p->partner;
  node *m;
  while ((m = pop(&p->out))) {
    int i = q ? channel_index(q, m->ch) : -1;
    if (i < 0) { free(m->d); free(m); continue; }
    m->ch = i;
    q->received += m->n;
    append(&q->in, m);
  }
}
EXPORT int PollingPeer_HasDataChannelMessage(void *p) { return ((Peer *)p)->in != NULL; }
EXPORT int PollingPeer_DequeueDataChannelMessage(void *o, int *index, void *buffer) {
  Peer *p = o;
  DataBuffer *b = buffer;
  node *m;
  if (!b) { throw_null("buffer"); return 0; }
  if (!(m = pop(&p->in))) return 0;
  *index = m->ch;
  buffer_set(&b->data, m->d, m->n);
  b->binary = 1;
  free(m->d); free(m);
  return 1;
}

/* ---- local and remote streams ---- */
EXPORT void PollingPeer_AddLocalStream(void *o, void *ref) {
  Peer *p = o;
  if (!ref || !((Ref *)ref)->p) { throw_null("stream"); return; }
  p->local = realloc(p->local, (p->nlocal + 1) * sizeof *p->local);
  p->local[p->nlocal++] = (Stream *)((Ref *)ref)->p;
  rc_addref(((Ref *)ref)->p);
}
EXPORT void PollingPeer_RemoveLocalStream(void *o, void *ref) {
  Peer *p = o;
  int i;
  if (!ref || !((Ref *)ref)->p) { throw_null("stream"); return; }
  for (i = 0; i < p->nlocal; i++)
    if (&p->local[i]->r == ((Ref *)ref)->p) {
      rc_release(&p->local[i]->r);
      p->local[i] = p->local[--p->nlocal];
      return;
    }
}
EXPORT void *PollingPeer_GetRemoteStream(void *o) {
  Peer *p = o;
  return ref_new(p->state == Connected && p->partner && p->partner->nlocal ? p->partner->local[0] : NULL);
}

/* ---- stats ---- */
static int tracks(Peer *p, int video) {
  int i, n = 0;
  for (i = 0; p && i < p->nlocal; i++) n += video ? p->local[i]->video : p->local[i]->audio;
  return n;
}
static char *stats_json(Peer *p, int peer, int local, int remote) {
  char *b; size_t n;
  Peer *q = linked(p) ? p->partner : NULL;
  FILE *f = open_memstream(&b, &n);
  fprintf(f, "{\"id\":%d", p->id);
  if (peer)
    fprintf(f, ",\"peer\":{\"state\":\"%s\",\"dataChannels\":%d,\"bytesSent\":%lu,\"bytesReceived\":%lu}",
            state_names[p->state], PollingPeer_CountOpenedDataChannels(p), p->sent, p->received);
  if (local) fprintf(f, ",\"localMedia\":{\"audioTracks\":%d,\"videoTracks\":%d}", tracks(p, 0), tracks(p, 1));
  if (remote) fprintf(f, ",\"remoteMedia\":{\"audioTracks\":%d,\"videoTracks\":%d}", tracks(q, 0), tracks(q, 1));
  fputc('}', f);
  fclose(f);
  return b;
}
EXPORT void PollingPeer_RequestStats(void *p, int peer, int local, int remote) {
  char *s = stats_json(p, peer, local, remote);
  push(&((Peer *)p)->stats, 0, s, strlen(s));
  free(s);
}
EXPORT int PollingPeer_HasStats(void *p) { return ((Peer *)p)->stats != NULL; }
EXPORT int PollingPeer_DequeueStats(void *p, void *out) {
  std_string *s = out;
  if (!s) { throw_null("output"); return 0; }
  if (!((Peer *)p)->stats) return 0;
  free(s->s);
  s->s = pop_text(&((Peer *)p)->stats);
  return 1;
}

/* Connects once both sides hold each other, delivers what was sent, and adds global stats. */
EXPORT void PollingPeer_Update(void *o) {
  Peer *p = o;
  if (p->state == Connecting && linked(p)) { p->state = Connected; log_write("peer connected", 1); }
  PollingPeer_Flush(p);
  if (p->state == Connected && global_stats_due(&p->last_stats_time)) global_stats_push(stats_json(p, 1, 1, 1));
}

/* ---- reference holders ---- */
#define REF(T) \
  EXPORT void *new_##T##Ref__SWIG_0(void) { return ref_new(NULL); } \
  EXPORT void *new_##T##Ref__SWIG_1(void *p) { return ref_new(p); } \
  EXPORT void *new_##T##Ref__SWIG_2(void *r) { if (!r) { throw_null("r"); return NULL; } return ref_new(((Ref *)r)->p); } \
  EXPORT void delete_##T##Ref(void *r) { rc_release(((Ref *)r)->p); free(r); } \
  EXPORT void *T##Ref_get(void *r) { return ((Ref *)r)->p; } \
  EXPORT void *T##Ref___deref__(void *r) { return ((Ref *)r)->p; } \
  EXPORT void *T##Ref_release(void *r) { rc *p = ((Ref *)r)->p; ((Ref *)r)->p = NULL; return p; } \
  EXPORT void T##Ref_swap__SWIG_0(void *r, void *pp) { rc *p = ((Ref *)r)->p; ((Ref *)r)->p = *(rc **)pp; *(rc **)pp = p; } \
  EXPORT void T##Ref_swap__SWIG_1(void *r, void *o) { if (!o) throw_null("r"); else T##Ref_swap__SWIG_0(r, o); } \
  EXPORT void T##Ref_AddRef(void *r) { rc_addref(((Ref *)r)->p); } \
  EXPORT int T##Ref_Release(void *r) { return rc_release(((Ref *)r)->p); }
REF(PollingPeer)
REF(PollingMediaStream)
REF(RTCPeerConnectionFactory)

/* Every other Ref method does the same method on the held object (RET_void drops the return). */
#define RET_void
#define RET_int return
#define RET_uint return
#define RET_ptr return
#define RET_str return
#define H(h) ((void *)((Ref *)(h))->p)
#define F0(R, T, M) EXPORT R T##Ref_##M(void *h) { RET_##R T##_##M(H(h)); }
#define F1(R, T, M, A) EXPORT R T##Ref_##M(void *h, A a) { RET_##R T##_##M(H(h), a); }
#define F2(R, T, M, A, B) EXPORT R T##Ref_##M(void *h, A a, B b) { RET_##R T##_##M(H(h), a, b); }
#define F3(R, T, M, A, B, C) EXPORT R T##Ref_##M(void *h, A a, B b, C c) { RET_##R T##_##M(H(h), a, b, c); }
#define F4(R, T, M, A, B, C, D) EXPORT R T##Ref_##M(void *h, A a, B b, C c, D d) { RET_##R T##_##M(H(h), a, b, c, d); }

F0(void, PollingPeer, Update) F0(void, PollingPeer, Flush) F0(int, PollingPeer, GetConnectionState)
F0(int, PollingPeer, HasSignalingMessage) F0(str, PollingPeer, DequeueSignalingMessage)
F1(void, PollingPeer, AddSignalingMessage, str) F0(int, PollingPeer, HasSignalingError)
F0(str, PollingPeer, DequeueSignalingError) F0(void, PollingPeer, CreateOffer) F0(void, PollingPeer, CreateAnswer)
F0(void, PollingPeer, Close) F0(void, PollingPeer, CloseInternal) F0(void, PollingPeer, Cleanup)
F0(int, PollingPeer, CountOpenedDataChannels) F0(int, PollingPeer, HasDataChannelMessage)
F2(int, PollingPeer, DequeueDataChannelMessage, int *, ptr) F4(int, PollingPeer, Send, int, unsigned char *, uint, uint)
F1(int, PollingPeer, GetBufferedAmount, int) F2(void, PollingPeer, CreateDataChannel__SWIG_0, str, ptr)
F2(void, PollingPeer, CreateDataChannel__SWIG_1, str, int) F1(str, PollingPeer, GetDataChannelLabel, int)
F0(ptr, PollingPeer, GetRemoteStream) F1(void, PollingPeer, AddLocalStream, ptr) F1(void, PollingPeer, RemoveLocalStream, ptr)
F3(void, PollingPeer, RequestStats, int, int, int) F0(int, PollingPeer, HasStats) F1(int, PollingPeer, DequeueStats, ptr)

F0(ptr, PollingMediaStream, GetInternal) F0(int, PollingMediaStream, HasVideoTrack) F0(int, PollingMediaStream, HasAudioTrack)
F0(int, PollingMediaStream, IsMute) F1(void, PollingMediaStream, SetMute, int) F1(void, PollingMediaStream, SetVolume, double)
F1(uint, PollingMediaStream, CalculateByteSize, int) F3(uint, PollingMediaStream, GetImageData, int, ptr, uint)
F0(int, PollingMediaStream, HasFrame) F0(void, PollingMediaStream, FreeCurrentImage) F0(int, PollingMediaStream, GetWidth)
F0(int, PollingMediaStream, GetHeight) F0(int, PollingMediaStream, GetRotation) F0(int, PollingMediaStream, SupportsI420Access)
F0(uint, PollingMediaStream, GetI420Size) F0(ptr, PollingMediaStream, GetI420Ptr)

F0(int, RTCPeerConnectionFactory, IsInitialized) F0(int, RTCPeerConnectionFactory, Initialize)
F1(void, RTCPeerConnectionFactory, SetGlobalSpeakerMute, int) F0(int, RTCPeerConnectionFactory, GetGlobalSpeakerMute)
F0(int, RTCPeerConnectionFactory, HasGlobalSpeakerMute) F1(void, RTCPeerConnectionFactory, AddVideoCaptureFactory, ptr)
F1(ptr, RTCPeerConnectionFactory, CreatePollingPeer, ptr) F1(ptr, RTCPeerConnectionFactory, CreatePollingMediaStream__SWIG_0, ptr)
F2(ptr, RTCPeerConnectionFactory, CreatePollingMediaStream__SWIG_1, ptr, ptr) F1(void, RTCPeerConnectionFactory, EnableDebugVideo, int)
F0(ptr, RTCPeerConnectionFactory, GetVideoDevices) F0(ptr, RTCPeerConnectionFactory, GetVideoInput)
F0(ptr, RTCPeerConnectionFactory, GetThreads) F0(ptr, RTCPeerConnectionFactory, GetSignalingThread)
F0(ptr, RTCPeerConnectionFactory, GetAudioDeviceModule) F0(ptr, RTCPeerConnectionFactory, GetAudioInputDevices)
F0(ptr, RTCPeerConnectionFactory, GetAudioOutputDevices) F1(int, RTCPeerConnectionFactory, SelectAudioInputDevice, str)
F1(int, RTCPeerConnectionFactory, SelectAudioOutputDevice, str) F0(int, RTCPeerConnectionFactory, EXPERIMENT_MAINTAIN_RESOLUTION_get)
F1(void, RTCPeerConnectionFactory, EXPERIMENT_MAINTAIN_RESOLUTION_set, int)
/* the static methods, reached through a holder */
EXPORT void *RTCPeerConnectionFactoryRef_Create(void *h) { return RTCPeerConnectionFactory_Create(); }
EXPORT char *RTCPeerConnectionFactoryRef_GetDebugDeviceInfo(void *h) { return RTCPeerConnectionFactory_GetDebugDeviceInfo(); }
EXPORT void RTCPeerConnectionFactoryRef_ForceDummyAudio(void *h, int v) { RTCPeerConnectionFactory_ForceDummyAudio(v); }
EXPORT int RTCPeerConnectionFactoryRef_InitAndroidContext(void *h, void *context) { return RTCPeerConnectionFactory_InitAndroidContext(context); }
