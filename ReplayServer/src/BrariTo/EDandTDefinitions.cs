namespace BrariTo
{
    /// <summary>
    /// EDandT defines 
    /// </summary>
    static public class EDandTDefinitions
    {
        // Ex Date And Time (Ext D&T)
        public const uint EDANDTSIZE                = 17;                   // NOTE Considered Null Term
        /// <summary>
        /// This is the 16-character raw form that CExtDandT expects. EDANDTSIZE adds one character
        /// for a null terminator.
        /// </summary>
        public const uint EDANDT_NO_NULL_SZ         = 16;                   // Without Null Term
        /// <summary>
        /// A timezone needs two bytes, so it takes the terminator slot plus one extra, which gives
        /// 18.
        /// </summary>
        public const uint EDANDT_TIMEZONE_SZ        = EDANDTSIZE + 1;       // Two bytes needed for timezone
        public const uint EDANDT_NO_TIMEZONE_SZ     = EDANDTSIZE;           // One leftover as timezone is two bytes
        public const uint EDANDT_NO_TIMEZONE_NO_NULL_SZ = EDANDT_NO_NULL_SZ; // One leftover as timezone is two bytes
        public const uint EDANDT_NO_MS_SZ           = 14;    // Size of Ext D&T Without timezone, milliseconds and null terminater

        /// <summary>
        /// Indicates the time Stamp is based on UTC/GMT Timezone instead of Local Timezone
        /// </summary>
        public const char UTC_TIMEZONE_CHAR = 'Z'; // UTC indicator
    }
}
