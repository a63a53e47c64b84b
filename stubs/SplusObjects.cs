// Stands in for the control processor's SIMPL+ runtime: the module's base class, its signals and
// strings, and the host's side of them that the example and the tests drive.
namespace Crestron.Logos.SplusObjects
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    public enum CrestronStringEncoding { eEncodingASCII }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    /// <summary>
    /// As in S+, each event runs on its own thread, but a module runs one event at a time: an event
    /// holds its module until it ends or waits in Delay.
    /// </summary>
    public abstract class SplusObject
    {
        public Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        public Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public SplusStructureBase NVRAM;

        /// <summary>
        /// Host side: heard each time the module sets an output, with the output and its new value.
        /// </summary>
        public event Action<object, string> OutputChanged;

        [ThreadStatic] static object heldModule;
        readonly object module = new object();
        readonly object pendingLock = new object();
        readonly string instanceName;
        int pending;

        protected SplusObject( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) { instanceName = InstanceName; }

        public abstract object FunctionMain( object __obj__ );
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected void ObjectCatchHandler( Exception e ) { Console.Error.WriteLine( instanceName + ": " + e ); }
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler( SignalEventArgs args ) { }

        /// <summary>
        /// The character code at 1-based position pos.
        /// </summary>
        protected int Byte( string s, int pos ) { return s[pos - 1]; }

        /// <summary>
        /// Host side: returns once every event and pulse started so far has ended.
        /// </summary>
        public void WaitForEvents()
        {
            lock( pendingLock )
                while( pending > 0 )
                    Monitor.Wait( pendingLock );
        }

        internal void Report( object signal, string value ) { OutputChanged?.Invoke( signal, value ); }

        internal void Start( Action work )
        {
            lock( pendingLock )
                pending++;
            Thread thread = new Thread( () =>
            {
                try { work(); }
                finally { lock( pendingLock ) { pending--; Monitor.PulseAll( pendingLock ); } }
            } );
            thread.IsBackground = true;
            thread.Start();
        }

        internal void RunEvents( List<InputChangeHandlerWrapper> handlers, SignalEventArgs args )
        {
            foreach( InputChangeHandlerWrapper handler in handlers )
                Start( () => { lock( module ) { heldModule = module; handler.Handler( args ); } } );
        }

        /// <summary>
        /// Sleeps, letting the module's other events run meanwhile when an event of it is waiting.
        /// </summary>
        internal static void Sleep( int milliseconds )
        {
            object held = heldModule;
            bool release = held != null && Monitor.IsEntered( held );
            if( release )
                Monitor.Exit( held );
            Thread.Sleep( milliseconds );
            if( release )
                Monitor.Enter( held );
        }
    }

    public class SignalEventArgs : EventArgs
    {
        internal readonly int ArrayIndex;

        internal SignalEventArgs( int arrayIndex ) { ArrayIndex = arrayIndex; }
    }

    public class InputChangeHandlerWrapper
    {
        internal readonly Func<object, object> Handler;

        /// <summary>
        /// The module passes false for the flag in every case, and nothing here depends on it.
        /// </summary>
        public InputChangeHandlerWrapper( Func<object, object> handler, bool flag ) { Handler = handler; }
    }

    public class DigitalInput
    {
        public List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        readonly SplusObject owner;
        readonly int arrayIndex;
        ushort level;

        public DigitalInput( uint join, SplusObject owner ) : this( join, join, owner ) { }
        public DigitalInput( uint join, uint arrayBaseJoin, SplusObject owner ) { this.owner = owner; arrayIndex = (int)( join - arrayBaseJoin ) + 1; }

        /// <summary>
        /// 0 or 1. The host sets it; a rise from 0 to 1 runs the push handlers.
        /// </summary>
        public ushort Value
        {
            get { return level; }
            set
            {
                ushort old = level;
                level = (ushort)( value != 0 ? 1 : 0 );
                if( old == 0 && level == 1 )
                    owner.RunEvents( OnDigitalPush, new SignalEventArgs( arrayIndex ) );
            }
        }
    }

    public class CrestronString
    {
        protected readonly object sync = new object();
        readonly int maxLength;
        string text = "";

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner ) { this.maxLength = maxLength; }

        /// <summary>
        /// Assignment: keeps at most maxLength characters.
        /// </summary>
        public void UpdateValue( string value )
        {
            lock( sync )
                text = value.Length > maxLength ? value.Substring( 0, maxLength ) : value;
        }

        internal string RemoveThrough( string delimiter, int start )
        {
            lock( sync )
            {
                int at = text.IndexOf( delimiter, start - 1, StringComparison.Ordinal );
                return at < 0 ? "" : RemoveFirst( at + delimiter.Length );
            }
        }

        internal string RemoveFirst( int count )
        {
            lock( sync )
            {
                count = Math.Clamp( count, 0, text.Length );
                string removed = text.Substring( 0, count );
                text = text.Substring( count );
                return removed;
            }
        }

        public override string ToString() { lock( sync ) return text; }

        public static implicit operator string( CrestronString s ) { return s.ToString(); }
    }

    public class BufferInput : CrestronString
    {
        public List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();
        readonly SplusObject owner;
        readonly int arrayIndex;

        public BufferInput( uint join, uint arrayBaseJoin, int capacity, SplusObject owner ) : base( CrestronStringEncoding.eEncodingASCII, capacity, owner )
        {
            this.owner = owner;
            arrayIndex = (int)( join - arrayBaseJoin ) + 1;
        }

        /// <summary>
        /// Host side: text from the other end, appended to the buffer; then the change handlers run.
        /// </summary>
        public void Append( string text )
        {
            lock( sync )
                UpdateValue( ToString() + text );
            owner.RunEvents( OnSerialChange, new SignalEventArgs( arrayIndex ) );
        }
    }

    public class DigitalOutput
    {
        readonly SplusObject owner;
        ushort level;

        public DigitalOutput( uint join, SplusObject owner ) { this.owner = owner; }

        /// <summary>
        /// 0 or 1.
        /// </summary>
        public ushort Value
        {
            get { return level; }
            set { level = (ushort)( value != 0 ? 1 : 0 ); owner.Report( this, level.ToString() ); }
        }

        internal void Pulse( int ticks )
        {
            Value = 1;
            owner.Start( () => { Thread.Sleep( ticks * 10 ); Value = 0; } );
        }
    }

    public class AnalogOutput
    {
        readonly SplusObject owner;
        ushort level;

        public AnalogOutput( uint join, SplusObject owner ) { this.owner = owner; }

        public ushort Value
        {
            get { return level; }
            set { level = value; owner.Report( this, level.ToString() ); }
        }
    }

    public class StringOutput
    {
        readonly SplusObject owner;

        public StringOutput( uint join, SplusObject owner ) { this.owner = owner; }

        public void UpdateValue( string value ) { owner.Report( this, value ); }
    }

    /// <summary>
    /// Indexed from 1 to count, as S+ arrays of signals are.
    /// </summary>
    public class InOutArray<T>
    {
        readonly T[] items;

        public InOutArray( int count, SplusObject owner ) { items = new T[count]; }

        public T this[int index] { get { return items[index - 1]; } set { items[index - 1] = value; } }
        public T this[uint index] { get { return this[(int)index]; } set { this[(int)index] = value; } }

        /// <summary>
        /// Host side: the number of elements.
        /// </summary>
        public int Count { get { return items.Length; } }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) { }

        /// <summary>
        /// The structures of this module have no members, so there is nothing to list.
        /// </summary>
        public void PopulateCustomAttributeList( bool flag ) { }
    }

    [AttributeUsage( AttributeTargets.Class )]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int position, bool isNonVolatile, bool isInternal ) { }
    }
}
