/* Board platform settings */
#ifndef _PLATFORM_H_
#define _PLATFORM_H_

#define gTargetBoard_c EVB

#endif
