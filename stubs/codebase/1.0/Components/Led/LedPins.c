/* LED pin table */
#include "Led.h"

const ledPin_t gLedPins[] = {
/* BEGIN LED_PINS */
/* END LED_PINS */
};
