namespace Generators
{
    class Templates
    {
        public const string HeaderPart = @"#ifndef {0}
#define {0}
#undef ACTION_ID_NONE
#undef RUNNABLE_ID_NONE
#define ACTION_ID_NONE 0
#define RUNNABLE_ID_NONE 0
{1}#endif

#if !(defined RUNNABLE_ID || defined ACTION_ID)
#error ""No RUNNABLE_ID or ACTION_ID defined""
#endif
#ifndef RUNNABLE_ID
#define RUNNABLE_ID RUNNABLE_ID_NONE
#endif
#ifndef ACTION_ID
#define ACTION_ID ACTION_ID_NONE
#endif


/* Getters and setters for everyone */
";

        public const string FooterPart = @"
#undef RUNNABLE_ID
#define RUNNABLE_ID RUNNABLE_ID_NONE
#undef ACTION_ID
#define ACTION_ID ACTION_ID_NONE

#if !((RUNNABLE_ID == RUNNABLE_ID_NONE) && (ACTION_ID == RUNNABLE_ID_NONE))
#error ""Illegal RUNNABLE_ID or ACTION_ID found""
#endif

";

        public const string StringFormat = @"#ifdef {1}
  #ifndef {0}
    #define {0}() ({1}())
  #endif
#else
  #ifndef {0}
    #define {0}() ({2})
  #endif
#endif";
        public const string StringFormatGETAArray = @"#ifndef {0}
  #define {0}({2}) ((const {4}* const) {1}{3})
#endif";
        public const string StringFormatSET = @"#ifndef {0}
  #define {0}({2}, x) ({1}{3}=(x))
#endif";
        public const string StringFormatSETArray = @"#ifndef {0}
  #define {0}(x) ({1}=(x))
#endif";
        public const string StringFormatSETAArray = @"#ifndef {0}
  #define {0}({2}value) ((void)Iopt_Func_Copy({1}{3}, (value), sizeof({1}{3})))
#endif";
        public const string StringFormatGETUNPArray = @"#ifndef {0}
  #define {0}({2}) (MAKE_VOLATILE({4}, {1}{3}))
#endif";
        public const string StringFormatSETUNPArray = @"#ifndef {0}
  #define {0}({2}) (MAKE_VOLATILE({4}, {1}{3}) = (x))
#endif";
        public const string StringFormatGETRPArray = @"#ifndef {0}
  #define {0}({2}) ((const {4}* const)&{1}{3})
#endif";
        public const string StringFormatGETRUNPArray = @"#ifndef {0}
  #define {0}({2}) ((const {4}* const)&(MAKE_VOLATILE({4}, {1}{3})))
#endif";
        public const string StringFormatSETRArray = @"#ifndef {0}
  #define {0}({2}) (({4}* const) &{1}{3})
#endif";
        public const string StringFormatSETRUNPArray = @"#ifndef {0}
  #define {0}({2}) (({4}* const) &(MAKE_VOLATILE({4}, {1}{3})))
#endif";
        public const string StringFormatArray = @"#ifdef {1}
  #ifndef {0}
    #define {0}({3}) ({1}({3}))
  #endif
#else
  #ifndef {0}
    #define {0}({3}) ({2}{4})
  #endif
#endif";
        public const string StringFormatEnterExclArea = @"#ifndef {0}
#define {0}()        (void)GetResource(RES_SCHEDULER)
#endif";
        public const string StringFormatExitExclArea = @"#ifndef {0}
#define {0}()        (void)ReleaseResource(RES_SCHEDULER)
#endif";

        public static string TalvenorHeader = @"/****************************************************************************
 * COPYRIGHT (C) EXAMPLE ELECTRONICS CORP {0}
 * ALL RIGHTS RESERVED.
 * 
 * The reproduction, transmission or use of this document or its
 * contents is not permitted without express written authority.
 * Offenders will be liable for damages. All rights, including rights
 * created by patent grant or registration of a utility model or design,
 * are reserved.
 *---------------------------------------------------------------------------
 * Purpose:    Multicore ready header file
 * 
 * Processor:  independent
 * Tool chain: independent
 * Filename:   $Workfile:  $
 * Revision:   $Revision: $
 * Author:     $Author: $
 * Date:       $Date: 2013/10/18 13:15:28CEST $
 * Changes:    $Log:  $
 * 
****************************************************************************/";

        public static string TalvenorNewHeader = @"/**************************************************************************

COPYRIGHT (C) $Date: $
$CompanyInfo: EXAMPLE ELECTRONICS CORP $
ALL RIGHTS RESERVED.                                                       
                                                                           
The reproduction, transmission or use of this document or its contents is  
not permitted without express written authority.                           
Offenders will be liable for damages. All rights, including rights created 
by patent grant or registration of a utility model or design, are reserved.
---------------------------------------------------------------------------

Spec Reference:
Purpose:    Multicore ready header file

$ProjectName: $

$Log: $
**************************************************************************/";

        public static readonly string[] BLacklistedPhrases = { "SET_BIT_OF_LF", "GET_BIT_OF_LF", "SET_MAX", "SET_MIN", "GET_MAX", "GET_MIN", "SET_MASK" };
        public static readonly string[] ValidTypeSpecifiers = { 
                                                                    "const",
                                                                    "inline",
                                                                    "volatile",
                                                                    "short",
                                                                    "char",
                                                                    "long",
                                                                    "int",
                                                                    "void",
                                                                    "float",
                                                                    "u8",
                                                                    "s8",
                                                                    "u16",
                                                                    "s16",
                                                                    "u32",
                                                                    "s32",
                                                                    "u64",
                                                                    "s64",
                                                                    "f32",
                                                                    "u8_least",
                                                                    "s8_least",
                                                                    "u16_least",
                                                                    "s16_least",
                                                                    "u32_least",
                                                                    "s32_least",
                                                                    "flag",
                                                                    "boolean",
                                                                    "uint8",
                                                                    "uint16",
                                                                    "uint32",
                                                                    "sint8",
                                                                    "sint16",
                                                                    "sint32",
                                                                    "float32",
                                                                    "float64",
                                                                    "uint8_least",
                                                                    "uint16_least",
                                                                    "uint32_least",
                                                                    "sint8_least",
                                                                    "sint16_least",
                                                                    "sint32_least",
                                                                    "uint64",
                                                                    "sint64",
                                                                    "DPS_RESULT",
                                                                    "FDPS_RESULT"
                                                                    
                                                                };
        public static readonly string[] AllowedFunctions = {  "ACTION_", 
                                                               "UDPS_", 
                                                               "SDPS_",
                                                               "FDPS_",
                                                               "U8_", 
                                                               "S8_", 
                                                               "U16_", 
                                                               "S16_", 
                                                               "U32_", 
                                                               "S32_", 
                                                               "F32_", 
                                                               "LIB_", 
                                                               "MEMMAP_", 
                                                               "Icsp_",
                                                               "Iopt_"
                                                           };
    }
}
