/* Radio settings */
#define gChannel_c 11
#define gPanId_c 0x1AAA
