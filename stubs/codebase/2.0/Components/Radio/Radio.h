/* Radio settings (2.0: the channel is checked at start-up) */
#define gChannel_c 11
#define gPanId_c 0x1AAA

#if (gChannel_c < 11) || (gChannel_c > 26)
#error "gChannel_c must be 11 to 26"
#endif
