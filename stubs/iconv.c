/*
 * Stand-in for the native iconv.dll that FileNameStructureCreator loads through DllImport. It
 * exports libiconv_open, libiconv_close and libiconv with the usual iconv signatures (a
 * pointer-sized iconv_t and size_t counts) and hands the work on to the C library's iconv. The
 * character locale is set to C.UTF-8 so that //TRANSLIT gives ASCII approximations instead of
 * question marks.
 */
#include <iconv.h>
#include <locale.h>
#include <stddef.h>

iconv_t libiconv_open(const char *to_code, const char *from_code)
{
  setlocale(LC_CTYPE, "C.UTF-8");
  return iconv_open(to_code, from_code);
}

int libiconv_close(iconv_t cd)
{
  return iconv_close(cd);
}

size_t libiconv(iconv_t cd, char **inbuf, size_t *inbytesleft,
                char **outbuf, size_t *outbytesleft)
{
  return iconv(cd, inbuf, inbytesleft, outbuf, outbytesleft);
}
