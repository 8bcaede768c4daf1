// Stand-in for the inspector-button attribute of an editor plug-in: marks a field so that the
// inspector shows a button calling the named method. There is no inspector here; it only keeps the names.
using System;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class ButtonMethodAttribute : Attribute
{
    public readonly string MethodName;
    public readonly string Label;

    public ButtonMethodAttribute(string methodName, string label)
    {
        MethodName = methodName;
        Label = label;
    }
}
