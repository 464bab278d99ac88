/* Stand-in for the native utility.dll of EGMTester.KeyGenerator (the meter key generator, which
 * cannot be had): CreateKey always refuses, so no key is ever made. build.sh builds
 * libutility.so, the name under which Mono finds "utility.dll". */
int CreateKey(const char *serial, unsigned char *key)
{
    (void)serial;
    (void)key;
    return 1;
}
