/*
 * Stand-in for the native SRTPDLL, which can't be had: the three entry points SrtpDecoder.cs binds
 * (libSRTPDLL.so for Mono), handing the decryption on to libsrtp2. The crypto suite text is an
 * SDES crypto attribute as SDP carries it, e.g. "AES_CM_128_HMAC_SHA1_80 inline:<base64 key and
 * salt>"; a text it can't use gives a null context.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <srtp2/srtp.h>

/* Decodes base64 up to the first character outside its alphabet; gives the number of bytes */
static int base64_decode(const char *text, unsigned char *out, int capacity)
{
    static const char alphabet[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    uint32_t bits = 0;
    int count = 0, length = 0;
    for (const char *c = text; *c != '\0' && *c != '=' && strchr(alphabet, *c) != NULL; c++) {
        bits = (bits << 6) | (uint32_t)(strchr(alphabet, *c) - alphabet);
        if ((count += 6) >= 8) {
            if (length == capacity)
                return -1;
            count -= 8;
            out[length++] = (unsigned char)(bits >> count);
        }
    }
    return length;
}

void *CreateSRTPDecryptionContext(const char *cryptoSuite)
{
    static int initialised;
    unsigned char key[SRTP_MAX_KEY_LEN];
    const char *inline_key;
    srtp_policy_t policy;
    srtp_t session = NULL;

    if (cryptoSuite == NULL || (inline_key = strstr(cryptoSuite, "inline:")) == NULL)
        return NULL;
    memset(&policy, 0, sizeof policy);
    if (strstr(cryptoSuite, "AES_CM_128_HMAC_SHA1_80") != NULL)
        srtp_crypto_policy_set_aes_cm_128_hmac_sha1_80(&policy.rtp);
    else if (strstr(cryptoSuite, "AES_CM_128_HMAC_SHA1_32") != NULL)
        srtp_crypto_policy_set_aes_cm_128_hmac_sha1_32(&policy.rtp);
    else
        return NULL;
    policy.rtcp = policy.rtp;
    if (base64_decode(inline_key + strlen("inline:"), key, sizeof key) != SRTP_AES_ICM_128_KEY_LEN_WSALT)
        return NULL;
    if (!initialised && srtp_init() != srtp_err_status_ok)
        return NULL;
    initialised = 1;
    policy.ssrc.type = ssrc_any_inbound;
    policy.key = key;
    policy.window_size = 1024;
    if (srtp_create(&session, &policy) != srtp_err_status_ok)
        return NULL;
    return session;
}

/* Decrypts the packet in place; gives its new length, or 0 when it fails authentication */
uint32_t DecryptSRTPPacket(void *context, unsigned char *data, uint32_t dataLength)
{
    int length = (int)dataLength;
    if (context == NULL || srtp_unprotect((srtp_t)context, data, &length) != srtp_err_status_ok)
        return 0;
    return (uint32_t)length;
}

void DestroySRTPDecryptionContext(void *context)
{
    if (context != NULL)
        srtp_dealloc((srtp_t)context);
}
