/*
 * STAND-IN for Windows' user32.dll, for running the program under Mono on Linux, where Mono
 * finds this library as libuser32.so on LD_LIBRARY_PATH. It holds only the functions that the
 * program calls. It keeps the low-level hooks, WinEvent hooks and hotkeys that are registered, and
 * plays the keyboard and mouse: device input lines are read from the file or FIFO named by
 * WINSTUB_INPUT, one event a line:
 *     key <vk> down|up            a key, by its virtual-key code
 *     mouse <message> <x> <y> [n] a mouse message (0x201 or 513 is a left button down); n is the
 *                                 X button (1 or 2) for the X button messages
 *     foreground <pid>            the window of that process comes to the foreground
 * Input that the program injects with SendInput takes the same way. Each event is handed to the hooks, newest first, as Windows does; a hook that answers nonzero
 * blocks it, and so does a registered hotkey that the key completes. The outcome of each event
 * ("blocked" or "passed") is written as a line to the file named by WINSTUB_OUTPUT, or to stderr.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <unistd.h>
#include <pthread.h>
#include <time.h>

typedef intptr_t (*HOOKPROC)(int code, intptr_t wparam, intptr_t lparam);
typedef void (*WINEVENTPROC)(intptr_t hook, uint32_t event, intptr_t hwnd, int32_t obj, int32_t child, int32_t thread, int32_t time);

typedef struct { int32_t vkCode, scanCode, flags, time; intptr_t extra; } KBDLLHOOKSTRUCT;
typedef struct { int32_t x, y; uint32_t mouseData, flags, time; intptr_t extra; } MSLLHOOKSTRUCT;
typedef struct { int32_t left, top, right, bottom; } RECT;

#define MAX_ITEMS 64
#define WH_KEYBOARD_LL 13
#define WH_MOUSE_LL 14
#define FAKE_WINDOW_BASE 0x40000000
#define MOD_ALT 1
#define MOD_CONTROL 2
#define MOD_SHIFT 4
#define MOD_WIN 8

static struct { int used, type; HOOKPROC proc; } hooks[MAX_ITEMS];
static struct { int used; uint32_t event; WINEVENTPROC proc; } winevents[MAX_ITEMS];
static struct { int used; intptr_t hwnd; int id; uint32_t mods, vk; } hotkeys[MAX_ITEMS];
static unsigned char keydown[256], toggled[256];
static intptr_t foreground = 0;
static int32_t cursor_x = 0, cursor_y = 0;
static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static pthread_t reader;
static int reader_started = 0;

static uint32_t now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

static void report(const char *line, int blocked)
{
    const char *path = getenv("WINSTUB_OUTPUT");
    FILE *out = path ? fopen(path, "a") : stderr;
    if (!out) return;
    fprintf(out, "%s %s\n", line, blocked ? "blocked" : "passed");
    if (out != stderr) fclose(out); else fflush(out);
}

/* Hands the event to the hooks of one type, newest first; nonzero when one of them blocks it. */
static int call_hooks(int type, intptr_t wparam, void *info)
{
    for (int i = MAX_ITEMS - 1; i >= 0; i--) {
        if (hooks[i].used && hooks[i].type == type && hooks[i].proc(0, wparam, (intptr_t)info) != 0)
            return 1;
    }
    return 0;
}

static uint32_t held_modifiers(void)
{
    return (keydown[0x12] ? MOD_ALT : 0) | (keydown[0x11] ? MOD_CONTROL : 0) | (keydown[0x10] ? MOD_SHIFT : 0) | ((keydown[0x5B] || keydown[0x5C]) ? MOD_WIN : 0);
}

static void set_key(int vk, int down)
{
    keydown[vk] = (unsigned char)down;
    /* The left and right modifier keys also move the generic Shift, Ctrl and Alt. */
    if (vk == 0xA0 || vk == 0xA1) keydown[0x10] = keydown[0xA0] | keydown[0xA1];
    if (vk == 0xA2 || vk == 0xA3) keydown[0x11] = keydown[0xA2] | keydown[0xA3];
    if (vk == 0xA4 || vk == 0xA5) keydown[0x12] = keydown[0xA4] | keydown[0xA5];
}

static int key_event(int vk, int down)
{
    KBDLLHOOKSTRUCT info = { vk & 0xFF, 0, down ? 0 : 0x80, (int32_t)now_ms(), 0 };
    int alt = keydown[0x12] || vk == 0x12 || vk == 0xA4 || vk == 0xA5;
    intptr_t msg = down ? (alt ? 0x104 : 0x100) : (alt ? 0x105 : 0x101);
    /* The key state is the device's: it changes whether or not the event is blocked. */
    set_key(vk & 0xFF, down);
    int blocked = call_hooks(WH_KEYBOARD_LL, msg, &info);
    if (!blocked && down) {
        uint32_t mods = held_modifiers();
        for (int i = 0; i < MAX_ITEMS; i++)
            if (hotkeys[i].used && hotkeys[i].vk == (uint32_t)vk && (hotkeys[i].mods & 0xF) == mods) blocked = 1;
        toggled[vk & 0xFF] ^= 1;
    }
    return blocked;
}

static int mouse_event(int message, int x, int y, int xbutton)
{
    MSLLHOOKSTRUCT info = { x, y, (uint32_t)xbutton << 16, 0, now_ms(), 0 };
    cursor_x = x;
    cursor_y = y;
    return call_hooks(WH_MOUSE_LL, message, &info);
}

static void set_foreground(intptr_t hwnd)
{
    foreground = hwnd;
    for (int i = 0; i < MAX_ITEMS; i++)
        if (winevents[i].used && winevents[i].event == 3) winevents[i].proc((intptr_t)(i + 1), 3, hwnd, 0, 0, 0, (int32_t)now_ms());
}

static void handle_line(char *line)
{
    char word[32] = "", arg[32] = "";
    long a = 0, b = 0, c = 0, d = 0;
    line[strcspn(line, "\r\n")] = 0;
    if (sscanf(line, "%31s", word) != 1) return;
    pthread_mutex_lock(&lock);
    if (strcmp(word, "key") == 0 && sscanf(line, "%*s %li %31s", &a, arg) == 2) {
        report(line, key_event((int)a, strcmp(arg, "down") == 0));
    } else if (strcmp(word, "mouse") == 0 && sscanf(line, "%*s %li %li %li %li", &a, &b, &c, &d) >= 3) {
        report(line, mouse_event((int)a, (int)b, (int)c, (int)d));
    } else if (strcmp(word, "foreground") == 0 && sscanf(line, "%*s %li", &a) == 1) {
        set_foreground(FAKE_WINDOW_BASE + a);
        report(line, 0);
    }
    pthread_mutex_unlock(&lock);
}

/* Each line is handled on a thread of its own that ends with it: a thread that has called into
 * the program's runtime stays known to it until it ends, and would keep the process alive. */
static void *handle_line_thread(void *line)
{
    handle_line(line);
    free(line);
    return NULL;
}

/* Reads the device input as it comes: a file is followed as it grows, and a FIFO is opened
 * again for each writer. */
static void *read_input(void *unused)
{
    const char *path = getenv("WINSTUB_INPUT");
    char line[256];
    (void)unused;
    for (;;) {
        FILE *in = fopen(path, "r");
        if (!in) { sleep(1); continue; }
        for (;;) {
            if (fgets(line, sizeof line, in)) {
                pthread_t worker;
                if (pthread_create(&worker, NULL, handle_line_thread, strdup(line)) == 0) pthread_join(worker, NULL);
            }
            else { clearerr(in); usleep(50000); }
        }
    }
    return NULL;
}

static void start_reader(void)
{
    if (reader_started || !getenv("WINSTUB_INPUT")) return;
    reader_started = 1;
    pthread_create(&reader, NULL, read_input, NULL);
}

static intptr_t add_hook(int type, HOOKPROC proc)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_ITEMS; i++) {
        if (!hooks[i].used) {
            hooks[i].used = 1; hooks[i].type = type; hooks[i].proc = proc;
            start_reader();
            pthread_mutex_unlock(&lock);
            return (intptr_t)(i + 1);
        }
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

intptr_t SetWindowsHookEx(int type, HOOKPROC proc, intptr_t module, uint32_t thread)
{
    (void)module; (void)thread;
    return (type == WH_KEYBOARD_LL || type == WH_MOUSE_LL) ? add_hook(type, proc) : 0;
}

int UnhookWindowsHookEx(intptr_t hook)
{
    if (hook < 1 || hook > MAX_ITEMS || !hooks[hook - 1].used) return 0;
    pthread_mutex_lock(&lock);
    hooks[hook - 1].used = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* The dispatcher itself goes on to the next hook, so passing the event on answers 0. */
intptr_t CallNextHookEx(intptr_t hook, int code, intptr_t wparam, intptr_t lparam)
{
    (void)hook; (void)code; (void)wparam; (void)lparam;
    return 0;
}

intptr_t SetWinEventHook(uint32_t min, uint32_t max, intptr_t module, WINEVENTPROC proc, int pid, int thread, uint32_t flags)
{
    (void)max; (void)module; (void)pid; (void)thread; (void)flags;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_ITEMS; i++) {
        if (!winevents[i].used) {
            winevents[i].used = 1; winevents[i].event = min; winevents[i].proc = proc;
            start_reader();
            pthread_mutex_unlock(&lock);
            return (intptr_t)(i + 1);
        }
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

int UnhookWinEvent(intptr_t hook)
{
    if (hook < 1 || hook > MAX_ITEMS) return 0;
    winevents[hook - 1].used = 0;
    return 1;
}

int RegisterHotKey(intptr_t hwnd, int id, uint32_t mods, uint32_t vk)
{
    int free_slot = -1;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_ITEMS; i++) {
        /* As on Windows, a combination that is already registered cannot be taken again. */
        if (hotkeys[i].used && hotkeys[i].vk == vk && (hotkeys[i].mods & 0xF) == (mods & 0xF)) { pthread_mutex_unlock(&lock); return 0; }
        if (!hotkeys[i].used && free_slot < 0) free_slot = i;
    }
    if (free_slot >= 0) {
        hotkeys[free_slot].used = 1; hotkeys[free_slot].hwnd = hwnd; hotkeys[free_slot].id = id;
        hotkeys[free_slot].mods = mods; hotkeys[free_slot].vk = vk;
    }
    pthread_mutex_unlock(&lock);
    return free_slot >= 0;
}

int UnregisterHotKey(intptr_t hwnd, int id)
{
    int found = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_ITEMS; i++)
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) { hotkeys[i].used = 0; found = 1; }
    pthread_mutex_unlock(&lock);
    return found;
}

/* The high bit is set while the key is down, the low bit while a toggle key is on. */
short GetKeyState(int vk)
{
    return (short)((keydown[vk & 0xFF] ? 0x8000 : 0) | toggled[vk & 0xFF]);
}

short GetAsyncKeyState(int vk)
{
    return (short)(keydown[vk & 0xFF] ? 0x8000 : 0);
}

intptr_t GetForegroundWindow(void)
{
    return foreground;
}

int SetForegroundWindow(intptr_t hwnd)
{
    if (hwnd == 0) return 0;
    pthread_mutex_lock(&lock);
    set_foreground(hwnd);
    pthread_mutex_unlock(&lock);
    return 1;
}

int BringWindowToTop(intptr_t hwnd)
{
    return SetForegroundWindow(hwnd);
}

/* A foreground window named by its process fills the screen of this stand-in: 1280 by 1024. */
int GetWindowRect(intptr_t hwnd, RECT *rect)
{
    if (hwnd == 0) return 0;
    rect->left = 0; rect->top = 0; rect->right = 1280; rect->bottom = 1024;
    return 1;
}

uint32_t GetWindowThreadProcessId(intptr_t hwnd, uint32_t *pid)
{
    uint32_t id = hwnd >= FAKE_WINDOW_BASE ? (uint32_t)(hwnd - FAKE_WINDOW_BASE) : (uint32_t)getpid();
    if (pid) *pid = id;
    return id;
}

/* No other program's windows exist here, so no window is found by class or title. */
intptr_t FindWindow(const char *cls, const char *title)
{
    (void)cls; (void)title;
    return 0;
}

int ShowWindow(intptr_t hwnd, int cmd)
{
    (void)cmd;
    return hwnd != 0;
}

int LockWindowUpdate(intptr_t hwnd)
{
    (void)hwnd;
    return 1;
}

typedef struct {
    uint32_t type;
    union {
        struct { int32_t dx, dy; uint32_t data, flags, time; intptr_t extra; } mi;
        struct { uint16_t vk, scan; uint32_t flags, time; intptr_t extra; } ki;
    } u;
} INPUT;

/* Injected input goes through the hooks as device input does, and its outcome is reported the
 * same way. Mouse coordinates are on the stand-in's 1280 by 1024 screen. */
uint32_t SendInput(uint32_t count, INPUT *inputs, int size)
{
    static const struct { uint32_t flag; int message; } buttons[] = {
        { 0x0002, 0x201 }, { 0x0004, 0x202 }, { 0x0008, 0x204 }, { 0x0010, 0x205 }, { 0x0020, 0x207 },
        { 0x0040, 0x208 }, { 0x0080, 0x20B }, { 0x0100, 0x20C }, { 0x0800, 0x20A }, { 0x1000, 0x20E } };
    char line[64];
    if (size != (int)sizeof(INPUT)) return 0;
    pthread_mutex_lock(&lock);
    for (uint32_t i = 0; i < count; i++) {
        if (inputs[i].type == 1) {
            int down = !(inputs[i].u.ki.flags & 2);
            snprintf(line, sizeof line, "key %d %s", inputs[i].u.ki.vk, down ? "down" : "up");
            report(line, key_event(inputs[i].u.ki.vk, down));
        } else if (inputs[i].type == 0) {
            uint32_t flags = inputs[i].u.mi.flags;
            int x = cursor_x, y = cursor_y;
            if (flags & 0x8000) { x = inputs[i].u.mi.dx * 1280 / 65536; y = inputs[i].u.mi.dy * 1024 / 65536; }
            else if (flags & 0x0001) { x += inputs[i].u.mi.dx; y += inputs[i].u.mi.dy; }
            if (flags & 0x0001) {
                snprintf(line, sizeof line, "mouse 512 %d %d", x, y);
                report(line, mouse_event(0x200, x, y, 0));
            }
            for (unsigned b = 0; b < sizeof buttons / sizeof buttons[0]; b++) {
                if (!(flags & buttons[b].flag)) continue;
                snprintf(line, sizeof line, "mouse %d %d %d", buttons[b].message, x, y);
                report(line, mouse_event(buttons[b].message, x, y, (buttons[b].message == 0x20B || buttons[b].message == 0x20C) ? (int)inputs[i].u.mi.data : 0));
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return count;
}

/* Messages reach only the windows of Mono's own toolkit, which it delivers itself: a message
 * to a window of another process cannot be delivered here and is refused. */
int PostMessage(intptr_t hwnd, uint32_t msg, intptr_t wparam, intptr_t lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

int SendMessage(intptr_t hwnd, int msg, intptr_t wparam, intptr_t lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}
