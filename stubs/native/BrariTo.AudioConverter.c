/*
 * Stand-in for the maker's native codec library, libBrariTo.AudioConverter.so, which can't be had:
 * the entry points that Linux64NativeMethods.cs binds, decoding G.711 u-law and a-law, and RTP
 * carrying them (payload types 0 and 8, or a dynamic type named by an rtpmap given as Attributes),
 * to 16-bit mono samples at 8000 Hz. Any other input type fails with a message naming it.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Input types, as InputDataType.cs numbers them */
enum { TYPE_RTP = 1, TYPE_PCMU = 2, TYPE_PCMA = 6, TYPE_ATTRIBUTES = 28 };

enum { CODEC_NONE = 0, CODEC_PCMU, CODEC_PCMA };

typedef struct {
    int16_t *samples;
    size_t count, capacity;
} sample_buffer;

typedef struct {
    uint8_t parties;
    sample_buffer *queued;     /* one per party, filled by AudioConverterInputFrame */
    sample_buffer output;      /* read from the front */
    size_t read_offset;        /* bytes of output already read */
    uint8_t dynamic_codec[128];
} converter;

static __thread char last_error[512];

static int fail(const char *format, int value)
{
    snprintf(last_error, sizeof last_error, format, value);
    return -1;
}

static int16_t ulaw_to_linear(uint8_t u)
{
    int t;
    u = ~u;
    t = ((u & 0x0F) << 3) + 0x84;
    t <<= (u & 0x70) >> 4;
    return (int16_t)((u & 0x80) ? (0x84 - t) : (t - 0x84));
}

static int16_t alaw_to_linear(uint8_t a)
{
    int t, segment;
    a ^= 0x55;
    t = (a & 0x0F) << 4;
    segment = (a & 0x70) >> 4;
    if (segment == 0)
        t += 8;
    else
        t = (t + 0x108) << (segment - 1);
    return (int16_t)((a & 0x80) ? t : -t);
}

static int append(sample_buffer *buffer, const int16_t *samples, size_t count)
{
    if (buffer->count + count > buffer->capacity) {
        size_t capacity = (buffer->count + count) * 2;
        int16_t *grown = realloc(buffer->samples, capacity * sizeof(int16_t));
        if (grown == NULL)
            return fail("out of memory for %d samples", (int)count);
        buffer->samples = grown;
        buffer->capacity = capacity;
    }
    memcpy(buffer->samples + buffer->count, samples, count * sizeof(int16_t));
    buffer->count += count;
    return 0;
}

static int decode_g711(sample_buffer *buffer, int codec, const uint8_t *data, size_t length)
{
    int16_t block[256];
    size_t done = 0;
    while (done < length) {
        size_t n = length - done < 256 ? length - done : 256;
        for (size_t i = 0; i < n; i++)
            block[i] = codec == CODEC_PCMU ? ulaw_to_linear(data[done + i]) : alaw_to_linear(data[done + i]);
        if (append(buffer, block, n) < 0)
            return -1;
        done += n;
    }
    return 0;
}

/* Reads the "a=rtpmap:<type> <encoding>/<rate>" lines of an attributes text */
static void read_rtpmaps(converter *c, const uint8_t *data, size_t length)
{
    char *text = malloc(length + 1);
    if (text == NULL)
        return;
    memcpy(text, data, length);
    text[length] = '\0';
    for (char *line = strstr(text, "a=rtpmap:"); line != NULL; line = strstr(line + 1, "a=rtpmap:")) {
        int type;
        char encoding[32];
        if (sscanf(line, "a=rtpmap:%d %31[^/]", &type, encoding) == 2 && type >= 0 && type < 128) {
            if (strcasecmp(encoding, "PCMU") == 0)
                c->dynamic_codec[type] = CODEC_PCMU;
            else if (strcasecmp(encoding, "PCMA") == 0)
                c->dynamic_codec[type] = CODEC_PCMA;
            else
                c->dynamic_codec[type] = CODEC_NONE;
        }
    }
    free(text);
}

static int decode_rtp(converter *c, sample_buffer *buffer, const uint8_t *packet, size_t length)
{
    size_t header = 12;
    int type, codec;
    if (length < header)
        return fail("RTP packet of %d bytes is too short", (int)length);
    header += 4 * (packet[0] & 0x0F);
    if ((packet[0] & 0x10) && length >= header + 4)
        header += 4 + 4 * ((packet[header + 2] << 8) | packet[header + 3]);
    if ((packet[0] & 0x20) && length > header)
        length -= packet[length - 1];
    if (length < header)
        return fail("RTP packet of %d bytes is too short for its header", (int)length);
    type = packet[1] & 0x7F;
    codec = type == 0 ? CODEC_PCMU : type == 8 ? CODEC_PCMA : c->dynamic_codec[type];
    if (codec == CODEC_NONE)
        return fail("RTP payload type %d is not supported", type);
    return decode_g711(buffer, codec, packet + header, length - header);
}

static int decode(converter *c, sample_buffer *buffer, uint8_t type, const uint8_t *data, size_t length)
{
    switch (type) {
    case TYPE_PCMU:
        return decode_g711(buffer, CODEC_PCMU, data, length);
    case TYPE_PCMA:
        return decode_g711(buffer, CODEC_PCMA, data, length);
    case TYPE_RTP:
        return decode_rtp(c, buffer, data, length);
    case TYPE_ATTRIBUTES:
        read_rtpmaps(c, data, length);
        return 0;
    default:
        return fail("input data type %d is not supported", type);
    }
}

void GetLastAudioConverterErrorMessage(char *buffer, size_t bufferSize)
{
    if (bufferSize > 0)
        snprintf(buffer, bufferSize, "%s", last_error);
}

uintptr_t CreateAudioConverter(uint8_t numberOfParties)
{
    converter *c = calloc(1, sizeof(converter));
    if (c != NULL)
        c->queued = calloc(numberOfParties ? numberOfParties : 1, sizeof(sample_buffer));
    if (c == NULL || c->queued == NULL) {
        free(c);
        fail("out of memory for a converter of %d parties", numberOfParties);
        return 0;
    }
    c->parties = numberOfParties;
    return (uintptr_t)c;
}

void DestroyAudioConverter(uintptr_t handle)
{
    converter *c = (converter *)handle;
    if (c == NULL)
        return;
    for (int i = 0; i < c->parties; i++)
        free(c->queued[i].samples);
    free(c->queued);
    free(c->output.samples);
    free(c);
}

int AudioConverterInputFrame(uintptr_t handle, uint8_t party, uint8_t type, const uint8_t *frame, size_t length)
{
    converter *c = (converter *)handle;
    if (party >= c->parties)
        return fail("party %d is not one of the converter's parties", party);
    return decode(c, &c->queued[party], type, frame, length);
}

/* Mixes what the parties queued into the output */
int AudioConverterFlush(uintptr_t handle)
{
    converter *c = (converter *)handle;
    size_t longest = 0;
    for (int i = 0; i < c->parties; i++)
        if (c->queued[i].count > longest)
            longest = c->queued[i].count;
    for (size_t s = 0; s < longest; s++) {
        int mixed = 0;
        int16_t sample;
        for (int i = 0; i < c->parties; i++)
            if (s < c->queued[i].count)
                mixed += c->queued[i].samples[s];
        sample = (int16_t)(mixed > INT16_MAX ? INT16_MAX : mixed < INT16_MIN ? INT16_MIN : mixed);
        if (append(&c->output, &sample, 1) < 0)
            return -1;
    }
    for (int i = 0; i < c->parties; i++)
        c->queued[i].count = 0;
    return 0;
}

int InputData(uintptr_t handle, uint8_t type, const uint8_t *data, size_t length)
{
    converter *c = (converter *)handle;
    if (decode(c, &c->output, type, data, length) < 0)
        return -1;
    return (int)length;
}

int GetNumberOfAvailableBytes(uintptr_t handle)
{
    converter *c = (converter *)handle;
    return (int)(c->output.count * sizeof(int16_t) - c->read_offset);
}

int GetNumberOfAvailableSamples(uintptr_t handle)
{
    return GetNumberOfAvailableBytes(handle) / (int)sizeof(int16_t);
}

int ReadOutputBytes(uintptr_t handle, uint8_t *buffer, size_t numberOfBytes)
{
    converter *c = (converter *)handle;
    size_t available = (size_t)GetNumberOfAvailableBytes(handle);
    size_t n = numberOfBytes < available ? numberOfBytes : available;
    memcpy(buffer, (uint8_t *)c->output.samples + c->read_offset, n);
    c->read_offset += n;
    if (c->read_offset == c->output.count * sizeof(int16_t)) {
        c->output.count = 0;
        c->read_offset = 0;
    }
    return (int)n;
}

int ReadOutput(uintptr_t handle, int16_t *buffer, size_t numberOfSamples)
{
    return ReadOutputBytes(handle, (uint8_t *)buffer, numberOfSamples * sizeof(int16_t)) / (int)sizeof(int16_t);
}

/* Fills a WAVEFORMATEX: PCM, one channel, 8000 Hz, 16 bits */
int GetOutputFormat(uintptr_t handle, void *buffer, size_t bufferSize)
{
    uint8_t format[18] = {0};
    uint16_t tag = 1, channels = 1, block_align = 2, bits = 16;
    uint32_t rate = 8000, byte_rate = 16000;
    (void)handle;
    memcpy(format, &tag, 2);
    memcpy(format + 2, &channels, 2);
    memcpy(format + 4, &rate, 4);
    memcpy(format + 8, &byte_rate, 4);
    memcpy(format + 12, &block_align, 2);
    memcpy(format + 14, &bits, 2);
    if (bufferSize < sizeof format)
        return fail("a buffer of %d bytes can't hold the output format", (int)bufferSize);
    memcpy(buffer, format, sizeof format);
    return (int)sizeof format;
}

/* The output stays at 8000 Hz: the rates are accepted as given */
int AddTargetSampleRates(uintptr_t handle, const uint32_t *sampleRates, size_t length)
{
    (void)handle;
    (void)sampleRates;
    (void)length;
    return 0;
}
