// Stands in for the control processor's SIMPL+ runtime: the S+ built-in functions that the module
// calls. Strings are 1-based, as in S+; a tick is 10 ms.
namespace Crestron.Logos.SplusLibrary
{
    using System;
    using Crestron.Logos.SplusObjects;

    public static class Functions
    {
        public static bool TestForTrue( int value ) { return value != 0; }
        public static int BoolToInt( bool value ) { return value ? 1 : 0; }
        public static int Length( string s ) { return s.Length; }

        /// <summary>
        /// The 1-based position of match in source from start on, or 0 when absent.
        /// </summary>
        public static int Find( string match, string source, int start ) { return source.IndexOf( match, start - 1, StringComparison.Ordinal ) + 1; }

        /// <summary>
        /// Removes and returns everything up to and including the delimiter; when it is absent,
        /// returns "" and leaves the source alone.
        /// </summary>
        public static string Remove( string delimiter, CrestronString source, int start ) { return source.RemoveThrough( delimiter, start ); }

        /// <summary>
        /// Removes and returns the first count characters.
        /// </summary>
        public static string Remove( int count, CrestronString source ) { return source.RemoveFirst( count ); }

        /// <summary>
        /// The value of the first run of digits, 0 when there is none.
        /// </summary>
        public static int Atoi( string s )
        {
            int i = 0, value = 0;
            while( i < s.Length && !char.IsAsciiDigit( s[i] ) )
                i++;
            while( i < s.Length && char.IsAsciiDigit( s[i] ) )
                value = unchecked( value * 10 + ( s[i++] - '0' ) );
            return value;
        }

        public static string ItoA( int value ) { return value.ToString(); }
        public static string Chr( int code ) { return ( (char)code ).ToString(); }
        public static string Left( string s, int count ) { return s.Substring( 0, Math.Clamp( count, 0, s.Length ) ); }

        public static string Mid( string s, int start, int count )
        {
            int from = Math.Clamp( start - 1, 0, s.Length );
            return s.Substring( from, Math.Clamp( count, 0, s.Length - from ) );
        }

        public static ushort HighWord( uint value ) { return (ushort)( value >> 16 ); }
        public static ushort LowWord( uint value ) { return (ushort)value; }
        public static void Delay( int ticks ) { SplusObject.Sleep( ticks * 10 ); }

        /// <summary>
        /// Drives the output high, and low again after the ticks, without waiting.
        /// </summary>
        public static void Pulse( int ticks, DigitalOutput output ) { output.Pulse( ticks ); }

        /// <summary>
        /// The 1-based index, in its array, of the input whose event is running.
        /// </summary>
        public static int GetLastModifiedArrayIndex( SignalEventArgs args ) { return args.ArrayIndex; }
    }
}
