// Does the SIMPL program's part: creates and starts the module, prints every output as it is set,
// and reads standard input a line at a time. A line naming a digital input pulses it; any other
// line is a reply from the unit, handed to FROM_LIVECORE with CR LF added.
using System;
using System.Collections.Generic;
using System.Reflection;
using Crestron.Logos.SplusObjects;
using UserModule_LIVECORE_GENERAL_PL_V3_00;

UserModuleClass_LIVECORE_GENERAL_PL_V3_00 module =
    new UserModuleClass_LIVECORE_GENERAL_PL_V3_00( "LIVECORE_GENERAL", "1", CrestronStringEncoding.eEncodingASCII );
module.LogosSplusInitialize();

// The module's field names: "NAME" or "NAME i" for inputs, "NAME" or "NAME[i]" for outputs.
Dictionary<string, DigitalInput> inputs = new Dictionary<string, DigitalInput>();
Dictionary<object, string> outputs = new Dictionary<object, string>();
foreach( FieldInfo field in module.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic ) )
{
    object value = field.GetValue( module );
    if( value is DigitalInput input )
        inputs[field.Name] = input;
    else if( value is DigitalOutput || value is AnalogOutput || value is StringOutput )
        outputs[value] = field.Name;
    else if( value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof( InOutArray<> ) )
    {
        dynamic array = value;
        for( int i = 1; i <= array.Count; i++ )
        {
            object element = array[i];
            if( element is DigitalInput elementInput )
                inputs[field.Name + " " + i] = elementInput;
            else
                outputs[element] = field.Name + "[" + i + "]";
        }
    }
}
module.OutputChanged += ( signal, value ) =>
    Console.WriteLine( outputs[signal] + " = " + value.Replace( "\r", "\\r" ).Replace( "\n", "\\n" ) );

module.FunctionMain( null );

string line;
while( ( line = Console.ReadLine() ) != null )
{
    if( line == "LICENCE_VALIDITY_FB" )
        Console.WriteLine( "LICENCE_VALIDITY_FB comes from the licence module, which is not part of this project: it stays low" );
    else if( inputs.TryGetValue( line, out DigitalInput input ) )
    {
        input.Value = 1;
        input.Value = 0;
    }
    else
        module.m_StringInputList[0].Append( line + "\r\n" );
}
module.WaitForEvents();
