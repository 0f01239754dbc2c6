/*
 * Stand-in for the data-acquisition boards and their driver DLLs: the simulated board that all
 * seven stand-in libraries share. There is no hardware behind it.
 *
 * Board: GetNumberOfBoards gives 1; each OpenBoardViaIndex(0) makes a new board in its power-on
 * state (memory off, outputs off, input mode SE, nothing running).
 * Interrupts: calls of the routine from the board's own thread. Sources: 1 end of sequence,
 * 2 timer/counter/watchdog (mask: 1 << unit), 4 analog input, 16 PLD FIFO overflow.
 * Digital I/O: four outputs; input i is wired to output i.
 * Analog inputs: 16-bit offset binary, 0x7FFF is 0 V. Channel c reads 0x7FFF + c * 0x0800, or the
 * code last written to analog output c. Input modes 1 (SE) and 2 (DIFF). Resolution 16.
 * Sequence: a block of sequenceBeforeInterrupt sequences every max(1 ms, sequenceBeforeInterrupt *
 * (channelCount * convertingTime + delayTime) us); four unread blocks and the next one overflows.
 * Units 0-2: function 0 counter, 1 timer, 2 watchdog. Time bases: 0 us, 1 ms, 2 s.
 *   Timer: counts down from the reload value by one a tick and reloads when it runs out.
 *   Watchdog: counts down once; when it runs out it expires (and interrupts) until triggered.
 *   Counter: each software trigger counts one event, up for direction 1, else down.
 *   Status: bit 0 running, bit 1 ran out (timer: since the last read; watchdog: expired).
 *   Software trigger status 1 after a trigger until read; counter "cleared" 1 after a clear.
 * TTL port: 16 lines, outputs once configured with 1; the lines read back the outputs.
 * Logic loading: a nonzero command starts a load, command 0 ends it. Status 0 idle, 1 loading,
 * 2 loaded. Firmware version: 0x00010000.
 * Return codes: 0 done; 1 handle not open; 2 parameter out of range; 3 refused in the current
 * state. ReadSequenceData: bytes copied, -1 when nothing is left to read, -2 on a bad call.
 */
#include "board_core.h"

#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_BOARDS 256
#define MAX_UNREAD 4
#define UNITS 3
#define FIRMWARE_VERSION 0x00010000u

enum { OK = 0, BAD_HANDLE = 1, BAD_PARAMETER = 2, REFUSED = 3 };

typedef struct {
    int function, running, interrupt, expired, ranOut, triggered, cleared, direction;
    uint16_t reload, value;
    uint64_t tick, next;
} unit_t;

typedef struct board {
    int open, closing, delivering, inputs;
    pthread_t thread, deliverer;
    pthread_cond_t cond;
    core_routine routine;
    uint8_t memory, outputs, mode;
    int written[16];
    uint16_t analogOutput[16];
    /* analog acquisition: 0 none, 1 sequence, 2 auto-refresh */
    int acquisition, waitTrigger;
    uint8_t count, channels[16];
    uint32_t sequenceCount, perInterrupt, done;
    uint64_t period, next, end;
    uint16_t *blocks[MAX_UNREAD];
    int unread;
    uint32_t *refresh;
    int endPending;
    uint16_t endValues[16];
    uint32_t endSize;
    unit_t units[UNITS];
    int ttlOutputs;
    uint16_t ttl;
    int logicState;
    uint32_t *logic, logicCount, logicRead;
} board_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static board_t *boards[MAX_BOARDS];

static uint64_t now_us(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint64_t)t.tv_sec * 1000000u + (uint64_t)t.tv_nsec / 1000u;
}

/* Finds an open board and takes the lock; NULL (lock not held) when h is not one. */
static board_t *enter(void *h)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_BOARDS; i++)
        if (h && boards[i] == h && boards[i]->open)
            return boards[i];
    pthread_mutex_unlock(&lock);
    return NULL;
}

static int16_t leave(int16_t code)
{
    pthread_mutex_unlock(&lock);
    return code;
}

#define ENTER(b, h) board_t *b = enter(h); if (!b) return BAD_HANDLE

/* Waits until no interrupt is being delivered, unless called from that interrupt. */
static void wait_delivery(board_t *b)
{
    while (b->delivering && !pthread_equal(pthread_self(), b->deliverer))
        pthread_cond_wait(&b->cond, &lock);
}

static uint16_t level(board_t *b, uint8_t channel)
{
    return b->written[channel] ? b->analogOutput[channel] : (uint16_t)(0x7FFF + channel * 0x0800);
}

static int bad_channels(board_t *b, uint8_t count, const uint8_t *channels)
{
    if (count == 0 || count > b->inputs || !channels)
        return 1;
    for (int i = 0; i < count; i++)
        if (channels[i] >= b->inputs)
            return 1;
    return 0;
}

static void end_acquisition(board_t *b)
{
    b->acquisition = 0;
    b->waitTrigger = 0;
}

static void drop_blocks(board_t *b)
{
    for (int i = 0; i < b->unread; i++)
        free(b->blocks[i]);
    b->unread = 0;
}

static uint64_t time_base_us(uint8_t timeBase)
{
    return timeBase == 0 ? 1u : timeBase == 1 ? 1000u : 1000000u;
}

/* Picks the next interrupt that is due; returns its source, or 0 when none is due. */
static uint32_t next_interrupt(board_t *b, uint64_t now, uint32_t *mask, void **args, uint32_t *size)
{
    *mask = 0;
    *args = NULL;
    *size = 0;
    if (b->endPending) {
        b->endPending = 0;
        *args = b->endValues;
        *size = b->endSize;
        return 1;
    }
    for (int u = 0; u < UNITS; u++) {
        unit_t *t = &b->units[u];
        if (!t->running || t->function == CORE_COUNTER || t->expired || now < t->next)
            continue;
        t->ranOut = 1;
        if (t->function == CORE_WATCHDOG)
            t->expired = 1;
        else
            while (t->next <= now)
                t->next += t->tick * (t->reload ? t->reload : 1);
        if (t->interrupt) {
            *mask = 1u << u;
            return 2;
        }
    }
    if (b->acquisition == 2) {
        for (int i = 0; i < b->count; i++)
            b->refresh[i] = level(b, b->channels[i]);
    }
    if (b->acquisition != 1 || b->waitTrigger)
        return 0;
    if (b->sequenceCount && b->done + b->perInterrupt > b->sequenceCount) {
        if (now < b->end)
            return 0;
        for (int i = 0; i < b->count; i++)
            b->endValues[i] = level(b, b->channels[i]);
        end_acquisition(b);
        *args = b->endValues;
        *size = b->count;
        return 1;
    }
    if (now < b->next)
        return 0;
    if (b->unread == MAX_UNREAD) {
        end_acquisition(b);
        return 16;
    }
    uint32_t samples = b->perInterrupt * b->count;
    uint16_t *block = malloc(samples * sizeof(uint16_t));
    for (uint32_t i = 0; i < samples; i++)
        block[i] = level(b, b->channels[i % b->count]);
    b->blocks[b->unread++] = block;
    b->done += b->perInterrupt;
    b->next += b->period;
    *size = samples;
    return 4;
}

typedef struct {
    board_t *board;
    core_routine routine;
    uint32_t source, mask, size;
    void *args;
} interrupt_t;

/* Each interrupt is called from a thread of its own: the runtime takes in a thread that calls it
 * and lets it go when that thread ends, so no board thread keeps a program from ending. */
static void *deliver(void *arg)
{
    interrupt_t *i = arg;
    pthread_mutex_lock(&lock);
    i->board->deliverer = pthread_self();
    pthread_mutex_unlock(&lock);
    i->routine(i->board, 0, i->source, i->mask, i->args, i->size);
    return NULL;
}

static void *board_thread(void *arg)
{
    board_t *b = arg;
    pthread_mutex_lock(&lock);
    while (!b->closing) {
        interrupt_t i = { b, b->routine };
        i.source = next_interrupt(b, now_us(), &i.mask, &i.args, &i.size);
        if (i.source && i.routine) {
            pthread_t thread;
            b->delivering = 1;
            pthread_mutex_unlock(&lock);
            if (pthread_create(&thread, NULL, deliver, &i) == 0)
                pthread_join(thread, NULL);
            pthread_mutex_lock(&lock);
            b->delivering = 0;
            b->deliverer = b->thread;
            pthread_cond_broadcast(&b->cond);
        } else if (!i.source) {
            struct timespec t;
            clock_gettime(CLOCK_REALTIME, &t);
            t.tv_nsec += 500000;
            if (t.tv_nsec >= 1000000000) {
                t.tv_sec++;
                t.tv_nsec -= 1000000000;
            }
            pthread_cond_timedwait(&b->cond, &lock, &t);
        }
    }
    drop_blocks(b);
    free(b->refresh);
    free(b->logic);
    b->refresh = NULL;
    b->logic = NULL;
    pthread_mutex_unlock(&lock);
    return NULL;
}

int16_t core_count(uint8_t *count)
{
    if (!count)
        return BAD_PARAMETER;
    *count = 1;
    return OK;
}

int16_t core_open(uint8_t analogInputs, uint8_t index, void **handle)
{
    if (index != 0 || !handle)
        return BAD_PARAMETER;
    board_t *b = calloc(1, sizeof(board_t));
    b->open = 1;
    b->inputs = analogInputs;
    b->mode = 1;
    pthread_cond_init(&b->cond, NULL);
    pthread_mutex_lock(&lock);
    int slot = 0;
    while (slot < MAX_BOARDS && boards[slot])
        slot++;
    if (slot == MAX_BOARDS) {
        free(b);
        return leave(REFUSED);
    }
    boards[slot] = b;
    pthread_create(&b->thread, NULL, board_thread, b);
    *handle = b;
    return leave(OK);
}

/* Not joined: at process exit the runtime may hold the board thread, so the thread ends and
 * frees the board's buffers on its own. */
int16_t core_close(void *h)
{
    ENTER(b, h);
    b->open = 0;
    b->routine = NULL;
    end_acquisition(b);
    for (int u = 0; u < UNITS; u++)
        b->units[u].running = 0;
    wait_delivery(b);
    for (int i = 0; i < MAX_BOARDS; i++)
        if (boards[i] == b)
            boards[i] = NULL;
    b->closing = 1;
    pthread_cond_broadcast(&b->cond);
    pthread_detach(b->thread);
    return leave(OK);
}

int16_t core_set_routine(void *h, core_routine routine)
{
    ENTER(b, h);
    if (!routine)
        return leave(BAD_PARAMETER);
    b->routine = routine;
    return leave(OK);
}

int16_t core_reset_routine(void *h)
{
    ENTER(b, h);
    b->routine = NULL;
    wait_delivery(b);
    return leave(OK);
}

int16_t core_memory(void *h, int on)
{
    ENTER(b, h);
    b->memory = (uint8_t)on;
    return leave(OK);
}

int16_t core_outputs(void *h, uint8_t mask, int on)
{
    ENTER(b, h);
    if (mask > 0x0F)
        return leave(BAD_PARAMETER);
    if (!b->memory && !on)
        return leave(REFUSED);
    if (!on)
        b->outputs &= (uint8_t)~mask;
    else
        b->outputs = b->memory ? (uint8_t)(b->outputs | mask) : mask;
    return leave(OK);
}

int16_t core_output(void *h, uint8_t channel, int on)
{
    return channel > 3 ? (enter(h) ? leave(BAD_PARAMETER) : BAD_HANDLE)
                       : core_outputs(h, (uint8_t)(1 << channel), on);
}

int16_t core_output_status(void *h, uint8_t channel, uint8_t *status)
{
    ENTER(b, h);
    if (channel > 3 || !status)
        return leave(BAD_PARAMETER);
    *status = (b->outputs >> channel) & 1;
    return leave(OK);
}

int16_t core_outputs_status(void *h, uint8_t *status)
{
    ENTER(b, h);
    if (!status)
        return leave(BAD_PARAMETER);
    *status = b->outputs;
    return leave(OK);
}

int16_t core_set_mode(void *h, uint8_t mode)
{
    ENTER(b, h);
    if (mode != 1 && mode != 2)
        return leave(BAD_PARAMETER);
    b->mode = mode;
    return leave(OK);
}

int16_t core_get_mode(void *h, uint8_t *mode)
{
    ENTER(b, h);
    if (!mode)
        return leave(BAD_PARAMETER);
    *mode = b->mode;
    return leave(OK);
}

int16_t core_channels(void *h, uint8_t *count)
{
    ENTER(b, h);
    if (!count)
        return leave(BAD_PARAMETER);
    *count = (uint8_t)b->inputs;
    return leave(OK);
}

int16_t core_resolution(void *h, uint8_t *resolution)
{
    ENTER(b, h);
    if (!resolution)
        return leave(BAD_PARAMETER);
    *resolution = 16;
    return leave(OK);
}

int16_t core_read_inputs(void *h, uint8_t count, const uint8_t *channels, uint8_t interruptFlag,
                         uint16_t *values)
{
    ENTER(b, h);
    if (bad_channels(b, count, channels) || (!values && !interruptFlag))
        return leave(BAD_PARAMETER);
    for (int i = 0; i < count; i++) {
        b->endValues[i] = level(b, channels[i]);
        if (values)
            values[i] = b->endValues[i];
    }
    if (interruptFlag) {
        b->endSize = count;
        b->endPending = 1;
        pthread_cond_broadcast(&b->cond);
    }
    return leave(OK);
}

int16_t core_read_input(void *h, uint8_t channel, uint8_t interruptFlag, uint16_t *value)
{
    return core_read_inputs(h, 1, &channel, interruptFlag, value);
}

int16_t core_sequence(void *h, uint32_t sequenceCount, uint32_t sequenceBeforeInterrupt,
                      uint8_t count, const uint8_t *channels, uint32_t convertingTime,
                      uint32_t delayTime, uint8_t softTriggerMode)
{
    ENTER(b, h);
    if (bad_channels(b, count, channels) || sequenceBeforeInterrupt == 0 || convertingTime == 0)
        return leave(BAD_PARAMETER);
    end_acquisition(b);
    wait_delivery(b);
    drop_blocks(b);
    b->count = count;
    memcpy(b->channels, channels, count);
    b->sequenceCount = sequenceCount;
    b->perInterrupt = sequenceBeforeInterrupt;
    b->done = 0;
    uint64_t sequence = (uint64_t)count * convertingTime + delayTime;
    b->period = sequenceBeforeInterrupt * sequence;
    if (b->period < 1000)
        b->period = 1000;
    uint64_t now = now_us();
    b->next = now + b->period;
    /* One period after the last whole block: never before the last sequence is converted. */
    b->end = now + (sequenceCount / sequenceBeforeInterrupt + 1) * b->period;
    b->waitTrigger = softTriggerMode != 0;
    b->acquisition = 1;
    return leave(OK);
}

int32_t core_read_sequence(void *h, uint32_t size, uint16_t *data)
{
    board_t *b = enter(h);
    if (!b)
        return -2;
    if (!data)
        return leave(-2);
    if (b->unread == 0)
        return leave(-1);
    uint16_t *block = b->blocks[0];
    uint32_t samples = b->perInterrupt * b->count;
    if (size / 2 < samples)
        samples = size / 2;
    memcpy(data, block, samples * sizeof(uint16_t));
    free(block);
    memmove(b->blocks, b->blocks + 1, (size_t)(--b->unread) * sizeof(uint16_t *));
    pthread_mutex_unlock(&lock);
    return (int32_t)(samples * 2);
}

int16_t core_auto_refresh(void *h, uint8_t count, const uint8_t *channels, uint32_t convertingTime,
                          void **values)
{
    ENTER(b, h);
    if (bad_channels(b, count, channels) || !values)
        return leave(BAD_PARAMETER);
    end_acquisition(b);
    wait_delivery(b);
    drop_blocks(b);
    free(b->refresh);
    b->refresh = calloc(count, sizeof(uint32_t));
    b->count = count;
    memcpy(b->channels, channels, count);
    for (int i = 0; i < count; i++)
        b->refresh[i] = level(b, channels[i]);
    b->acquisition = 2;
    *values = b->refresh;
    return leave(OK);
}

int16_t core_trigger_acquisition(void *h)
{
    ENTER(b, h);
    if (!b->acquisition)
        return leave(REFUSED);
    if (b->waitTrigger) {
        uint64_t now = now_us();
        b->end += now - (b->next - b->period);
        b->next = now + b->period;
        b->waitTrigger = 0;
    }
    return leave(OK);
}

int16_t core_stop_acquisition(void *h)
{
    ENTER(b, h);
    end_acquisition(b);
    wait_delivery(b);
    return leave(OK);
}

/* function 0xFF: whatever the unit was started as. */
static unit_t *find_unit(board_t *b, uint8_t function, uint8_t unit)
{
    if (unit >= UNITS || !b->units[unit].running)
        return NULL;
    if (function != 0xFF && b->units[unit].function != function)
        return NULL;
    return &b->units[unit];
}

int16_t core_unit_start(void *h, uint8_t function, uint8_t unit, uint8_t interruptFlag,
                        uint16_t reloadValue, uint8_t timeBase, uint8_t direction)
{
    ENTER(b, h);
    if (unit >= UNITS || function > CORE_WATCHDOG || timeBase > 2)
        return leave(BAD_PARAMETER);
    unit_t *t = &b->units[unit];
    memset(t, 0, sizeof(*t));
    t->function = function;
    t->interrupt = interruptFlag != 0;
    t->reload = t->value = reloadValue;
    t->direction = direction;
    t->tick = time_base_us(timeBase);
    t->next = now_us() + t->tick * (reloadValue ? reloadValue : 1);
    t->running = 1;
    return leave(OK);
}

int16_t core_unit_stop(void *h, uint8_t function, uint8_t unit)
{
    ENTER(b, h);
    unit_t *t = find_unit(b, function, unit);
    if (!t)
        return leave(unit >= UNITS ? BAD_PARAMETER : REFUSED);
    t->running = 0;
    wait_delivery(b);
    return leave(OK);
}

int16_t core_unit_trigger(void *h, uint8_t function, uint8_t unit)
{
    ENTER(b, h);
    unit_t *t = find_unit(b, function, unit);
    if (!t)
        return leave(unit >= UNITS ? BAD_PARAMETER : REFUSED);
    t->triggered = 1;
    if (t->function == CORE_COUNTER)
        t->value = (uint16_t)(t->direction == 1 ? t->value + 1 : t->value - 1);
    else {
        t->expired = 0;
        t->next = now_us() + t->tick * (t->reload ? t->reload : 1);
    }
    return leave(OK);
}

int16_t core_unit_status(void *h, uint8_t function, uint8_t unit, uint8_t *status,
                         uint8_t *cleared, uint8_t *softwareTrigger, uint16_t *value)
{
    ENTER(b, h);
    if (function == CORE_WATCHDOG && unit == 0xFF)
        for (unit = 0; unit < UNITS && !find_unit(b, CORE_WATCHDOG, unit); unit++)
            ;
    unit_t *t = find_unit(b, function, unit);
    if (!t)
        return leave(unit >= UNITS ? BAD_PARAMETER : REFUSED);
    if (value) {
        if (t->function == CORE_COUNTER)
            *value = t->value;
        else if (t->expired)
            *value = 0;
        else {
            uint64_t now = now_us(), left = t->next > now ? t->next - now : 0;
            *value = (uint16_t)((left + t->tick - 1) / t->tick);
        }
    }
    if (status) {
        *status = (uint8_t)(1 | (t->ranOut || t->expired ? 2 : 0));
        t->ranOut = 0;
    }
    if (cleared) {
        *cleared = (uint8_t)t->cleared;
        t->cleared = 0;
    }
    if (softwareTrigger) {
        *softwareTrigger = (uint8_t)t->triggered;
        t->triggered = 0;
    }
    return leave(OK);
}

int16_t core_counter_clear(void *h, uint8_t unit)
{
    ENTER(b, h);
    unit_t *t = find_unit(b, CORE_COUNTER, unit);
    if (!t)
        return leave(unit >= UNITS ? BAD_PARAMETER : REFUSED);
    t->value = t->reload;
    t->cleared = 1;
    return leave(OK);
}

int16_t core_ttl_config(void *h, uint8_t outputs)
{
    ENTER(b, h);
    if (outputs > 1)
        return leave(BAD_PARAMETER);
    b->ttlOutputs = outputs;
    return leave(OK);
}

int16_t core_ttl_outputs(void *h, uint16_t mask, int on)
{
    ENTER(b, h);
    if (!b->ttlOutputs)
        return leave(REFUSED);
    b->ttl = on ? (uint16_t)(b->ttl | mask) : (uint16_t)(b->ttl & ~mask);
    return leave(OK);
}

int16_t core_ttl_status(void *h, uint16_t *status)
{
    ENTER(b, h);
    if (!status)
        return leave(BAD_PARAMETER);
    if (!b->ttlOutputs)
        return leave(REFUSED);
    *status = b->ttl;
    return leave(OK);
}

int16_t core_ttl_read(void *h, uint16_t *value)
{
    ENTER(b, h);
    if (!value)
        return leave(BAD_PARAMETER);
    *value = b->ttlOutputs ? b->ttl : 0;
    return leave(OK);
}

int16_t core_analog_outputs(void *h, uint8_t count, const uint8_t *channels, const uint16_t *values)
{
    ENTER(b, h);
    if (bad_channels(b, count, channels) || !values)
        return leave(BAD_PARAMETER);
    for (int i = 0; i < count; i++) {
        b->written[channels[i]] = 1;
        b->analogOutput[channels[i]] = values[i];
    }
    return leave(OK);
}

int16_t core_analog_output(void *h, uint8_t channel, uint16_t value)
{
    return core_analog_outputs(h, 1, &channel, &value);
}

int16_t core_logic_command(void *h, uint32_t command)
{
    ENTER(b, h);
    if (command) {
        b->logicCount = 0;
        b->logicState = 1;
    } else if (b->logicState == 1)
        b->logicState = 2;
    else
        return leave(REFUSED);
    b->logicRead = 0;
    return leave(OK);
}

int16_t core_logic_write(void *h, uint32_t data)
{
    ENTER(b, h);
    if (b->logicState != 1)
        return leave(REFUSED);
    uint32_t *words = realloc(b->logic, (b->logicCount + 1) * sizeof(uint32_t));
    if (!words)
        return leave(REFUSED);
    b->logic = words;
    b->logic[b->logicCount++] = data;
    return leave(OK);
}

int16_t core_logic_read(void *h, uint32_t *data)
{
    ENTER(b, h);
    if (!data)
        return leave(BAD_PARAMETER);
    if (b->logicState == 0 || b->logicRead >= b->logicCount)
        return leave(REFUSED);
    *data = b->logic[b->logicRead++];
    return leave(OK);
}

int16_t core_logic_status(void *h, uint8_t *status)
{
    ENTER(b, h);
    if (!status)
        return leave(BAD_PARAMETER);
    *status = (uint8_t)b->logicState;
    return leave(OK);
}

int16_t core_firmware(void *h, uint32_t *version)
{
    ENTER(b, h);
    if (!version)
        return leave(BAD_PARAMETER);
    *version = FIRMWARE_VERSION;
    return leave(OK);
}
