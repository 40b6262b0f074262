/*
 * Attribute holding a fixed text, read back through reflection from enum members.
 */
using System;

public class StringValue : System.Attribute
{

    private string _value;

    public StringValue(string value) {
        _value = value;
    }

    public string Value {
        get { return _value; }
    }

} 
