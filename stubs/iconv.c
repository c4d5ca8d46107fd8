/*
 * Stand-in for the native iconv.dll that FileNameStructureCreator loads through DllImport. It
 * exports libiconv_open, libiconv_close and libiconv with 32-bit handles and counts, and hands the
 * work on to the C library's iconv. A small table turns each iconv_t into a 32-bit handle, and
 * 0xFFFFFFFF (uint.MaxValue) is returned on failure. The character locale is set to C.UTF-8 so that
 * //TRANSLIT gives ASCII approximations instead of question marks.
 */
#include <iconv.h>
#include <locale.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>

#define FAILED 0xFFFFFFFFu
#define MAX_HANDLES 256

static iconv_t handles[MAX_HANDLES];
static pthread_mutex_t handles_lock = PTHREAD_MUTEX_INITIALIZER;

static iconv_t handle_cd(uint32_t cd)
{
  if (cd >= MAX_HANDLES)
    return (iconv_t)-1;
  pthread_mutex_lock(&handles_lock);
  iconv_t result = handles[cd];
  pthread_mutex_unlock(&handles_lock);
  return result ? result : (iconv_t)-1;
}

uint32_t libiconv_open(const char *to_code, const char *from_code)
{
  setlocale(LC_CTYPE, "C.UTF-8");
  iconv_t cd = iconv_open(to_code, from_code);
  if (cd == (iconv_t)-1)
    return FAILED;
  pthread_mutex_lock(&handles_lock);
  for (uint32_t i = 0; i < MAX_HANDLES; ++i) {
    if (handles[i] == NULL) {
      handles[i] = cd;
      pthread_mutex_unlock(&handles_lock);
      return i;
    }
  }
  pthread_mutex_unlock(&handles_lock);
  iconv_close(cd);
  return FAILED;
}

uint32_t libiconv_close(uint32_t cd)
{
  iconv_t real = handle_cd(cd);
  if (real == (iconv_t)-1)
    return FAILED;
  pthread_mutex_lock(&handles_lock);
  handles[cd] = NULL;
  pthread_mutex_unlock(&handles_lock);
  return iconv_close(real) == 0 ? 0 : FAILED;
}

uint32_t libiconv(uint32_t cd, char **inbuf, uint32_t *inbytesleft,
                  char **outbuf, uint32_t *outbytesleft)
{
  iconv_t real = handle_cd(cd);
  if (real == (iconv_t)-1)
    return FAILED;
  size_t in_left = *inbytesleft;
  size_t out_left = *outbytesleft;
  size_t ret = iconv(real, inbuf, &in_left, outbuf, &out_left);
  *inbytesleft = (uint32_t)in_left;
  *outbytesleft = (uint32_t)out_left;
  return ret == (size_t)-1 ? FAILED : (uint32_t)ret;
}
