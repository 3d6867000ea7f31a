/*
 * Delegate shapes for setting, getting and creating values on untyped objects.
 */
namespace IxmeFen.Func;
public delegate void SetHandler(object source, object value);
public delegate object GetHandler(object source);
public delegate object CreateHandler();
