/*
 * Stand-in for CryptionString.dll (EncryptString / DecryptString), which the user file (AdrUserInfo, adr.bin)
 * and the LOGIN_USER passwords call. Built with gcc by .ci/run and loaded by Mono on Linux through a dllmap.
 * Not the maker's algorithm: a reversible stream cipher under the key, so that what EncryptString writes
 * DecryptString reads back. The text is taken in the Windows ANSI code page (CP932) as on the program's machines.
 * Layout: 4 bytes of length (little endian), then the text XOR-ed with a key stream drawn from the key.
 */
#include <iconv.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* 鍵から鍵ストリームの初期値を作る (FNV-1a) */
static uint32_t seed_of(const char *key)
{
    uint32_t h = 2166136261u;
    for (; key != NULL && *key != '\0'; key++) h = (h ^ (unsigned char)*key) * 16777619u;
    return h != 0 ? h : 1;
}

/* 鍵ストリームで XOR する (xorshift32) */
static void crypt_bytes(const char *key, const unsigned char *in, unsigned char *out, int len)
{
    uint32_t x = seed_of(key);
    int i;
    for (i = 0; i < len; i++) {
        x ^= x << 13;
        x ^= x >> 17;
        x ^= x << 5;
        out[i] = in[i] ^ (unsigned char)(x >> 24);
    }
}

/* 暗号化：バッファに書いたバイト数を返す（0 は失敗） */
int EncryptString(const char *key, const char *str, unsigned char *buf, int slen)
{
    size_t inlen = strlen(str), outlen = inlen * 2 + 1;
    char *text = calloc(outlen, 1), *in = (char *)str, *p = text;
    iconv_t cd = iconv_open("CP932", "UTF-8");
    int len;
    if (cd == (iconv_t)-1 || iconv(cd, &in, &inlen, &p, &outlen) == (size_t)-1) {
        strcpy(text, str);
    }
    if (cd != (iconv_t)-1) iconv_close(cd);
    len = (int)strlen(text);
    if (buf == NULL || len + 4 > slen) {
        free(text);
        return 0;
    }
    buf[0] = len & 0xff;
    buf[1] = (len >> 8) & 0xff;
    buf[2] = (len >> 16) & 0xff;
    buf[3] = (len >> 24) & 0xff;
    crypt_bytes(key, (unsigned char *)text, buf + 4, len);
    free(text);
    return len + 4;
}

/* 復号化：終端の NUL を含めて書いたバイト数を返す（空の文字列でも 1。マイナスは失敗） */
int DecryptString(const char *key, const unsigned char *str, unsigned char *buf, int slen)
{
    int len;
    if (str == NULL || buf == NULL || slen < 4) return -1;
    len = str[0] | (str[1] << 8) | (str[2] << 16) | (str[3] << 24);
    if (len < 0 || len > slen - 4) return -1;
    crypt_bytes(key, str + 4, buf, len);
    buf[len] = '\0';
    return len + 1;
}
