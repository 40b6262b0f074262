using System;

public static class StringEnum
{
    /// <summary>
    /// Returns null when the member has no StringValue; a value not defined in its enum makes
    /// GetField return null and throws.
    /// </summary>
    public static string GetStringValue(Enum value) {

        // Get the type
        Type type = value.GetType();

        // Get fieldinfo for this type
        System.Reflection.FieldInfo fieldInfo = type.GetField(value.ToString());

        // Get the stringvalue attributes
        StringValue[] attribs = fieldInfo.GetCustomAttributes(
            typeof(StringValue), false) as StringValue[];

        // Return the first if there was a match.
        string output=null;
        if (attribs.Length > 0) {
            output = attribs[0].Value;
        }
        return output;
    }
} 
