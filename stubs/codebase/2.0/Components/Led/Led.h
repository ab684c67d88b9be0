/* LED driver settings */
#define gLedCount_c 4
#define gLedPinTable_d 1
