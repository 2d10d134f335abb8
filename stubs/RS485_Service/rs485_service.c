/*
 * STAND-IN for the RS485 master library RS485_Service.dll and for the devices on the bus.
 *
 * The real library (an RS485 master stack on a serial port) and the inverters / energy manager
 * behind it cannot be had here. This file exports every function the communication foundation
 * (and its advanced part) imports (cdecl) and answers requests from a simulated bus whose slaves are read from a plain text file
 * (RS485_Service.devices.txt beside this library, or the file named by the environment variable
 * RS485_SERVICE_DEVICES; its format is described at the top of that file). No serial port is
 * opened. Writes change the simulated devices for the rest of the process; the file is not
 * rewritten. Built by RS485_Service.targets with gcc -shared -fPIC into "RS485_Service.dll".
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

/* ---- types shared with 006/007 (Internal/Unmanaged) ---- */

typedef struct {
    uint8_t  ServiceCode;
    uint8_t  AuthLevel;
    uint8_t  ResponseCode;
    uint8_t  SenderAddress;
    uint8_t  ReceiverAddress;
    uint16_t PayloadLength;
    uint8_t *pPayload;        /* MAXPAYLOAD-byte buffer owned by managed code */
    int32_t  inProgress;
    int32_t  initialCall;
} RS485Transaction_t;

typedef uint8_t (*RS485_BootloaderCallback_t)(int32_t state, int32_t code, float progress);

enum { CALL_OK = 0, CALL_NOT_INITIALIZED = 1, CALL_INVALID_BUFFERADDRESS = 3, CALL_INVALID_COMPORT = 4,
       CALL_INVALID_ATTEMPTS = 6 };
enum { RC_OK = 0, RC_NOT_SUPPORTED = 1, RC_OUT_OF_RANGE = 2, RC_WRITE_SIZE = 6, RC_NO_RESPONSE = 15 };
enum { BL_CONNECTING = 0, BL_BOOTLOADING = 1, BL_FINISHED = 2, BL_CORRUPT = 3 };
enum { SVC_RESET = 0x11, SVC_IDENT = 0x20, SVC_DIAG = 0x22, SVC_ERRBUF = 0x30, SVC_ERRENV = 0x32,
       SVC_ERRCLEAR = 0x34, SVC_READ = 0x40, SVC_WRITE = 0x50, SVC_GET = 0x54, SVC_DOWNLOAD = 0x60,
       SVC_DOWNLOAD_ADDR = 0x62, SVC_UPLOAD = 0x64, SVC_UPLOAD_ADDR = 0x66, SVC_UPLOAD_INTERN = 0x68,
       SVC_BOOT_CONNECT = 0x70 };

#define MAXPAYLOAD 1028
/* service code a device lists in its send-handler table for its error memory (006 RS485ServiceCode.EnS0845cmd_ERRORMEMORY) */
#define HANDLER_ERRORMEMORY 0x80
#define ERRORMEMORY_ID 0x40

/* ---- simulated devices ---- */

typedef struct { int n; float v[144]; } block_t;   /* floats as the device stores them */

typedef struct {
    uint32_t index; int state, cls, count;
    int64_t start, end;                              /* naive seconds (timegm) */
    char text[64];
} error_t;

enum { M_DCP, M_DCV, M_DCI, M_ACP, M_ACV1, M_ACV2, M_ACV3, M_ACF, M_DAY, M_COUNT };
static const char *meas_key[M_COUNT] = { "dc_power", "dc_voltage", "dc_current", "ac_power",
    "ac_voltage_l1", "ac_voltage_l2", "ac_voltage_l3", "ac_frequency", "yield_today" };
/* value-record codes: power 0x0B, voltage 0x05, current 0x07, frequency 0x0D, energy 0x09 */
static const uint8_t meas_code[M_COUNT] = { 0x0B, 0x05, 0x07, 0x0B, 0x05, 0x05, 0x05, 0x0D, 0x09 };

typedef struct {
    int inverter;
    uint8_t ident[MAXPAYLOAD]; int ident_len;
    char module[64], tracking[19];
    uint8_t comp[512]; int comp_len, comp_n;
    uint8_t sw[768]; int sw_len, sw_n;
    uint8_t hw[256]; int hw_len, hw_n;
    char serial[21]; int has_serial;
    double nominal; int has_nominal;
    double meas[M_COUNT]; int has_meas[M_COUNT];
    int clock_set; int64_t clock_offset;             /* device naive time - local naive time */
    double boot;                                     /* monotonic seconds at (re)boot */
    block_t total, years, months[20], dayvals[13], curves[31];
    int has_total, has_years, has_months[20], has_dayvals[13], has_curves[31];
    error_t errors[64]; int nerrors;
    int has_country; uint32_t country; uint32_t countries[200]; int ncountries;
    uint32_t gateway;
    /* energy manager */
    int em; uint8_t emcfg[87];
    int32_t em_s0, em_injected, em_consumed; int em_relais_state, em_derating_permill, em_ripple_code;
    block_t em_history;
} device_t;

static device_t *devices[256];
static device_t *em_series[256];   /* yield series 1..3 of an energy manager at A, answered at A+1..A+3 */
static int loaded;
static int started;
static uint8_t master_address;
static int32_t auth_level;
static uint8_t max_attempts = 1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* yield memory map, indexed by -index as in 005/Yield */
static const uint8_t ids_curves[31] = { 0x7b, 0x75, 0x6f, 0x69, 0x63, 0x5d, 0x57, 0x93, 0x92, 0x91, 0x90,
    0x8f, 0x8e, 0x8d, 0x8c, 0x8b, 0x8a, 0x89, 0x88, 0x87, 0x86, 0x85, 0x84, 0x83, 0x82, 0x81, 0x80,
    0x7f, 0x7e, 0x7d, 0x7c };
static const uint8_t ids_dayvals[13] = { 0xbf, 0xbd, 0xbb, 0xb9, 0xb7, 0xb5, 0xb3, 0xb1, 0xaf, 0xad, 0xab, 0xa9, 0xa8 };
#define ID_MONTHS_FIRST 0xE0   /* 0xE0 (this year) down to 0xCD (19 years back) */
#define ID_YEARS 0xEF
#define ID_TOTAL 0xF1

/* ---- time helpers ---- */

static double mono_now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* local wall-clock time as naive seconds (what the PC's DateTime.Now shows, counted as if UTC) */
static int64_t local_naive_now(void)
{
    time_t t = time(NULL);
    struct tm tm;
    localtime_r(&t, &tm);
    return (int64_t)timegm(&tm);
}

static int64_t naive(int y, int mo, int d, int h, int mi, int s)
{
    struct tm tm = { 0 };
    tm.tm_year = y - 1900; tm.tm_mon = mo - 1; tm.tm_mday = d;
    tm.tm_hour = h; tm.tm_min = mi; tm.tm_sec = s;
    return (int64_t)timegm(&tm);
}

static int parse_datetime(const char *s, int64_t *out)
{
    int y, mo, d, h, mi, sec;
    if (sscanf(s, "%d-%d-%d %d:%d:%d", &y, &mo, &d, &h, &mi, &sec) != 6) return 0;
    *out = naive(y, mo, d, h, mi, sec);
    return 1;
}

/* ---- encoding helpers ---- */

static void put_be32(uint8_t *p, uint32_t v) { p[0] = v >> 24; p[1] = v >> 16; p[2] = v >> 8; p[3] = v; }
static void put_le16(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; }
static void put_le32(uint8_t *p, uint32_t v) { p[0] = v; p[1] = v >> 8; p[2] = v >> 16; p[3] = v >> 24; }
static uint32_t get_be32(const uint8_t *p) { return (uint32_t)p[0] << 24 | p[1] << 16 | p[2] << 8 | p[3]; }
static uint32_t get_le32(const uint8_t *p) { return (uint32_t)p[3] << 24 | p[2] << 16 | p[1] << 8 | p[0]; }

static void put_float(uint8_t *p, float f)
{
    uint32_t bits;
    memcpy(&bits, &f, 4);
    put_le32(p, bits);
}

static float get_float(const uint8_t *p)
{
    uint32_t bits = get_le32(p);
    float f;
    memcpy(&f, &bits, 4);
    return f;
}

/* value record (009 RS485ValueConverter): code 0x0F = integer (b1*256 + b2) * b3; float codes keep
 * the top 16 mantissa bits (b1, b2) and the exponent byte (b3), negative values use code + 1. */
static int put_value(uint8_t *p, double v, uint8_t code)
{
    if (code == 0x0F) {
        uint32_t n = v > 0 ? (uint32_t)v : 0, mul = 1;
        while (n / mul > 65535 && mul < 255) mul++;
        p[0] = 0x0F; p[1] = (n / mul) >> 8; p[2] = (n / mul) & 0xFF; p[3] = (uint8_t)mul;
        return 4;
    }
    float f = (float)(v < 0 ? -v : v);
    uint32_t bits;
    memcpy(&bits, &f, 4);
    p[0] = v < 0 ? code + 1 : code;
    p[1] = (bits >> 15) & 0xFF;
    p[2] = (bits >> 7) & 0xFF;
    p[3] = bits >> 23;
    return 4;
}

static int put_block(uint8_t *out, const block_t *b)
{
    out[0] = 0;
    for (int i = 0; i < b->n; i++) put_float(out + 1 + 4 * i, b->v[i]);
    return 1 + 4 * b->n;
}

static int days_in_month(int y, int m)
{
    static const int d[12] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    if (m == 2 && ((y % 4 == 0 && y % 100 != 0) || y % 400 == 0)) return 29;
    return d[m - 1];
}

/* ---- data file ---- */

static const char *data_file_path(char *buf, size_t size)
{
    const char *env = getenv("RS485_SERVICE_DEVICES");
    if (env && *env) return env;
    Dl_info info;
    if (dladdr((void *)&data_file_path, &info) && info.dli_fname) {
        snprintf(buf, size, "%s", info.dli_fname);
        char *slash = strrchr(buf, '/');
        if (slash) slash[1] = 0; else buf[0] = 0;
        strncat(buf, "RS485_Service.devices.txt", size - strlen(buf) - 1);
        return buf;
    }
    return "RS485_Service.devices.txt";
}

/* splits s at ';' into at most max trimmed fields */
static int split(char *s, char **f, int max)
{
    int n = 0;
    while (n < max) {
        while (*s == ' ' || *s == '\t') s++;
        f[n++] = s;
        char *semi = strchr(s, ';');
        char *end = semi ? semi : s + strlen(s);
        char *e = end;
        while (e > s && (e[-1] == ' ' || e[-1] == '\t')) e--;
        *e = 0;
        if (!semi) break;
        s = semi + 1;
    }
    return n;
}

static int parse_floats(const char *s, double *v, int max)
{
    int n = 0; char *end;
    while (n < max) {
        double d = strtod(s, &end);
        if (end == s) break;
        v[n++] = d; s = end;
    }
    return n;
}

static void fixed(char *dst, const char *src, int len)   /* pad with spaces / cut to len */
{
    int l = (int)strlen(src);
    for (int i = 0; i < len; i++) dst[i] = i < l ? src[i] : ' ';
    dst[len] = 0;
}

static void append(uint8_t *buf, int *len, int cap, const void *src, int n)
{
    if (*len + n > cap) return;
    memcpy(buf + *len, src, n);
    *len += n;
}

static void append_str(uint8_t *buf, int *len, int cap, const char *s)
{
    append(buf, len, cap, s, (int)strlen(s) + 1);
}

static void tracking18(char *out, char **f)
{
    fixed(out, f[0], 6); fixed(out + 6, f[1], 8); fixed(out + 14, f[2], 4);
}

static void build_ident(device_t *d)
{
    /* ModuleType\0 Fixed18\0 nComp {Name\0 [Fixed18\0]} nSw {Name\0 Ma Mi BuildHi BuildLo Author\0 Computer\0 Time\0} nHw {Name\0 Version} */
    uint8_t *b = d->ident; int n = 0;
    append_str(b, &n, MAXPAYLOAD, d->module);
    append_str(b, &n, MAXPAYLOAD, d->tracking);
    uint8_t c = d->comp_n; append(b, &n, MAXPAYLOAD, &c, 1);
    append(b, &n, MAXPAYLOAD, d->comp, d->comp_len);
    c = d->sw_n; append(b, &n, MAXPAYLOAD, &c, 1);
    append(b, &n, MAXPAYLOAD, d->sw, d->sw_len);
    c = d->hw_n; append(b, &n, MAXPAYLOAD, &c, 1);
    append(b, &n, MAXPAYLOAD, d->hw, d->hw_len);
    d->ident_len = n;
}

static void to_block(block_t *b, const double *v, int n, double scale)
{
    b->n = n;
    for (int i = 0; i < n; i++) b->v[i] = (float)(v[i] * scale);
}

static int parse_index(const char **s, int max)
{
    char *end;
    long i = strtol(*s, &end, 10);
    if (end == *s) return -1;
    *s = end;
    if (i < 0) i = -i;
    return i < max ? (int)i : -1;
}

/* energy manager configuration blob (87 bytes, the DOWNLOAD_BY_ID 0x0A layout) */
#define EMC_S0 1
#define EMC_DERATING_MODE 3
#define EMC_RIPPLE 4
#define EMC_NOMINAL 36
#define EMC_LIMIT 40
#define EMC_PID 44
#define EMC_RELAIS_MODE 56
#define EMC_PATTERNS 57
#define EMC_THRESHOLD_W 59
#define EMC_THRESHOLD_PERMILL 67
#define EMC_LATENCY 71
#define EMC_HOLD 79

static int parse_line(device_t *d, char *key, char *val)
{
    char *f[8]; double v[160]; int n;
    const char *p = val;
    if (!strcmp(key, "type")) { d->inverter = !strcmp(val, "inverter"); d->em = !strcmp(val, "energy_manager"); }
    else if (!strcmp(key, "module_type")) snprintf(d->module, sizeof d->module, "%s", val);
    else if (!strcmp(key, "tracking")) { if (split(val, f, 3) != 3) return 0; tracking18(d->tracking, f); }
    else if (!strcmp(key, "component")) {
        n = split(val, f, 4);
        append_str(d->comp, &d->comp_len, sizeof d->comp, f[0]);
        if (n == 4) { char t[19]; tracking18(t, f + 1); append_str(d->comp, &d->comp_len, sizeof d->comp, t); }
        else if (n != 1) return 0;
        d->comp_n++;
    }
    else if (!strcmp(key, "software")) {
        if (split(val, f, 7) != 7) return 0;
        uint8_t x[4]; int build = atoi(f[3]);
        x[0] = atoi(f[1]); x[1] = atoi(f[2]); x[2] = (build >> 8) & 0xFF; x[3] = build & 0xFF;
        append_str(d->sw, &d->sw_len, sizeof d->sw, f[0]);
        append(d->sw, &d->sw_len, sizeof d->sw, x, 4);
        for (int i = 4; i < 7; i++) append_str(d->sw, &d->sw_len, sizeof d->sw, f[i]);
        d->sw_n++;
    }
    else if (!strcmp(key, "hardware")) {
        if (split(val, f, 2) != 2) return 0;
        uint8_t x = atoi(f[1]);
        append_str(d->hw, &d->hw_len, sizeof d->hw, f[0]);
        append(d->hw, &d->hw_len, sizeof d->hw, &x, 1);
        d->hw_n++;
    }
    else if (!strcmp(key, "serial")) { fixed(d->serial, val, 20); d->has_serial = 1; }
    else if (!strcmp(key, "nominal_power")) { d->nominal = atof(val); d->has_nominal = 1; }
    else if (!strcmp(key, "datetime")) {
        if (!strcmp(val, "unset")) d->clock_set = 0;
        else if (!strncmp(val, "now", 3)) { d->clock_set = 1; d->clock_offset = atoll(val + 3); }
        else { int64_t t; if (!parse_datetime(val, &t)) return 0; d->clock_set = 1; d->clock_offset = t - local_naive_now(); }
    }
    else if (!strcmp(key, "uptime")) d->boot = mono_now() - atof(val);
    else if (!strcmp(key, "yield_total")) { d->total.n = 1; d->total.v[0] = (float)(atof(val) * 1000); d->has_total = 1; }
    else if (!strcmp(key, "year_values")) { n = parse_floats(val, v, 64); to_block(&d->years, v, n, 1000); d->has_years = 1; }
    else if (!strcmp(key, "month_values")) {
        int i = parse_index(&p, 20); if (i < 0) return 0;
        n = parse_floats(p, v, 12); if (n != 12) return 0;
        to_block(&d->months[i], v, n, 1000); d->has_months[i] = 1;
    }
    else if (!strcmp(key, "day_values")) {
        int i = parse_index(&p, 13); if (i < 0) return 0;
        n = parse_floats(p, v, 31);
        to_block(&d->dayvals[i], v, n, 1000); d->has_dayvals[i] = 1;
    }
    else if (!strcmp(key, "day_curve")) {
        int i = parse_index(&p, 31), hh, mm, used;
        if (i < 0 || sscanf(p, " %d:%d%n", &hh, &mm, &used) != 2) return 0;
        int first = (hh * 60 + mm) / 10;
        n = parse_floats(p + used, v, 144);
        block_t *b = &d->curves[i];
        b->n = 144;
        for (int k = 0; k < 144; k++) b->v[k] = 0;
        for (int k = 0; k < n && first + k < 144; k++) b->v[first + k] = (float)(v[k] / 6);
        d->has_curves[i] = 1;
    }
    else if (!strcmp(key, "error")) {
        /* index; state; class; count; start; end; text */
        if (d->nerrors >= 64 || split(val, f, 7) != 7) return 0;
        error_t *e = &d->errors[d->nerrors];
        e->index = atoi(f[0]); e->state = atoi(f[1]); e->cls = atoi(f[2]); e->count = atoi(f[3]);
        if (!parse_datetime(f[4], &e->start) || !parse_datetime(f[5], &e->end)) return 0;
        snprintf(e->text, sizeof e->text, "%s", f[6]);
        d->nerrors++;
    }
    else if (!strcmp(key, "country_code")) { d->country = !strcmp(val, "unset") ? 0xFFFF : (uint32_t)atoi(val); d->has_country = 1; }
    else if (!strcmp(key, "country_codes")) { n = parse_floats(val, v, 200); d->ncountries = n; for (int i = 0; i < n; i++) d->countries[i] = (uint32_t)v[i]; }
    else {
        /* measurement values */
        for (int m = 0; m < M_COUNT; m++)
            if (!strcmp(key, meas_key[m])) { d->meas[m] = atof(val); d->has_meas[m] = 1; return 1; }
        /* energy manager */
        uint8_t *c = d->emcfg;
        if (!strcmp(key, "em_s0_pulses_per_kwh")) put_le16(c + EMC_S0, atoi(val));
        else if (!strcmp(key, "em_derating_mode")) c[EMC_DERATING_MODE] = atoi(val);
        else if (!strcmp(key, "em_ripple_values")) {
            if (parse_floats(val, v, 16) != 16) return 0;
            for (int i = 0; i < 16; i++) put_le16(c + EMC_RIPPLE + 2 * i, (uint16_t)(int16_t)v[i]);
        }
        else if (!strcmp(key, "em_nominal_power")) put_le32(c + EMC_NOMINAL, atoi(val));
        else if (!strcmp(key, "em_power_limit")) put_le32(c + EMC_LIMIT, atoi(val));
        else if (!strcmp(key, "em_control")) {
            if (parse_floats(val, v, 6) != 6) return 0;
            for (int i = 0; i < 6; i++) put_le16(c + EMC_PID + 2 * i, (uint16_t)v[i]);
        }
        else if (!strcmp(key, "em_relais_mode")) c[EMC_RELAIS_MODE] = atoi(val);
        else if (!strcmp(key, "em_relais_patterns")) put_le16(c + EMC_PATTERNS, (uint16_t)strtol(val, NULL, 0));
        else if (!strcmp(key, "em_relais_on") || !strcmp(key, "em_relais_off")) {
            int k = !strcmp(key, "em_relais_off");
            if (parse_floats(val, v, 4) != 4) return 0;
            put_le32(c + EMC_THRESHOLD_W + 4 * k, (uint32_t)v[0]);
            put_le16(c + EMC_THRESHOLD_PERMILL + 2 * k, (uint16_t)v[1]);
            put_le32(c + EMC_LATENCY + 4 * k, (uint32_t)v[2]);
            put_le32(c + EMC_HOLD + 4 * k, (uint32_t)v[3]);
        }
        else if (!strcmp(key, "em_s0_power")) d->em_s0 = atoi(val);
        else if (!strcmp(key, "em_injected_power")) d->em_injected = atoi(val);
        else if (!strcmp(key, "em_consumed_power")) d->em_consumed = atoi(val);
        else if (!strcmp(key, "em_relais_state")) d->em_relais_state = atoi(val);
        else if (!strcmp(key, "em_derating_value")) d->em_derating_permill = atoi(val);
        else if (!strcmp(key, "em_ripple_code")) d->em_ripple_code = atoi(val);
        else if (!strcmp(key, "em_relais_history")) { n = parse_floats(val, v, 144); to_block(&d->em_history, v, n, 1); }
        else return 0;
    }
    return 1;
}

static void finish_device(device_t *d)
{
    if (d) build_ident(d);
}

static void load_devices(void)
{
    char buf[4096];
    const char *path = data_file_path(buf, sizeof buf);
    FILE *fp = fopen(path, "r");
    loaded = 1;
    if (!fp) {
        fprintf(stderr, "RS485_Service stand-in: cannot read %s, the bus is empty\n", path);
        return;
    }
    char line[4096]; int lineno = 0;
    device_t *d = NULL, *y = NULL; int a = 0;
    while (fgets(line, sizeof line, fp)) {
        lineno++;
        char *s = line;
        s[strcspn(s, "\r\n")] = 0;
        while (*s == ' ' || *s == '\t') s++;
        if (!*s || *s == '#') continue;
        char *val = s + strcspn(s, " \t");
        if (*val) *val++ = 0;
        while (*val == ' ' || *val == '\t') val++;
        char *e = val + strlen(val);
        while (e > val && (e[-1] == ' ' || e[-1] == '\t')) *--e = 0;
        if (!strcmp(s, "device")) {
            finish_device(d);
            a = atoi(val); y = NULL;
            if (a < 1 || a > 255) { d = NULL; fprintf(stderr, "%s:%d: bad address\n", path, lineno); continue; }
            free(devices[a]);
            d = devices[a] = calloc(1, sizeof(device_t));
            d->boot = mono_now();
            d->clock_set = 1;
            d->country = 0xFFFF;
            fixed(d->tracking, "", 18);
            continue;
        }
        if (!strcmp(s, "em_series")) {
            int u = atoi(val);
            if (!d || !d->em || u < 0 || u > 3 || a + u > 255) { fprintf(stderr, "%s:%d: bad em_series\n", path, lineno); continue; }
            if (u == 0) y = d;
            else { free(em_series[a + u]); y = em_series[a + u] = calloc(1, sizeof(device_t)); y->em = 1; }
            continue;
        }
        if (!d || !parse_line(y ? y : d, s, val))
            fprintf(stderr, "%s:%d: line not understood: %s\n", path, lineno, s);
    }
    finish_device(d);
    fclose(fp);
}

/* ---- replies ---- */

static void clock_now(const device_t *d, struct tm *tm)
{
    time_t t = (time_t)(local_naive_now() + d->clock_offset);
    gmtime_r(&t, tm);
}

static uint32_t pack_time(int64_t naive_seconds)
{
    struct tm tm; time_t t = (time_t)naive_seconds;
    gmtime_r(&t, &tm);
    return (uint32_t)((tm.tm_year + 1900 - 2000) & 0x3F) | (uint32_t)(tm.tm_mon + 1) << 6 | (uint32_t)tm.tm_mday << 10
         | (uint32_t)tm.tm_hour << 15 | (uint32_t)tm.tm_min << 20 | (uint32_t)tm.tm_sec << 26;
}

static int put_time6(uint8_t *p, int64_t naive_seconds)
{
    struct tm tm; time_t t = (time_t)naive_seconds;
    gmtime_r(&t, &tm);
    p[0] = tm.tm_year + 1900 - 2000; p[1] = tm.tm_mon + 1; p[2] = tm.tm_mday;
    p[3] = tm.tm_hour; p[4] = tm.tm_min; p[5] = tm.tm_sec;
    return 6;
}

static int find_index(const uint8_t *ids, int n, uint8_t id)
{
    for (int i = 0; i < n; i++) if (ids[i] == id) return i;
    return -1;
}

/* yield memory block for an id, NULL if the id is no yield id; fills defaults of never written slots */
static block_t *yield_block(device_t *d, uint8_t id, int *max_n, int *exact)
{
    int i;
    *exact = 1;
    if (id == ID_TOTAL) { if (!d->has_total) { d->total.n = 1; d->total.v[0] = 0; } *max_n = 1; return &d->total; }
    if (id == ID_YEARS) { *max_n = 64; *exact = 0; return &d->years; }
    if (id <= ID_MONTHS_FIRST && id > ID_MONTHS_FIRST - 20) {
        i = ID_MONTHS_FIRST - id;
        if (!d->has_months[i]) d->months[i].n = 12;
        *max_n = 12; return &d->months[i];
    }
    if ((i = find_index(ids_dayvals, 13, id)) >= 0) {
        struct tm tm; clock_now(d, &tm);
        int m = tm.tm_mon - i, y = tm.tm_year + 1900;
        while (m < 0) { m += 12; y--; }
        if (!d->has_dayvals[i] || d->dayvals[i].n > days_in_month(y, m + 1)) d->dayvals[i].n = days_in_month(y, m + 1);
        *max_n = 31; *exact = 0; return &d->dayvals[i];
    }
    if ((i = find_index(ids_curves, 31, id)) >= 0) {
        if (!d->has_curves[i]) d->curves[i].n = 144;
        *max_n = 144; return &d->curves[i];
    }
    return NULL;
}

static void factory_reset(device_t *d)
{
    d->country = 0xFFFF;
}

/* fills rx for a device present on the bus; returns the response code */
static int answer(device_t *d, uint8_t svc, const uint8_t *req, int reqlen, uint8_t *out, int *outlen)
{
    uint8_t id = reqlen > 0 ? req[0] : 0;
    int n = 0;
    switch (svc) {
    case SVC_RESET:
        d->boot = mono_now();
        break;
    case SVC_IDENT:
        memcpy(out, d->ident, d->ident_len);
        n = d->ident_len;
        break;
    case SVC_ERRBUF:
        for (int i = 0; i < d->nerrors; i++) { put_be32(out + n, d->errors[i].index); out[n + 4] = 0; n += 5; }
        break;
    case SVC_ERRENV: {
        uint32_t index = reqlen >= 4 ? get_be32(req) : 0xFFFFFFFF;
        error_t *e = NULL;
        for (int i = 0; i < d->nerrors; i++) if (d->errors[i].index == index) e = &d->errors[i];
        if (!e) return RC_OUT_OF_RANGE;
        memset(out, 0, 11);
        put_be32(out, index);
        out[5] = (uint8_t)(e->state << 4 | (e->cls & 0x0F));
        out[6] = (uint8_t)(e->count > 0 ? e->count - 1 : 0);
        put_be32(out + 7, pack_time(e->start));
        n = 11;
        break;
    }
    case SVC_ERRCLEAR:
        for (int i = 0; i < d->nerrors; i++) d->errors[i].state = 3;   /* marked deleted */
        break;
    case SVC_READ: {
        int m = -1;
        out[0] = 0; n = 1;
        if (id == 0x1D) {
            if (!d->has_nominal) return RC_OUT_OF_RANGE;
            n += put_value(out + n, d->nominal, 0x0F);
            break;
        }
        switch (id) {
        case 0x22: m = M_DCP; break;
        case 0x23: m = M_DCV; break;
        case 0x24: m = M_DCI; break;
        case 0x29: m = M_ACP; break;
        case 0x51: m = M_ACV1; break;
        case 0x52: m = M_ACV2; break;
        case 0x53: m = M_ACV3; break;
        case 0x3C: m = M_DAY; break;
        }
        if (m < 0 || !d->has_meas[m]) return RC_OUT_OF_RANGE;
        n += put_value(out + n, d->meas[m], meas_code[m]);
        if (m == M_ACV1 && d->has_meas[M_ACF]) n += put_value(out + n, d->meas[M_ACF], meas_code[M_ACF]);
        break;
    }
    case SVC_GET:
        if (!d->inverter) return RC_OUT_OF_RANGE;
        out[0] = 0; n = 1;
        if (id == 0x32) n += put_value(out + n, d->country, 0x0F);
        else if (id == 0x33) for (int i = 0; i < d->ncountries && n + 4 <= MAXPAYLOAD; i++) n += put_value(out + n, d->countries[i], 0x0F);
        else return RC_OUT_OF_RANGE;
        break;
    case SVC_WRITE: {
        uint32_t value = reqlen >= 5 ? get_be32(req + 1) : 0;
        if (id == 0x0B && d->inverter) {
            int ok = value == 0xFFFF;
            for (int i = 0; i < d->ncountries; i++) if (d->countries[i] == value) ok = 1;
            if (!ok) return RC_OUT_OF_RANGE;
            d->country = value;
        } else if (id == 0x01 && value == 0x55555555) factory_reset(d);
        else if (id == 0xFF) d->gateway = value;
        else return RC_OUT_OF_RANGE;
        break;
    }
    case SVC_UPLOAD: {
        int max_n, exact;
        block_t *b;
        if (id == 0x09) {
            if (!d->has_serial) return RC_OUT_OF_RANGE;
            out[0] = 0; memcpy(out + 1, d->serial, 20); n = 21;
        } else if (id == 0x05) {
            struct tm tm; clock_now(d, &tm);
            out[0] = 0; out[1] = tm.tm_year + 1900 - 2000; out[2] = tm.tm_mon + 1; out[3] = tm.tm_mday;
            out[4] = tm.tm_hour; out[5] = tm.tm_min; out[6] = tm.tm_sec; out[7] = d->clock_set ? 1 : 0;
            if (!d->clock_set) memset(out + 1, 0, 6);
            n = 8;
        } else if (id == 0x08) {
            out[0] = 0; put_be32(out + 1, (uint32_t)(int64_t)((mono_now() - d->boot) * 1000)); n = 5;
        } else if ((d->inverter || d->em) && (b = yield_block(d, id, &max_n, &exact)) != NULL) {
            n = put_block(out, b);
        } else if (d->em && id == 0x0A) {
            out[0] = 0; memcpy(out + 1, d->emcfg, 87); n = 88;
        } else if (d->em && id == 0x0B) {
            n = put_block(out, &d->em_history);
        } else if (d->em && id == 0x0D) {
            int32_t plant = 0; int inverters = 0;
            for (int a = 0; a < 256; a++)
                if (devices[a] && devices[a]->inverter) { inverters++; plant += (int32_t)devices[a]->meas[M_ACP]; }
            const uint8_t *c = d->emcfg;
            out[0] = 0;
            put_le32(out + 1, plant); put_le32(out + 5, d->em_s0);
            put_le32(out + 9, d->em_injected); put_le32(out + 13, d->em_consumed);
            out[17] = c[EMC_RELAIS_MODE];
            memcpy(out + 18, c + EMC_THRESHOLD_W, 4); memcpy(out + 22, c + EMC_THRESHOLD_W + 4, 4);
            out[26] = d->em_relais_state;
            out[27] = c[EMC_DERATING_MODE];
            memcpy(out + 28, c + EMC_LIMIT, 4);
            put_le16(out + 32, d->em_derating_permill);
            out[34] = d->em_ripple_code;
            out[35] = inverters;
            n = 36;
        } else return RC_OUT_OF_RANGE;
        break;
    }
    case SVC_DOWNLOAD: {
        int max_n, exact, len = reqlen - 1;
        const uint8_t *data = req + 1;
        block_t *b;
        if (len < 0) return RC_WRITE_SIZE;
        if (id == 0x05) {
            if (len != 6) return RC_WRITE_SIZE;
            d->clock_offset = naive(2000 + data[0], data[1], data[2], data[3], data[4], data[5]) - local_naive_now();
            d->clock_set = 1;
        } else if ((d->inverter || d->em) && (b = yield_block(d, id, &max_n, &exact)) != NULL) {
            if (len % 4 || len / 4 > max_n || (exact && len / 4 != max_n)) return RC_WRITE_SIZE;
            b->n = len / 4;
            for (int i = 0; i < b->n; i++) b->v[i] = get_float(data + 4 * i);
            if (id == ID_TOTAL) d->has_total = 1;
            else if (id == ID_YEARS) d->has_years = 1;
            else if (id <= ID_MONTHS_FIRST && id > ID_MONTHS_FIRST - 20) d->has_months[ID_MONTHS_FIRST - id] = 1;
            else if (find_index(ids_dayvals, 13, id) >= 0) d->has_dayvals[find_index(ids_dayvals, 13, id)] = 1;
            else d->has_curves[find_index(ids_curves, 31, id)] = 1;
        } else if (d->em && id == 0x0A) {
            if (len != 87) return RC_WRITE_SIZE;
            if (data[0] != 0) return RC_OUT_OF_RANGE;
            memcpy(d->emcfg, data, 87);
        } else return RC_OUT_OF_RANGE;
        break;
    }
    case SVC_UPLOAD_INTERN:
        if (id == 0x09) {
            /* send-handler table: [3 any][memory size][code id]...[count] */
            static const uint8_t table[][2] = { { SVC_UPLOAD, 0x05 }, { SVC_UPLOAD, 0x08 }, { HANDLER_ERRORMEMORY, ERRORMEMORY_ID } };
            memset(out, 0, 4);
            out[3] = 64;
            n = 4;
            for (int i = 0; i < 3; i++) { out[n++] = table[i][0]; out[n++] = table[i][1]; }
            out[n++] = 3;
        } else if (id == ERRORMEMORY_ID) {
            /* [3 any][ignored][count] records: severity start6 end6 count index active text\0 */
            int count = 0;
            memset(out, 0, 5);
            n = 5;
            for (int i = 0; i < d->nerrors; i++) {
                error_t *e = &d->errors[i];
                int need = 16 + (int)strlen(e->text) + 1;
                if (n + need > MAXPAYLOAD) break;
                out[n++] = e->cls <= 2 ? 1 : e->cls <= 4 ? 2 : 3;
                n += put_time6(out + n, e->start);
                n += put_time6(out + n, e->end);
                out[n++] = (uint8_t)e->count;
                out[n++] = (uint8_t)e->index;
                out[n++] = e->state == 3 ? 0 : 1;
                memcpy(out + n, e->text, strlen(e->text) + 1);
                n += (int)strlen(e->text) + 1;
                count++;
            }
            out[4] = (uint8_t)count;
        } else return RC_OUT_OF_RANGE;
        break;
    default:   /* diagnostic services, by-address transfers, bootloader connect */
        return RC_NOT_SUPPORTED;
    }
    *outlen = n;
    return RC_OK;
}

/* ---- exported functions ---- */

EXPORT int32_t RS485Service_start(const char *port, uint8_t masterAddress)
{
    if (!port || !*port) return CALL_INVALID_COMPORT;
    pthread_mutex_lock(&lock);
    if (!loaded) load_devices();
    started++;
    master_address = masterAddress;
    pthread_mutex_unlock(&lock);
    return CALL_OK;
}

EXPORT void RS485Service_stop(void)
{
    pthread_mutex_lock(&lock);
    if (started > 0) started--;
    pthread_mutex_unlock(&lock);
}

EXPORT int32_t RS485Service_getAuthorizationLevel(void) { return auth_level; }
EXPORT int32_t RS485Service_setAuthorizationLevel(int32_t level) { auth_level = level; return CALL_OK; }
EXPORT uint8_t RS485Service_getMaxAttempts(void) { return max_attempts; }

EXPORT int32_t RS485Service_setMaxAttempts(uint8_t attempts)
{
    if (attempts == 0) return CALL_INVALID_ATTEMPTS;
    max_attempts = attempts;
    return CALL_OK;
}

/* request encoding in tx: ServiceCode, ReceiverAddress = slave, payload = [id][arguments] */
static int32_t gen(RS485Transaction_t *t, uint8_t slave, uint8_t svc, const uint8_t *args, int len)
{
    if (!t || !t->pPayload) return CALL_INVALID_BUFFERADDRESS;
    if (!started) return CALL_NOT_INITIALIZED;
    t->ServiceCode = svc;
    t->AuthLevel = (uint8_t)auth_level;
    t->ResponseCode = RC_OK;
    t->SenderAddress = master_address;
    t->ReceiverAddress = slave;
    t->inProgress = 0;
    t->initialCall = 1;
    if (len > MAXPAYLOAD) { t->PayloadLength = 0xFFFF; return CALL_OK; }   /* refused by the device as too long */
    if (len > 0) memcpy(t->pPayload, args, len);
    t->PayloadLength = (uint16_t)len;
    return CALL_OK;
}

static int32_t gen_id_value(RS485Transaction_t *t, uint8_t slave, uint8_t svc, uint8_t id, int with_value, uint32_t value)
{
    uint8_t a[5] = { id };
    put_be32(a + 1, value);
    return gen(t, slave, svc, a, with_value ? 5 : 1);
}

EXPORT int32_t RS485Service_genReset(RS485Transaction_t *t, uint8_t s) { return gen(t, s, SVC_RESET, NULL, 0); }
EXPORT int32_t RS485Service_genReadIdentification(RS485Transaction_t *t, uint8_t s) { return gen(t, s, SVC_IDENT, NULL, 0); }
EXPORT int32_t RS485Service_genReadDiagnosticServices(RS485Transaction_t *t, uint8_t s) { return gen(t, s, SVC_DIAG, NULL, 0); }
EXPORT int32_t RS485Service_genReadErrorBuffer(RS485Transaction_t *t, uint8_t s) { return gen(t, s, SVC_ERRBUF, NULL, 0); }
EXPORT int32_t RS485Service_genClearErrorBuffer(RS485Transaction_t *t, uint8_t s) { return gen(t, s, SVC_ERRCLEAR, NULL, 0); }

EXPORT int32_t RS485Service_genReadErrorBufferEnvData(RS485Transaction_t *t, uint8_t s, uint32_t errorCode)
{
    uint8_t a[4];
    put_be32(a, errorCode);
    return gen(t, s, SVC_ERRENV, a, 4);
}

EXPORT int32_t RS485Service_genReadDataByID(RS485Transaction_t *t, uint8_t s, uint8_t id) { return gen_id_value(t, s, SVC_READ, id, 0, 0); }
EXPORT int32_t RS485Service_genWriteDataByID(RS485Transaction_t *t, uint8_t s, uint8_t id, uint32_t v) { return gen_id_value(t, s, SVC_WRITE, id, 1, v); }
EXPORT int32_t RS485Service_genGetDataByID(RS485Transaction_t *t, uint8_t s, uint8_t id) { return gen_id_value(t, s, SVC_GET, id, 0, 0); }
EXPORT int32_t RS485Service_genUploadDataByID(RS485Transaction_t *t, uint8_t s, uint8_t id) { return gen_id_value(t, s, SVC_UPLOAD, id, 0, 0); }
EXPORT int32_t RS485Service_genUploadInternByID(RS485Transaction_t *t, uint8_t s, uint8_t id) { return gen_id_value(t, s, SVC_UPLOAD_INTERN, id, 0, 0); }

EXPORT int32_t RS485Service_genDownloadDataByID(RS485Transaction_t *t, uint8_t s, uint8_t id, uint16_t len, const uint8_t *data)
{
    if (len && !data) return CALL_INVALID_BUFFERADDRESS;
    if (!t || !t->pPayload) return CALL_INVALID_BUFFERADDRESS;
    if (1 + (int)len > MAXPAYLOAD) return gen(t, s, SVC_DOWNLOAD, NULL, MAXPAYLOAD + 1);
    int32_t r = gen(t, s, SVC_DOWNLOAD, &id, 1);
    if (r == CALL_OK) { memcpy(t->pPayload + 1, data, len); t->PayloadLength = 1 + len; }
    return r;
}

EXPORT int32_t RS485Service_genDownloadDataByAddress(RS485Transaction_t *t, uint8_t s, uint32_t addr, uint16_t len, const uint8_t *data)
{
    (void)addr; (void)len; (void)data;
    return gen(t, s, SVC_DOWNLOAD_ADDR, NULL, 0);
}

EXPORT int32_t RS485Service_genUploadDataByAddress(RS485Transaction_t *t, uint8_t s, uint32_t addr, uint16_t len)
{
    (void)addr; (void)len;
    return gen(t, s, SVC_UPLOAD_ADDR, NULL, 0);
}

EXPORT int32_t RS485Service_genBootloaderConnect(RS485Transaction_t *t, uint8_t s, const uint8_t *header)
{
    (void)header;
    return gen(t, s, SVC_BOOT_CONNECT, NULL, 0);
}

EXPORT int32_t RS485Service_MasterRequest_threadsafe(RS485Transaction_t *tx, RS485Transaction_t *rx)
{
    if (!tx || !rx || !tx->pPayload || !rx->pPayload) return CALL_INVALID_BUFFERADDRESS;
    pthread_mutex_lock(&lock);
    if (!started) { pthread_mutex_unlock(&lock); return CALL_NOT_INITIALIZED; }
    uint8_t slave = tx->ReceiverAddress;
    device_t *d = devices[slave];
    int outlen = 0, code, max_n, exact;
    /* an energy manager's series 1..3 answer yield reads and writes only */
    if (!d && em_series[slave] && (tx->ServiceCode == SVC_UPLOAD || tx->ServiceCode == SVC_DOWNLOAD)
        && tx->PayloadLength > 0 && yield_block(em_series[slave], tx->pPayload[0], &max_n, &exact))
        d = em_series[slave];
    if (!d) code = RC_NO_RESPONSE;
    else if (tx->PayloadLength > MAXPAYLOAD) code = RC_WRITE_SIZE;
    else {
        /* the request is copied first, in case tx and rx point at one buffer */
        uint8_t req[MAXPAYLOAD];
        memcpy(req, tx->pPayload, tx->PayloadLength);
        code = answer(d, tx->ServiceCode, req, tx->PayloadLength, rx->pPayload, &outlen);
        if (code != RC_OK) outlen = 0;
    }
    rx->ServiceCode = tx->ServiceCode | 0x01;
    rx->AuthLevel = (uint8_t)auth_level;
    rx->ResponseCode = (uint8_t)code;
    rx->SenderAddress = slave;
    rx->ReceiverAddress = master_address;
    rx->PayloadLength = (uint16_t)outlen;
    rx->inProgress = 0;
    rx->initialCall = 0;
    pthread_mutex_unlock(&lock);
    return CALL_OK;
}

/* ---- bootloading ----
 * Runs the transfer on the caller's thread and reports through the callback: CONNECTING, then
 * BOOTLOADING per block with the progress in percent, then FINISHED (or CORRUPT for empty data);
 * a callback answering 0 stops it. Returns 1 (started and run to its end). upd is not read after
 * the final callback. */

EXPORT uint8_t RS485Bootloader_performBootloading(uint8_t slave, const uint8_t *upd, uint32_t len, RS485_BootloaderCallback_t cb)
{
    if (!cb || (len && !upd) || !started) return 0;
    pthread_mutex_lock(&lock);
    int present = devices[slave] != NULL;
    pthread_mutex_unlock(&lock);

    if (!present) {
        /* nobody answers the connect request: keep trying until the caller gives up */
        for (int i = 0; i < 120; i++) {
            if (!cb(BL_CONNECTING, RC_NO_RESPONSE, 0)) return 1;
            sleep(1);
        }
        cb(BL_CORRUPT, RC_NO_RESPONSE, 0);
        return 1;
    }
    if (!cb(BL_CONNECTING, RC_OK, 0)) return 1;
    if (len == 0) { cb(BL_CORRUPT, RC_OK, 0); return 1; }   /* nothing to flash */

    /* blocks of at least 256 bytes, at most 50 of them */
    uint32_t block = len / 50 > 256 ? len / 50 : 256, sent = 0;
    while (sent < len) {
        sent += len - sent < block ? len - sent : block;
        usleep(20000);
        if (!cb(BL_BOOTLOADING, RC_OK, (float)(100.0 * sent / len))) return 1;
    }
    pthread_mutex_lock(&lock);
    if (devices[slave]) devices[slave]->boot = mono_now();   /* restarts with the new firmware */
    pthread_mutex_unlock(&lock);
    cb(BL_FINISHED, RC_OK, 100);
    return 1;
}
